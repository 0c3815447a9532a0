/*
 * Caches downloaded resource bytes on disk per platform, with a small text sidecar that records
 * when each entry was written, the software version, the data hash and when it expires.
 * WriteDataCache and IsOnCache both read that sidecar through ExtractFileState and compare it with
 * the current version, the resource hash and the UTC clock. WriteDataCache rewrites the entry
 * through Rewrite only when one of these checks fails. CheckUpdateState deletes entries written
 * before a given update date. ReadData returns the stored bytes.
 */
using System;
using System.IO;
using static ALL.ENLACER_lib;
using Ionic.Zlib;
using System.Text;
using UnityEngine;

namespace ALL 
{

    public static class CACHE_lib
    {
        /// <summary>
        /// Encodes the sidecar text into bytes in Rewrite.
        /// </summary>
        private static System.Text.UTF8Encoding textConverter = new System.Text.UTF8Encoding();

        /// <summary>
        /// Appended to the data path and created on each state lookup, but entries themselves are
        /// placed by FullFolder_Path.
        /// </summary>
        private const string CacheRootFolder = "/CACHE_ROOT";
        /// <summary>
        /// In the editor, this folder name inside Application.dataPath is replaced by
        /// EditorCacheFolder so that cache files go to a separate folder.
        /// </summary>
        private const string EditorDataFolder = "EDITOR_DATA_FOLDER";
        private const string EditorCacheFolder = "EDITOR_CACHE_FOLDER";

        /// <summary>
        /// Parsed contents of one entry's sidecar; any field not found in the file keeps its
        /// constructor default.
        /// </summary>
        private sealed class FileState
        {
            public bool found;
            public bool found_inf;
            public string CurrentFileInformation;
            public string CurrentFileVersion;
            public string CurrentFileDataHash;
            public string CurrentFileCreation;
            public DateTime CreationDate;
            public string CurrentFileExpires;
            public DateTime ExpiresDate;

            public 
            FileState()
            {
                this.found = false;
                this.found_inf = false;
                this.CurrentFileInformation = "NULL";
                this.CurrentFileVersion = "NULL";
                this.CurrentFileDataHash = "NULL";
                this.CurrentFileCreation = "NULL";
                DateTime dateTime = DateTime.Now;
                dateTime = dateTime.ToUniversalTime();
                // 2500 minutes is about 41.7 hours, so an entry with no readable sidecar counts as
                // created that long ago in CheckUpdateState.
                this.CreationDate = dateTime.AddMinutes(-2500.0);
                this.CurrentFileExpires = "NULL";
                dateTime = DateTime.Now;
                dateTime = dateTime.ToUniversalTime();
                // Defaulting to one day in the past makes an entry with no parsed expiry count as
                // expired in both WriteDataCache and IsOnCache.
                this.ExpiresDate = dateTime.AddDays(-1.0);
            }
        }

