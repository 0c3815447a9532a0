using System.Xml;

public static partial class GV_packs {
	public partial class XML {
		// La raíz de un documento (o el propio nodo si no es un documento)
		public XmlNode GetNode(XmlNode node) {
			XmlDocument doc = node as XmlDocument;
			if (doc != null) {
				return doc.DocumentElement;
			}
			return node;
		}

		// El hijo de un nodo: por su posición ("0", "2" ...) o por su nombre ("av", "snd", "img" ...); null si no está
		public XmlNode GetNode(XmlNode node, string child) {
			if (node == null) {
				return null;
			}
			int index;
			if (int.TryParse(child, out index)) {
				if (index >= 0 && index < node.ChildNodes.Count) {
					return node.ChildNodes[index];
				}
				return null;
			}
			return node.SelectSingleNode(child);
		}
	}
}
