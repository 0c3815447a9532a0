using System;
using System.Collections;
using UnityEngine;

namespace ALL
{
    // GV.ENLACER.RQ: envia peticiones directas (RequestData) y guarda la ultima en Req
    public class ManagerRequest
    {
        public enum RequestType
        {
            bytes,
            texture,
        }

        public RequestData Req;

        public IEnumerator CreateAndSendRequest(RequestData Req)
        {
            this.Req = Req;
            string URL = Req.ExternalCustomURL;
            if (Req.quieroDescargaForzosa)
            {
                // un valor que cambia deja la peticion fuera de cualquier cache
                URL += (URL.Contains("?") ? "&" : "?") + "nocache=" + DateTime.Now.Ticks;
            }

            WWW www = new WWW(URL);
            yield return www;

            Req.UWR_error = !string.IsNullOrEmpty(www.error);
            if (Req.UWR_error)
            {
                Debug.LogWarning("Request " + Req.Resource + " " + URL + " : " + www.error);
                Req.RecipienteDescargado.data = null;
                yield break;
            }
            Req.RecipienteDescargado.data = www.bytes;
            if (Req.Type == RequestType.texture)
            {
                Req.RecipienteDescargado.texture = new Texture2D(2, 2);
                Req.RecipienteDescargado.texture.LoadImage(www.bytes);
            }
        }
    }
}
