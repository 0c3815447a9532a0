// claves de texto del acceso web (LOADER_Script, "_FORGOT")
public static partial class researchRGB3D
{
	public const string _ZN__SG_ZN_gui_NZ_ = "_ZN__SG_ZN_gui_NZ_";
	public const string _ZN__SG_ZN_replace_NZ_ = "_ZN__SG_ZN_replace_NZ_";
}
