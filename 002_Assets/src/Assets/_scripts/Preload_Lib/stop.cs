using System.Collections;

public static partial class stop {
	internal static IEnumerator Ⴗ(){
		return new object[0].GetEnumerator();
	}
}
