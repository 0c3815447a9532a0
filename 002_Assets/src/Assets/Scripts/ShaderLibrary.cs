using ALL;

public static partial class ShaderLibrary
{
	internal static void Ⴅ(string[] skus, int key1, int key2)
	{
		UnityGameObjectReceiverIAB.QueryInventory(skus);
	}

	internal static void Ⴈ(TASK_lib.TASK_ITEM TI, ENLACER_lib.ATLAS_Instruction instruction, string[] values, string fileName, string[] recipiente, int key1, int key2)
	{
		ENLACER_lib.ComunicateWithSever(TI, instruction, values, fileName, recipiente);
	}
}