        /// <summary>
        /// Also creates the cache folders as a side effect, so even a read-only query can create
        /// directories.
        /// </summary>
        private static CACHE_lib.FileState ExtractFileState(
          ResourceInf RI)
        {
            CACHE_lib.FileState fileState = new CACHE_lib.FileState();
            string DataPath = CACHE_lib.Data_Path();
            string str = CACHE_lib.FullFolder_Path(DataPath, RI);
            if (!Directory.Exists(DataPath + CacheRootFolder))
                Directory.CreateDirectory(DataPath + CacheRootFolder);
            if (!Directory.Exists(str))
                Directory.CreateDirectory(str);
            // Without a .dat file the sidecar is not read, and all fields keep their defaults.
            fileState.found = File.Exists(str + RI.MD5ID + ".dat");
            if (!fileState.found)
                return fileState;
            fileState.found_inf = File.Exists(str + RI.MD5ID + ".inf");
            if (fileState.found_inf)
            {
                FileStream fileStream = File.OpenRead(str + RI.MD5ID + ".inf");
                byte[] numArray = new byte[fileStream.Length];
                fileStream.Read(numArray, 0, Convert.ToInt32(fileStream.Length));
                fileStream.Close();
                fileState.CurrentFileInformation = ENC_lib.textConverter.GetString(numArray);
                // Each line is matched by its label prefix, which is then stripped, giving the
                // value as written by Rewrite.
                string[] strArray = fileState.CurrentFileInformation.Split(new char[1]
                {
                    '\n'
                });
                foreach (string str1 in strArray)
                {
                    if (str1.Contains("Creación: "))
                        fileState.CurrentFileCreation = str1.Replace("Creación: ", "");
                    if (str1.Contains("Versión: "))
                        fileState.CurrentFileVersion = str1.Replace("Versión: ", "");
                    if (str1.Contains("MD5: "))
                        fileState.CurrentFileDataHash = str1.Replace("MD5: ", "");
                    if (str1.Contains("Caducidad: "))
                    {
                        fileState.CurrentFileExpires = str1.Replace("Caducidad: ", "");
                        // Both dates are parsed only when the expiry line is reached, so this
                        // relies on the creation line coming earlier, as Rewrite writes it. A
                        // failed parse leaves DateTime.MinValue, which also reads as expired.
                        DateTime.TryParse(fileState.CurrentFileCreation, out fileState.CreationDate);
                        DateTime.TryParse(fileState.CurrentFileExpires, out fileState.ExpiresDate);
                    }
                }
            }
            return fileState;
        }

