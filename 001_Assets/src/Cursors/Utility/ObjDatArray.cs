using System.Collections.Generic;

namespace ALL
{
	// Lista de objetos de la escena (GV_packs.GOs) con los contadores que llevan sus asignadores
	public class ObjDatArray
	{
		private List<ObjDat> objs = new List<ObjDat>();

		public int n_selected = 0;
		public int n_colored = 0;
		public int n_hidden = 0;
		public int n_cortadoplano = 0;
		public int n_cortadoesferico = 0;

		public int n_counter { get { return objs.Count; } }

		// Vertices de todos los objetos de la lista
		public int Vertices
		{
			get
			{
				int total = 0;
				foreach (ObjDat OD in objs) total += OD.vertices_Length;
				return total;
			}
		}

		public void Add(ObjDat OD)
		{
			if (OD != null && !objs.Contains(OD)) objs.Add(OD);
		}

		public void Remove(ObjDat OD)
		{
			objs.Remove(OD);
		}

		// Copia de la lista: quien la recorre puede quitar objetos mientras tanto
		public ObjDat[] Get_objs()
		{
			return objs.ToArray();
		}

		public ObjDat FindByVisualID(string VisualID)
		{
			foreach (ObjDat OD in objs)
			{
				if (OD.informacion != null && OD.informacion.VisualID == VisualID) return OD;
			}
			return null;
		}
	}
}
