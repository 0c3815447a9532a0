/*
 * Builds request payloads from a fixed array of name/value fields and, once a download finishes,
 * sorts its response into success or error states. Fields are added in pairs of an encoded value
 * and a short checksum. They can be written as form fields, as a URL query string, or as one
 * gzipped base64 string carried in a single field or parameter. The constructor starts the
 * download coroutine at once. Afterwards the post-processing step updates the shared connection
 * state and counters, then hands the result to processing, a freeze queue, or the error path.
 */
using System.Diagnostics;
using UnityEngine;
using System;
using System.Collections;
using System.Text;

namespace ALL
{
    public static partial class ENLACER_lib
    {
        public partial class DOWNLOAD_HELPER
        {
            public WWWField[] Fields;  // Data()-data and keys that must be sent to the server
            public float FormDataSize = 0f;  // Data()-characters of data that must be sent to the server
            private ESTRUCTURES_lib.FloatValue elapsedTime;
            public float TimeWithoutInteraction;  // Data()-no request or response have arrived since X time

            /// <summary>
            /// The download coroutine is started on MB from inside the constructor, so Unity ties
            /// its lifetime to that MonoBehaviour.
            /// </summary>
            public DOWNLOAD_HELPER(DESCARGA_PENDIENTE DP, MonoBehaviour MB)
            {
                this.Fields = new WWWField[40];
                this.elapsedTime.value = 0f;
                this.TimeWithoutInteraction = 0f;
                MB.StartCoroutine_Auto(DOWNLOAD_And_DECRYPT_XML_SUBFUNCTION(DP, MB));
            }

            //-------------- GENERAL PURPOSE FUNCTIONS ---------------------------------------

            public void FieldsToForm(ref WWWForm form, string RKey)
            {
                // RKey goes in first under its own key, then the optional flag, then each non-null
                // field in slot order, so each value/checksum pair stays adjacent.
                form.AddField("TimeStamp", RKey, Encoding.UTF8);

                if (GV.ENLACER.EncryptionDisabled == true)
                    form.AddField("ENCRYPTED", "0", Encoding.UTF8);

                foreach (WWWField v in this.Fields)
                {
                    if (v == null) continue;
                    form.AddField(v.field, v.valor, Encoding.UTF8);
                }
            }

            /// <summary>
            /// The whole payload travels as one compressed field; Cacheable is passed as false, so
            /// the serialized string always carries the time hash.
            /// </summary>
            public void FieldsToForm_SERIALIZED(ref WWWForm form, string RKey)
            {
                form.AddField("UNREADABLE_01", CreateDataString(RKey, false), Encoding.UTF8);
            }

            /// <summary>
            /// Names and values are URL-escaped one by one here, while CreateDataString writes them
            /// raw because it compresses and encodes the result afterwards.
            /// </summary>
            public string FieldsToGet(string RKey, bool Cacheable)
            {
                string s = "UNREADABLE_02";

                foreach (WWWField v in this.Fields)
                {
                    if (v == null) continue;
                    s = s + WWW.EscapeURL(v.field) + "UNREADABLE_03" + WWW.EscapeURL(v.valor) + "UNREADABLE_04";
                }

                if (GV.ENLACER.EncryptionDisabled == true)
                    s = s + "UNREADABLE_05";

                // RKey is appended after all fields and the flag, and the time hash after RKey.
                s = s + "UNREADABLE_06" + WWW.EscapeURL(RKey) + "UNREADABLE_07";

                // a changing value keeps the request out of any cache
                if (Cacheable == false)
                    s = s + ENC_lib.Md5Sum(DateTime.Now.ToString()) + "UNREADABLE_04";

                return s;
            }

            public string FieldsToGet_SERIALIZED(string RKey, bool Cacheable)
            {
                // The base64 output is escaped because its '+', '/' and '=' characters are
                // reserved in URLs.
                return "UNREADABLE_08" + WWW.EscapeURL(CreateDataString(RKey, Cacheable));
            }

