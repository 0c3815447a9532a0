namespace ALL
{
    // respuesta JSON del servicio TestAssetServer: { "UAT_LastUpdate": [ ... ] }, la ultima actualizacion de cada
    // servidor de recursos, en el orden de GV.ENLACER.assetsserver_array
    public class TestAssetServer
    {
        public string[] UAT_LastUpdate = new string[0];
    }
}
