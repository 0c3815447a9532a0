// Los paquetes de referencias que GV y GV_Viewer exponen (STAGEs, USER, TRANS, ...): clases anidadas,
// importadas con "using static GV_packs;".
public static class GV_packs {
}
