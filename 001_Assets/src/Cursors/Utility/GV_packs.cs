// Los paquetes de referencias que GV y GV_Viewer exponen (STAGEs, USER, TRANS, ...): clases anidadas,
// importadas con "using static GV_packs;".
public static partial class GV_packs {

	internal static System.Xml.XmlElement Ⴓ(System.Xml.XmlDocument doc, int key1, int key2) {
		return doc.DocumentElement;
	}
}