        private static bool SuitablePlatform() //Check whether the platform is suitable for caching.
        {
            bool flag;
            // These are the same three platforms for which Data_Path returns a non-empty folder.
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        public static void WriteDataCache(ATLAS_PendienteDeProcesamiento PP)
        {
            if (!CACHE_lib.SuitablePlatform())
                return;
            CACHE_lib.FileState fileState = CACHE_lib.ExtractFileState(PP.Data.DP.RI);
            // Rewrites when the stored version differs from the running one, when a known incoming
            // hash ("NULL" skips this test) differs from the stored one, or when the entry has
            // expired. A missing entry has version "NULL" and an expiry in the past, so it is
            // written.
            bool flag1 = fileState.CurrentFileVersion != GV.SOFTWARE.CurrentVersion
                || (PP.Data.DP.RI.DataHash != "NULL" && fileState.CurrentFileDataHash != PP.Data.DP.RI.DataHash)
                || fileState.ExpiresDate < DateTime.Now.ToUniversalTime();
            if (!flag1)
                return;
            string Data_Path = CACHE_lib.Data_Path();
            Rewrite(PP.Data.bytes, PP.Data.DP.RI.MD5ID, PP.Data.DP.RI.DataHash, PP.Data.DP.Instruction, CACHE_lib.FullFolder_Path(Data_Path, PP.Data.DP.RI));
        }

        private static void Rewrite(
          byte[] BytesToWrite,
          string MD5ID,
          string DataHash,
          ATLAS_Instruction Instruction,
          string FullFolder)
        {
            try
            {
                // FileMode.Create truncates any existing file, so shorter new data leaves no old
                // trailing bytes.
                using (FileStream fileStream1 = new FileStream(FullFolder + MD5ID + ".dat", FileMode.Create, FileAccess.ReadWrite))
                {
                    fileStream1.Write(BytesToWrite, 0, BytesToWrite.Length);
                }
                DateTime now = DateTime.Now;
                now = now.ToUniversalTime();
                // By default an entry expires 60 minutes after it is written, in UTC.
                now = now.AddMinutes(60.0);
                string str1 = now.ToString();
                // Structure and histology downloads expire sooner, after 14 minutes.
                if (Instruction == ATLAS_Instruction.DownloadESTRUCTURE || Instruction == ATLAS_Instruction.DownloadHISTOLOGY)
                {
                    now = DateTime.Now;
                    now = now.ToUniversalTime();
                    now = now.AddMinutes(14.0);
                    str1 = now.ToString();
                }
                now = DateTime.Now;
                now = now.ToUniversalTime();
                string str2 = now.ToString();
                // Each line uses one of the four labels that ExtractFileState looks for, and the
                // creation line comes before the expiry line.
                string str3 = "Creación: " + str2 + "\n" + "Versión: " + GV.SOFTWARE.CurrentVersion + "\n" + "MD5: " + DataHash + "\n" + "Caducidad: " + str1;
                using (FileStream fileStream2 = new FileStream(FullFolder + MD5ID + ".inf", FileMode.Create, FileAccess.ReadWrite))
                {
                    fileStream2.Write(CACHE_lib.textConverter.GetBytes(str3), 0, CACHE_lib.textConverter.GetBytes(str3).Length);
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. If the .dat file was written but the .inf write failed,
                // the entry is left without a sidecar and reads as expired.
                Debug.LogError((object)ex);
            }
        }

        /// <summary>
        /// Android uses the persistent data folder, the Windows player uses its data folder, and
        /// the editor uses a renamed sibling of the assets folder.
        /// </summary>
        private static string Data_Path()
        {
            string dataPath;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    dataPath = Application.persistentDataPath;
                    break;
                case RuntimePlatform.WindowsPlayer:
                    dataPath = Application.dataPath;
                    break;
                case RuntimePlatform.WindowsEditor:
                    dataPath = Application.dataPath.Replace(EditorDataFolder, EditorCacheFolder);
                    break;
                default:
                    dataPath = "";
                    break;
            }
            return dataPath;
        }

        private static string FullFolder_Path(string DataPath, ResourceInf RI)
        {
            // Entries are grouped by the first two characters of their ID. For example, with ID
            // "ab12…" and data path "D", the folder is "D/ab/". The ID must be at least two
            // characters long.
            string Relativo = DataPath + "/" + RI.MD5ID.Substring(0, 2) + "/";
            return Relativo;
        }

        /// <summary>
        /// A hit needs an exact version match, a stored hash equal to RI.DataHash, and an expiry
        /// that is now or later in UTC.
        /// </summary>
        public static bool IsOnCache(ResourceInf RI)
        {
            if (!CACHE_lib.SuitablePlatform())
                return false;
            CACHE_lib.FileState fileState = CACHE_lib.ExtractFileState(RI);
            if (!fileState.CurrentFileVersion.Equals(GV.SOFTWARE.CurrentVersion) || !fileState.CurrentFileDataHash.Equals(RI.DataHash))
                return false;
            DateTime expiresDate = fileState.ExpiresDate;
            DateTime now = DateTime.Now;
            return expiresDate >= now.ToUniversalTime();
        }

        public static void CheckUpdateState(ResourceInf RI, DateTime UpdateDate)
        {
            if (!CACHE_lib.SuitablePlatform())
                return;
            CACHE_lib.FileState fileState = CACHE_lib.ExtractFileState(RI);
            // Only entries whose .dat file exists and that were created strictly before UpdateDate
            // are removed.
            if (!fileState.found || !(fileState.CreationDate < UpdateDate))
                return;
            string DataPath = CACHE_lib.Data_Path();
            string Path = CACHE_lib.FullFolder_Path(DataPath, RI);
            if (fileState.found)
                File.Delete(Path + RI.MD5ID + ".dat");
            if (fileState.found_inf)
                File.Delete(Path + RI.MD5ID + ".inf");
            Debug.Log((object)("EsPerando: " + RI.ITEM_ID));
        }

        /// <summary>
        /// Does not check the platform or whether the entry exists. File.OpenRead throws if the
        /// .dat file is missing, so callers are expected to check IsOnCache first.
        /// </summary>
        public static byte[] ReadData(ResourceInf RI)
        {
            string Data = CACHE_lib.Data_Path();
            string path = CACHE_lib.FullFolder_Path(Data, RI);
            FileStream fileStream = File.OpenRead(path + RI.MD5ID + ".dat");
            byte[] buffer = new byte[fileStream.Length];
            fileStream.Read(buffer, 0, Convert.ToInt32(fileStream.Length));
            fileStream.Close();
            return buffer;
        }
    }
}
