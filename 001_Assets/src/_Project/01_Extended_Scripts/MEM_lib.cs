/*
 * Memory helpers: an idle check that counts qualifying samples and, after more than ten, deletes
 * finished tasks, unloads unused assets and forces a collection; array growth by copying into a
 * larger array; and logging of heap change. The counter and flag are shared through GV.SOFTWARE.
 */
using System;
using UnityEngine;

namespace ALL
{

public static class MEM_lib
{
	private static long PreMEM;
	#region FUNCTIONS : Memory
	public static void FreeGC_and_Assets()
	{
		Debug.LogWarning("GC.Collect()");
		Resources.UnloadUnusedAssets();

		GC.Collect();
		GV.SOFTWARE.NeedToFreeRAM_counter = 0;
		GV.SOFTWARE.NeedToFreemRAM = false;
	}
	public static void Evaluar_FreeRAM()
	{
		// Passes with probability 1/200 per call, so "once per second" assumes about 200 calls a
		// second.
		if(UnityEngine.Random.value * 200f < 1f)//usually once per second
		{
			if(GV.SOFTWARE.NeedToFreemRAM && GV.ENLACER.Descargas_Actuales == 0 && !GV.ENLACER.ProcesandoBytes && GV.STAGEs.main.ACT.AA.parado)
			{
				GV.SOFTWARE.NeedToFreeRAM_counter++;
				// Needs eleven passing samples in a row, since any failed condition resets the
				// counter.
				if(GV.SOFTWARE.NeedToFreeRAM_counter > 10)//IF MANUAL SEATS AT MENU FOR 10 SECONDS
				{
					TASK_lib.Delete_FINISHED_MultiTASKs();
					FreeGC_and_Assets();
				}
			}
			else
			{
				GV.SOFTWARE.NeedToFreeRAM_counter = 0;
			}
		}
	}

	public static void Grow_Builtin<T>(ref T[] ReferenceArray)
	{
		// Doubles the length; an empty array grows to one slot.
		Grow_Builtin(ref ReferenceArray, Mathf.Max(ReferenceArray.Length, 1));
	}
	public static void Grow_Builtin<T>(ref T[] ReferenceArray, int Quantity)
	{
		T[] pref = new T[ReferenceArray.Length + Quantity];
		for(int i = 0;   i < ReferenceArray.Length;   ++i){pref[i] = ReferenceArray[i]; }
		ReferenceArray = pref;
	}
	public static void DebugDeltaRam(string InitialMSG)
	{
		// Forcing a collection first makes the delta reflect retained memory, shown in millions of
		// bytes.
		long now_mem = GC.GetTotalMemory(true);
		Debug.Log(InitialMSG + (((float)(now_mem - PreMEM)) / 1000000f) + " /" + (((float)now_mem) / 1000000f));
		PreMEM = now_mem;
	}

	#endregion

	internal static string[] Ⴓ(string text, char[] separators, int key1, int key2)
	{
		return text.Split(separators);
	}
}
}
