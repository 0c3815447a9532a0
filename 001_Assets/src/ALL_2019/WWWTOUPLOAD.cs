using UnityEngine;

namespace ALL
{
    // GV.WWWTOUPLOAD: transferencias directas de archivos (bundles ...) fuera de la cola del ENLACER
    public class WWWTOUPLOAD
    {
        public class WWWToUpload_OBJ
        {
            public string URL;
            public bool TO_DOWNLOAD;                  // true: se quieren los bytes de la respuesta
            public string EncryptationKEY = "";       // si no esta vacia, la respuesta viene cifrada con ella
            internal WWW www;
            byte[] bytes;

            // los bytes recibidos; null mientras la transferencia no ha terminado o si termino con error
            public byte[] BYTES
            {
                get
                {
                    if (bytes == null && www != null && www.isDone && string.IsNullOrEmpty(www.error))
                    {
                        if (!TO_DOWNLOAD) bytes = new byte[0];
                        else if (EncryptationKEY == "") bytes = www.bytes;
                        else bytes = ENC_lib.textConverter.GetBytes(ENC_lib.desencriptar(www.bytes, EncryptationKEY));
                    }
                    return bytes;
                }
            }

            // el error de la transferencia; null mientras no ha terminado o si termino bien
            public string ERROR
            {
                get { return www != null && www.isDone && !string.IsNullOrEmpty(www.error) ? www.error : null; }
            }
        }

        public void TO_WWWToUpload(WWWToUpload_OBJ W)
        {
            W.www = new WWW(W.URL);
        }
    }
}