            /// <summary>
            /// Concatenates raw names and values, appends RKey and, when not cacheable, a hash of
            /// the current time, then gzips and base64-encodes the whole string.
            /// </summary>
            public string CreateDataString(string RKey, bool Cacheable)
            {
                string s = "UNREADABLE_02";

                foreach (WWWField v in this.Fields)
                {
                    if (v == null) continue;
                    s = s + v.field + "UNREADABLE_09" + v.valor + "UNREADABLE_10";
                }

                s = s + "UNREADABLE_11" + RKey + "UNREADABLE_12";

                // a changing value keeps the request out of any cache
                if (Cacheable == false)
                    s = s + "UNREADABLE_13" + ENC_lib.Md5Sum(DateTime.Now.ToString()) + "UNREADABLE_10";

                // Both lengths are logged, before and after compression, so the compression gain
                // can be read in the log.
                UnityEngine.Debug.LogError("UNREADABLE_14" + s.Length + "UNREADABLE_15" + s);
                s = ENC_lib.StrToB64GZipped(s);
                UnityEngine.Debug.LogError("UNREADABLE_16" + s.Length + "UNREADABLE_17" + s);

                return s;
            }

            // adds two fields: the encrypted value and a short checksum of it, both under obfuscated names
            private void AddObfuscatedField(string fieldName, string fieldValue, string RKey)
            {
                // Both names depend on the field name and RKey and are cut to 8 characters; the
                // extra suffix makes the checksum's name differ from the value's.
                string nameField = ENC_lib.FieldNameToObfuscatedName(fieldName, RKey).Substring(0, 8);
                string checkField = ENC_lib.FieldNameToObfuscatedName(fieldName + "UNREADABLE_18", RKey).Substring(0, 8);

                string check;
                // The checksum is taken on the plain value plus RKey before encoding, and only its
                // first two characters are kept.
                if (GV.ENLACER.EncryptionDisabled == true)
                    check = ENC_lib.Md0Sum(fieldValue + RKey).Substring(0, 2);
                else
                    check = ENC_lib.Md5Sum(fieldValue + RKey).Substring(0, 2);

                string value = ENC_lib.StrToPHP(fieldValue, RKey);

                // For example, a value that encodes to 30 characters adds 8 + 8 + 30 + 2 = 48.
                FormDataSize += nameField.Length + checkField.Length + value.Length + check.Length;

                // Scans for the first null slot, writes the value there and the checksum in the
                // next slot, then stops.
                for (int i = 0; i < this.Fields.Length; i++)
                {
                    if (this.Fields[i] != null) continue;
                    this.Fields[i] = new WWWField(nameField, value);
                    this.Fields[i + 1] = new WWWField(checkField, check);
                    break;
                }
            }

