using System.Collections;

public static partial class satellite {
	internal static IEnumerator Ⴃ(ref bool error){
		return new bool[] { error }.GetEnumerator();
	}
}
