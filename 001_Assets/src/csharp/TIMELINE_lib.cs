/*
 * Holds timeline key data: each TimeKey stores a time, an index, camera position, rotation,
 * target, zoom and indicator settings, plus a Mods collection. Mods keeps ModInf entries (flash,
 * flashblack or hide, each naming a target by ID or ObjDat) in the objects array of a trios
 * record, with objs_in_use counting filled slots. Adds fill the first null slot and grow the array
 * ahead of need. Deletes move the last used entry into the gap.
 */
using System;
using System.Runtime.InteropServices;

using UnityEngine;

using MEM = ALL.MEM_lib;
using STG = GV_packs.STAGEs;

namespace ALL {
	public static partial class TIMELINE_lib {
		public enum ModType
		{
			undefined,
			flash,
			flashblack,
			hide
		}
		public class TimeKey : ATLAS_OBJECT {
			public string md5_id= STG.md5Or0;
			public TRANS_lib.TransHelper msg = new TRANS_lib.TransHelper();
			public float KeyTime = 0;
			public int KeyIndex= 0;
			public Vector3 CameraPos = Vector3.zero;
			public Vector2 CameraRotXY = Vector2.zero;
			public Vector3 TargetPos = Vector3.zero;
			public float Zoom = 0;
			public float FreezeOnPos = 0;
			public bool playing = false;
			public TimeIndicatorType Indicator = TimeIndicatorType.undefined;
			public float IndicatorSize = 2f;
			public float IndicatorAngle = 0f;
			public Mods mods= new Mods();
		}
		public class ModInf : ATLAS_OBJECT {
			public ModType modtype = ModType.undefined;
			[StructLayout (LayoutKind.Auto)]
			internal struct GradientSlots {internal Color[] colors;}
		}
		public class ModInf_flash : ModInf {
			public string TargetEstructure_ID = null;
			public ObjDat TargetEstructure_OD = null;

			internal static System.Xml.XmlText Ⴃ(System.Xml.XmlDocument doc, string text, int key1, int key2) {
				return doc.CreateTextNode(text);
			}

			internal static string Ⴈ(string a, string b, string c, string d, int key1, int key2) {
				return string.Concat(a, b, c, d);
			}
		}
		public class ModInf_flashblack : ModInf {
			public string TargetEstructure_ID = null;
			public ObjDat TargetEstructure_OD = null;
		}
		public partial class ModInf_hide : ModInf {
			public string TargetEstructure_ID = null;
			public ObjDat TargetEstructure_OD = null;
		}
		public class Mods {
			// single mod array:
			// change size on modification by index
			// modification of MANY single values may be very costly
			private ObjDat.Trios trios;
			public ModInf[] Get_Mods () {
				// Returns the backing array itself, trailing null slots included, so its Length
				// can exceed the number of mods.
				ModInf[] mi = (ModInf[])trios.objects;
				return mi;
			}
			public ModInf Add_Mod (ModInf MI) {
				ModInf MInf;
				int i;
				// Scans up to the first null slot; any earlier slot whose modtype is undefined is
				// also overwritten with MI.
				for (i=0;i<trios.objects.Length;i++) {
					if (trios.objects[i]==(System.Object)null) break;
					if (trios.objects[i].modtype==ModType.undefined) trios.objects[i]=MI;
				}
				if (i<trios.objects.Length) trios.objects[i]=MI;
				// Grows once fewer than two slots remain from i. For example, on the initial
				// length-1 array i is 0, MI goes to slot 0, and 0+2>1 triggers growth.
				if (i+2>trios.objects.Length) MEM.Grow_Builtin<ModInf> (ref trios.objects);
				this.trios.objs_in_use++;
				MInf=MI;
				return MInf;
			}
			public void Delete_Mod (ModInf MI) {
				// Matches by reference; only the first match is removed, nothing changes if MI is
				// absent, and order is not kept.
				for (int i=0;i<trios.objects.Length;i++)
				if (trios.objects[i]==(System.Object)MI) 
				{
					trios.objects[i] = trios.objects [this.trios.objs_in_use-1];
					trios.objects [this.trios.objs_in_use-1]=null; 	// swap filled gap with last object, shrink array (memory not freed)					
					this.trios.objs_in_use --;
					break;
				}
			}
			public Mods () {
				this.trios.objs_in_use = 0;
				// Starts with one null slot so the first Add_Mod stores at index 0.
				trios.objects = new ModInf[1];
			}
		}
		// mensajes de GV.TIMELINE.Translate
		public enum OEM_Timeline
		{
			rn_error,
		}
		public enum OEM_RN
		{
			download,
		}
	}
}
