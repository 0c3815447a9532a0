using UnityEngine;

namespace ALL
{
    // una petición directa a una URL, fuera de la cola de descargas (ManagerRequest.CreateAndSendRequest)
    public class RequestData
    {
        public static string ipfsresource = "ipfsresource";     // recurso publico de un servidor de recursos

        public string ExternalCustomURL = string.Empty;          // URL completa a pedir
        public string Resource = string.Empty;                   // que clase de recurso se pide
        public ManagerRequest.RequestType Type = ManagerRequest.RequestType.bytes;
        public bool quieroDescargaForzosa = false;               // true: nunca una copia guardada en una cache
        public bool UWR_error = false;                           // la peticion termino con error
        public Recipiente RecipienteDescargado = new Recipiente();

        public class Recipiente
        {
            public byte[] data;           // los bytes recibidos; null si hubo error
            public Texture2D texture;     // RequestType.texture: la imagen recibida
        }

        public RequestData()
        {
        }

        public RequestData(string ExternalCustomURL, string Resource, ManagerRequest.RequestType Type)
        {
            this.ExternalCustomURL = ExternalCustomURL;
            this.Resource = Resource;
            this.Type = Type;
        }
    }
}
