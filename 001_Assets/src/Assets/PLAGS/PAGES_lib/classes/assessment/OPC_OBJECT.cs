namespace ALL
{
    // Nombres de los elementos XML de las páginas y composiciones que escribe PAGCREATION:
    // los mismos que leen ATLAS_Pag.DeserializeDoc y DESERIALIZER_lib.Deserializar_COMP
    public static class OPC_OBJECT
    {
        // página: encabezado
        public const string PAGE_HeaderRoot = "INFO";
        public const string PAGE_Head = "TYPE";
        public const string PAGE_ID = "ID";
        public const string PAGE_Date = "fecha";
        public const string PAGE_Maker = "autor";
        public const string PAGE_Tags = "tags";
        public const string PAGE_Title = "titulo";
        public const string COMPOSICION_Description = "descripcion";
        public const string COMPOSICION_AntiCopy = "anticopy";

        // página: contenedores
        public const string COMPOSICIONES_RAIZ = "contenedores";
        public const string COMPOSICION = "contenedor";
        public const string CONTAINER_ID = "ID";
        public const string CONTAINER_Datastring = "CompressedDoc";
        public const string CONTAINER_Description = "descripcion";
        public const string COMPOSICION_Title = "subtitle";
        public const string CONTAINER_GUI = "ContainerLAYOUT";
        public const string CONTAINER_AfterLoadOption = "afterLoad";

        // composición: encabezado
        public const string COMPOSICION_HEAD = "INFO";
        public const string COMPOSICION_Head = "TYPE";
        public const string COMPOSICION_ID = "ID";
        public const string CONTAINER_Name = "Nombre_De_La_Composicion";
        public const string CONTAINER_ImageName = "preview_IMG";
        public const string CONTAINER_StageType = "StageType";
        public const string CONTAINER_TemplateType = "TemplateType";
        public const string COMPOSICION_Anticopy = "anticopy";
        public const string CONTAINER_DataSize = "DataSize";
        public const string CONTAINER_ELEMENT_IsMultilabel = "IsMultilabel";
        public const string CONTAINER_ELEMENT_Test = "IsTest";
        public const string CONTAINER_ELEMENT_TimeLined = "TimeLined";
        public const string CONTAINER_ELEMENT_IsTable = "IsTable";
        public const string CONTAINER_TYPE_TABLE_FULL = "TABLE_FULL";

        // composición: punto al que mira la cámara
        public const string CONTAINER_CameraBoardPOS = "CameraTarget";
        public const string CONTAINER_ELEMENT_CAM_POS = "POS";
        public const string CONTAINER_ELEMENT_CAM_POS_X = "x";
        public const string CONTAINER_ELEMENT_CAM_POS_Y = "y";
        public const string CONTAINER_ELEMENT_CAM_POS_Z = "z";
    }
}
