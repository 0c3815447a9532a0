using System.Collections.Generic;
using UnityEngine;

namespace ALL
{
	public static partial class LOG_lib
	{
		// GV.LOG: la consola de depuración; guarda los últimos avisos y los escribe en el log de Unity
		public class DebugConsole
		{
			public List<OEM_Log> entries = new List<OEM_Log>();
			const int MaxEntries = 200;

			public void Add(OEM_Log entry)
			{
				Keep(entry);
				Debug.Log(entry.ToString());
			}

			public void Log(string msg)
			{
				Add(new OEM_Log("Log", msg));
			}

			public void LogWarning(string msg)
			{
				Keep(new OEM_Log("Warning", msg));
				Debug.LogWarning(msg);
			}

			void Keep(OEM_Log entry)
			{
				entries.Add(entry);
				if (entries.Count > MaxEntries) entries.RemoveAt(0);
			}
		}

		// un aviso de la consola
		public class OEM_Log
		{
			public string type;
			public string msg;

			public OEM_Log(string type, string msg)
			{
				this.type = type;
				this.msg = msg;
			}

			public static OEM_Log AssetsServerChanged(string msg)
			{
				return new OEM_Log("AssetsServerChanged", msg);
			}

			public override string ToString()
			{
				return "[" + type + "] " + msg;
			}
		}
	}
}