            /// <summary>
            /// Checks run in a fixed order: time limit, transport error, response header, then body
            /// content. The first failing check picks the error message, and the bookkeeping after
            /// the chain runs on every path.
            /// </summary>
            private void DOWNLOAD_And_DECRYPT_XML_POSTPROCESS(ARCHIVO_DESCARGANDOSE AD, MonoBehaviour MB)
            {
                if (AD.error_timelimit == true)
                {
                    UnityEngine.Debug.LogError(AD.error_message);
                }
                else if (AD.WWWerror != null && AD.WWWerror != "UNREADABLE_19")
                {
                    AD.ONLINE_ERROR = true;
                    AD.error = true;
                    // Only the first 20 characters of the transport error are kept; a 35-character
                    // error keeps its first 20.
                    AD.error_message = "UNREADABLE_20" + AD.WWWerror.Substring(0, Mathf.Min(AD.WWWerror.Length, 20));
                    UnityEngine.Debug.LogError(AD.error_message);
                }
                else
                {
                    string header = GetHTTPHeader(AD.responseHeaders);

                    // A header missing both accepted markers is treated as an online error, and
                    // the header text becomes the message.
                    if (header.Contains("UNREADABLE_21") == false && header.Contains("UNREADABLE_22") == false)
                    {
                        AD.ONLINE_ERROR = true;
                        AD.error = true;
                        AD.error_message = "UNREADABLE_23" + header;
                        UnityEngine.Debug.LogError(AD.error_message);
                    }
                    else
                    {
                        // An accepted header clears the reconnecting flag even if the body checks
                        // below then fail.
                        GV.ENLACER.Reconnecting = false;

                        if (AD.ONLINE_ERROR == false)
                        {
                            AD.text = "UNREADABLE_24";

                            if (AD.bytes == null)
                            {
                                AD.ONLINE_ERROR = true;
                                AD.error = true;
                                AD.error_message = "UNREADABLE_25";
                                GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                UnityEngine.Debug.LogError(AD.error_message);
                            }
                            else if (AD.bytes.Length == 0)
                            {
                                AD.ONLINE_ERROR = true;
                                AD.error = true;
                                AD.error_message = "UNREADABLE_26";
                                GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                UnityEngine.Debug.LogError(AD.error_message);
                            }
                            else
                            {
                                // only the start of the response is needed to validate it
                                byte[] head = new byte[Mathf.Min(20, AD.bytes.Length)];
                                // head is already sized to min(20, length), so this copies exactly
                                // head.Length bytes.
                                Array.Copy(AD.bytes, 0, head, 0, Mathf.Min(AD.bytes.Length, head.Length));
                                string start = ENC_lib.textConverter.GetString(head);

                                // A body whose first bytes trim to this value counts as empty
                                // content.
                                if (start.Trim() == "UNREADABLE_02")
                                {
                                    AD.ONLINE_ERROR = true;
                                    AD.error = true;
                                    AD.error_message = "UNREADABLE_27";
                                    GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                    UnityEngine.Debug.LogError(AD.error_message);
                                }
                                else if (start.Contains("UNREADABLE_28") || start.Contains("UNREADABLE_29"))
                                {
                                    AD.ONLINE_ERROR = true;
                                    AD.error = true;
                                    AD.error_message = "UNREADABLE_30";
                                    GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                    UnityEngine.Debug.LogError(AD.error_message);
                                }
                                else if (start.Contains("UNREADABLE_31"))
                                {
                                    AD.ONLINE_ERROR = true;
                                    AD.error = true;
                                    AD.error_message = "UNREADABLE_32";
                                    GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                    UnityEngine.Debug.LogError(AD.error_message);
                                }
                                else if (start.Substring(0, 8) == "UNREADABLE_33" || start.Substring(0, 11) == "UNREADABLE_34")
                                {
                                    // This is the only branch that marks the connection Ready;
                                    // every other body outcome sets it to Lost.
                                    GV.ENLACER.Connection = GV_packs.ConnectioState.Ready;
                                }
                                else
                                {
                                    string response = ENLACER_lib.textConverter.GetString(AD.bytes);
                                    AD.ONLINE_ERROR = true;
                                    AD.error = true;
                                    // An unrecognized body is kept as the error message, capped at
                                    // its first 500 characters.
                                    AD.error_message = response.Substring(0, Mathf.Min(500, response.Length));
                                    GV.ENLACER.Connection = GV_packs.ConnectioState.Lost;
                                    UnityEngine.Debug.LogError("UNREADABLE_35" + AD.error_message);
                                }
                            }
                        }
                    }
                }

                // Whatever the outcome, progress is set to 100 percent; download speed is measured
                // only when neither error flag is set.
                AD.percent = 100f;

                if (AD.error == false && AD.ONLINE_ERROR == false)
                    AD.CalculateDownloadSpeed();

                // The estimate is removed from the remaining bytes whether or not the download
                // succeeded.
                if (AD.DP.MultiPACK == true)
                    GV.ENLACER.BytesToDownload -= AD.EstimatedPaqSize;

                // Decremented once per finished download on every path, freeing a slot in the
                // shared count of active downloads.
                GV.ENLACER.Descargas_Actuales--;
                MB.StartCoroutine(Finish(AD, MB));
            }

            IEnumerator DOWNLOAD_And_DECRYPT_XML_SUBFUNCTION(DESCARGA_PENDIENTE DP, MonoBehaviour MB)
            {
                // Returns the downloader's enumerator directly, so the constructor's coroutine
                // runs HTTP_DOWNLOADER itself.
                return HTTP_DOWNLOADER(DP, MB);
            }

            // the download is over: errors go to the processing at once (Deserializador_Script retries them),
            // resources asked to wait are frozen until needed, the rest is processed when the user is idle
            IEnumerator Finish(ARCHIVO_DESCARGANDOSE AD, MonoBehaviour MB)
            {
                if (AD.error || AD.ONLINE_ERROR)
                {
                    ENLACER_lib.Add_Procesamientos_Pendiente(AD);
                }
                else if (AD.DP.FreezeUntilNeeded || (AD.DP.RI != null && AD.DP.RI.FreezeAfterDownload))
                {
                    // The copy gets CT and is queued before Reset runs on the original, so the
                    // queued entry keeps the downloaded data.
                    ARCHIVO_DESCARGANDOSE frozen = AD.Copy();
                    frozen.DP.CT = AD.DP.CT;
                    ENLACER_lib.Add_FreezedUntilNeeded(frozen);
                    AD.Reset(); // frees its place in ARCHIVOS_DESCARGANDOSE_ARRAY
                }
                else
                {
                    // Yielding on the inner coroutine makes Finish end only after
                    // Esperar_Y_Procesar has completed.
                    yield return MB.StartCoroutine(Esperar_Y_Procesar(AD, MB));
                }
            }
        }
    }
}
