// Comportamientos del cursor: nombres con los que GUI_CURSOR pide los impactos (HITTING_lib.buscar_hitpoint)
public static class CP_Behaviours
{
	public const string camera_floor_layer_mask = "camera_floor";
}
