/*
 * Groups component references for viewer, editor and camera contexts into three structs nested in
 * one sealed class. Each struct is copied on assignment, so setting a field on a copy leaves the
 * original unchanged.
 */
using UnityEngine;
using System.Runtime.InteropServices;
internal sealed class SceneRefs {
	/// <summary>
	/// LayoutKind.Auto lets the runtime order fields freely, so these structs cannot be handed to
	/// native code by layout.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct ViewerRefs {
		internal AccionActual AcAc;
		internal MouseOrbit Mouse;
		internal Deserializador_Script DESER;
		internal ControlZoom ContZoom;
		internal TEST_Script TEST;
		internal LABELS_Script LABS;
		internal PAGES_Script PAGES;
		internal COMPS_Script COMPS;
		internal GUI_CONTROLLER GUI;
	}
	[StructLayout(LayoutKind.Auto)]
	internal struct EditorRefs {
		internal AccionActual AcAc;
		internal STATER_Script STATER;
		internal TEST_Script TEST;
		internal ViewMODE_Script ViewMode;
		internal LABELS_Script LABS;
		internal PAGES_Script PAGES;
		internal COMPS_Script COMPS;
		internal OrientarPlano OrientPlane;
		internal OrientarBisturi OrientScalpel;
		internal GUI_CONTROLLER GUI;
		internal GUI_TIMELINE Timeline;
		internal GUI_TOOLS Tools;
		internal GUI_TESTCREATOR TestCreator;
		internal MouseOrbit Mouse;
		internal ControlZoom ContZoom;
		/// <summary>
		/// The array is a reference, so every copy of an EditorRefs value shares the same LastClick
		/// elements.
		/// </summary>
		internal GUI_CURSOR.LastClick[] LastClicks;
		internal bool Enabled;
		internal int Index;
	}
	[StructLayout(LayoutKind.Auto)]
	internal struct CameraRefs {
		internal AccionActual AcAc;
		internal ViewMODE_Script ViewMode;
		internal ControlZoom ContZoom;
		internal GUI_CONTROLLER GUI;
		/// <summary>
		/// Value and Position are held by value and are copied with the struct.
		/// </summary>
		internal float Value;
		internal Vector3 Position;
	}
}
