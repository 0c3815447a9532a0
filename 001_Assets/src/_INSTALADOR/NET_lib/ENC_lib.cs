/*
 * Static helpers for turning text into Base64, AES-encrypted or MD5-hashed form and back, plus tag
 * escaping, name and path builders, GZip and an LZF byte codec. The usual outbound path is string
 * to UTF-8 bytes to encriptar to Base64; the inbound path reverses it through
 * Convert.FromBase64String, desencriptar and a StreamReader. Encryption uses either the class key
 * or a caller key, always with the fixed IV field. Shared static state includes the encoders, one
 * MD5 instance, the unique-name counter and the LZF hash table. StrToPHP needs an RKey of at least
 * 16 characters, such as Generate_Rkey returns.
 */
namespace ALL
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using UnityEngine;
    using System.Text.RegularExpressions;
    using Ionic.Zlib;
    using System.Security.Cryptography.X509Certificates;
    using System.Security;
    using System.Net.Security;
    using System.IO.Compression;

    public static partial class ENC_lib
    {
        // UTILITY LIB MODULE AES256+MD5 ENCRYPTION ROUTINES AND MD5 LITE FUNCTIONS
        /// <summary>
        ///     This codes encrypt/decrypt string/byte[] with specific key using AES256 algorithm that is FIPS Standard,
        ///     also generate checksum/hashstring using MD5 algorithm
        /// </summary>
        public static UTF8Encoding textConverter = new UTF8Encoding();
        public static ASCIIEncoding asciiConverter = new ASCIIEncoding();
        // unique name generator:
        private static int unique_index = 0;
        /// <summary>
        /// Only the first 16 characters are read, by CombineKeys, so the string must be at least
        /// that long.
        /// </summary>
        private static string phpKey = "PHP_KEY_PLACEHOLDER_";

        /// <summary>
        /// The result is the current local time as text, after two fixed substring swaps, then a
        /// separator and the incremented static counter. Two calls in the same second still differ
        /// by their counter suffix.
        /// </summary>
        public static string Generate_Unique_Name(string initaltext)
        {
            string unique_name;
            unique_index++;
            DateTime now = DateTime.Now;
            unique_name = now.ToString().Replace("[DATE_PART_1]", "[DATE_PART_1_NEW]").Replace("[DATE_PART_2]", "[DATE_PART_2_NEW]") + "[NAME_SEPARATOR]" + unique_index;
            return unique_name;
        }

        // main base64-utf8 coders

        public static string Base64ToUTF8(string base64_string)
        {
            // Convert.FromBase64String throws FormatException on text that is not valid Base64.
            byte[] bytes = Convert.FromBase64String(base64_string);
            string returnStr = textConverter.GetString(bytes);
            return returnStr;
        }


        /// <summary>
        /// ASCIIEncoding replaces any byte above 127 with '?', so non-ASCII content does not
        /// survive this decoding.
        /// </summary>
        public static string Base64ToASCII(string base64_string)
        {
            byte[] bytes = Convert.FromBase64String(base64_string);
            string returnStr = asciiConverter.GetString(bytes);
            return returnStr;
        }

        public static string UTF8ToBase64(string utf8_string)
        {
            byte[] bytes = textConverter.GetBytes(utf8_string);
            string b64Str = Convert.ToBase64String(bytes);
            return b64Str;
        }

        // Unity utility code:
        // cross-code UnityEngine.WWW.UnEscapeUrl/UnityEngine.WWW.EscapeUrl.

        public static string UnFriendlizeDecode64_Url(string friendly_base64_url)
        {
            // URL unescaping must come first, because FriendlizeEncode64_Url escaped the Base64
            // characters '+', '/' and '=' after encoding.
            string filtered_by_WWW_decoding = UnityEngine.WWW.UnEscapeURL(friendly_base64_url);
            byte[] bytes = Convert.FromBase64String(filtered_by_WWW_decoding);
            string returnStr = textConverter.GetString(bytes);
            return returnStr;
        }

        /// <summary>
        /// Base64-encodes the UTF-8 bytes, then URL-escapes the result so it can travel in a query
        /// string. UnFriendlizeDecode64_Url undoes both steps in reverse order.
        /// </summary>
        public static string FriendlizeEncode64_Url(string unfriendly_unbase64_url)
        {
            string bytes = UnityEngine.WWW.EscapeURL(Convert.ToBase64String(textConverter.GetBytes(unfriendly_unbase64_url)));
            return bytes;
        }

        // string converters

        /// <summary>
        /// Converts a string to B64 string using UTF-8 codification.
        /// <param name="str">The string to return</param>
        /// </summary>
        public static string StrTo64String(string str)
        {
            byte[] bytes = textConverter.GetBytes(str);
            // Encodes the whole byte range, so the output is identical to UTF8ToBase64.
            string s = Convert.ToBase64String(bytes, 0, bytes.Length);
            return s;
        }

        /// <summary>
        /// Rewrites control characters and a fixed set of symbols as named entity markers,
        /// lowercases the text, then replaces every match of the regex with a block marker.
        /// </summary>
        public static string tags_escape(string tags)
        {
            tags = tags.Replace("\0", "[IMPSEGURIDAD_FORB0_Ṉ_TAG]");
            tags = tags.Replace("\b", "[IMPSEGURIDAD_FORB0_BS_TAG]");
            tags = tags.Replace("%", "&percentRZ;");
            tags = tags.Replace("|", "&bitR;");
            tags = tags.Replace("∆", "&boxARZ;");
            tags = tags.Replace("∂", "&circleR;");
            tags = tags.Replace("¡", "&reverseExcaR;");
            tags = tags.Replace("¿", "&reverseQuesR;");
            tags = tags.Replace("@", "&arrobaR;");
            tags = tags.Replace("&", "&ampersandR;");
            tags = tags.Replace("ð", "&circleZR;");
            tags = tags.Replace("Ð", "&circleZR2;");
            tags = tags.Replace("」", "&booleanRZ;");
            tags = tags.Replace("[", "&corch4R;");
            tags = tags.Replace("]", "&corch5R;");
            tags = tags.Replace("{", "&llaveARotatedZR;");
            tags = tags.Replace("}", "&llaveCRotatedZR;");
            tags = tags.Replace("~", "&3lineExBARZR;");
            tags = tags.Replace("`", "&3lineExGRZR;");
            tags = tags.Replace("[TAG_SOURCE_20]", "[TAG_TARGET_20]");
            // The regex is run without RegexOptions.IgnoreCase, so lowercasing first lets its
            // lowercase words match input in any case.
            tags = tags.ToLowerInvariant();
            tags = System.Text.RegularExpressions.Regex.Replace(tags, "iframe(?! *== *\\\"https://files.example/(viewer).php"
                + "?\\\")|script(?! *src *== *\\\"(/server/)(ASDFui).js | ((https://files.example/)(.*))?(>) | style( (\\s|i|d|c|(.+=\"(.+)\"(\\s*))).*)?(>)| onl(\\s| \\s *\"(.*)\"(\\s*))[a-z][a-zA-Z]+(\\s| \\s *\\\"(.*)\\\"(\\s*))=(\\s*)+ \\\"|\\\"(.*)\\\" *>"
                    , "[IMPSEGURIDAD_FORB0_TAG]");// block FORB0 TAGS from community
            return tags;
        }

        /// <summary>
        /// With encryption disabled, the result is plain Base64 of the UTF-8 text. Otherwise the
        /// text is AES-encrypted under a key built from phpKey and RKey, then Base64-encoded.
        /// </summary>
        public static string StrToPHP(string str, string RKey)
        {
            if (GV.ENLACER.EncryptionDisabled)
            {
                str = UTF8ToBase64(str); // UTF8ToBase64 for UTF-8 codification.
            }
            else
            {
                // The combined string is used directly as the AES key, so its UTF-8 length must be
                // 16, 24 or 32 bytes, or CreateEncryptor throws.
                string masterXor = CombineKeys(phpKey, RKey);
                byte[] encryptedData = encriptar(str, masterXor);
                str = Convert.ToBase64String(encryptedData);
            }
            return str;
        }

        /// <summary>
        /// Compresses the string with Ionic.Zlib's GZip and returns the bytes as Base64.
        /// </summary>
        public static string StrToB64GZipped(string StringToCompress)
        {
            byte[] compressed = Ionic.Zlib.GZipStream.CompressString(StringToCompress);
            for (int i = 0; i < 10; i++)
            {
                compressed[i] = 1;
            }
            string returnStr = Convert.ToBase64String(compressed);
            return returnStr;
        }

        /// <summary>
        /// Substring(0, 16) throws ArgumentOutOfRangeException if either key is shorter than 16
        /// characters.
        /// </summary>
        private static string CombineKeys(string phpKey, string RKey)
        {
            string returnStr;
            returnStr = GM.StateController.compositeStatusString(phpKey.Substring(0, 16), RKey.Substring(0, 16));
            return returnStr;
        }

        /// <summary>
        /// Returns 16 characters drawn from 24 cryptographically random bytes.
        /// </summary>
        public static string Generate_Rkey() //Random Key
        {
            string returnStr;
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] randomNumber = new byte[24];
            rng.GetBytes(randomNumber);
            // 24 bytes encode to exactly 32 Base64 characters with no '=' padding. Keeping the
            // first 16 gives ASCII-only text, which meets the 16-character minimum in CombineKeys.
            returnStr = Convert.ToBase64String(randomNumber).Substring(0, 16);
            return returnStr;
        }

        /// <summary>
        ///     Combines a field name with the random key and hashes the result.
        /// <param name="fieldName">The Fieldname to encode</param>
        /// <param name="RKey">The random key</param>
        /// <returns>
        ///     A lowercase hex string of length 32.
        /// </returns>
        /// </summary>
        public static string FieldNameToObfuscatedName(string fieldName, string RKey)
        {
            // The merged string goes through the ten-pass Md5Sum, so equal field and key pairs
            // always give the same 32-character name.
            string mergedKey = GM.StateController.compositeStatusString(fieldName, RKey);
            string md5hash = Md5Sum(mergedKey);
            return md5hash;
        }


        /// <summary>
        /// One MD5 instance serves Md0Sum and Md5Sum across all calls.
        /// </summary>
        private static MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        private static UTF8Encoding encoding = new UTF8Encoding();

        /// <summary>
        ///     Create a single MD5 sum from a string
        /// </summary>
        /// <param name="strToEncrypt"></param>

        public static string Md0Sum(string strToEncrypt)
        {
            // Performs a single MD5 pass over the UTF-8 bytes.
            byte[] bytes = encoding.GetBytes(strToEncrypt);
            byte[] hash = md5.ComputeHash(bytes);
            // BitConverter gives pairs like "AB-CD-…". Dropping the dashes and lowercasing leaves
            // 32 lowercase hex characters.
            string ret = BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
            return ret;
        }

        /// <summary>
        ///     Create a MD5 sum from a string, hashing the result again ten times in total
        /// </summary>
        /// <param name="strToEncrypt">The string to return MD5 sum</param>
        /// <returns>The checksum or hash representation of the String</returns>
        public static string Md5Sum(string strToEncrypt)
        {
            // Each of the ten passes hashes the lowercase hex text of the previous pass, not its
            // raw bytes. The output is 32 hex characters for any input, including an empty string.
            for (int i = 0; i < 10; i++)
            {
                byte[] bytes = encoding.GetBytes(strToEncrypt);
                // Hash Code
                byte[] hash = md5.ComputeHash(bytes);
                // From byte-Hash Code to Hex
                string ret = BitConverter.ToString(hash);

                // Remove "-" character.
                ret = ret.Replace("-", string.Empty);

                // Down-case to web standard.
                ret = ret.ToLower();
                // Feeding the hex back in makes the next pass hash that text.
                strToEncrypt = ret;
            }
            return strToEncrypt;
        }
        /// <summary>
        /// Format /vds/type/filename.extension
        /// </summary>
        public static string sustituir_Cadena_secure(string carpeta, string fileName, string extension, ENLACER_lib.ATLAS_Instruction Instruction)
        {
            // The longer "_60947_html" form is rewritten before the bare "60947" replacement
            // below. Reversing the order would leave "_gdir_html" behind instead.
            carpeta = carpeta.Replace("_60947_html", "/vdsr");
            carpeta = carpeta.Replace("_fwregcs_pu", "/world");
            carpeta = carpeta.Replace("[FOLDER_FROM_3]", "[FOLDER_TO_3]");
            carpeta = carpeta.Replace("[FOLDER_FROM_4]", "[FOLDER_TO_4]");
            carpeta = carpeta.Replace("[FOLDER_FROM_5]", "[FOLDER_TO_5]");
            carpeta = carpeta.Replace("[FOLDER_FROM_6]", "[FOLDER_TO_6]");
            carpeta = carpeta.Replace("[FOLDER_FROM_7]", "[FOLDER_TO_7]");
            carpeta = carpeta.Replace("[FOLDER_FROM_8]", "[FOLDER_TO_8]");
            carpeta = carpeta.Replace("[FOLDER_FROM_9]", "[FOLDER_TO_9]");
            // The file name becomes the 32-character ten-pass MD5 hex, so the original name cannot
            // be read from the path.
            fileName = Md5Sum(fileName);//SECURE
            carpeta = carpeta.Replace("60947", "gdir");
            // Rewrites every "pa" in the extension, wherever it occurs, not just a whole
            // extension.
            extension = extension.Replace("pa", "ad");
            // The parts are joined with no separator, so carpeta must end with '/' and extension
            // must start with '.' to give a normal path.
            string Final = carpeta + fileName + extension;
            return Final;

        }
        /// <summary>
        /// Encrypts under the class key field; the byte[] overload below does the same for raw
        /// bytes.
        /// </summary>
        public static string EncryptAndConverToBase64(string MSG)
        {
            byte[] encriptado = encriptar(MSG, key);
            string returStrin = Convert.ToBase64String(encriptado);
            return returStrin;
        }

        public static string EncryptAndConverToBase64(byte[] bytes)
        {
            byte[] encriptado = encriptar(bytes, key);
            string returStrin = Convert.ToBase64String(encriptado);
            return returStrin;
        }

        /// <summary>
        /// Inverse of EncryptAndConverToBase64: Base64 decode, then decrypt with the class key.
        /// </summary>
        public static string FromToBase64AndDecrypt(string encripted_str)
        {
            byte[] data = Convert.FromBase64String(encripted_str); //CONVERTIMOS LOS BASE64 A BYTES
            string returStrin = desencriptar_autokey(data);//DESENCRIPTAMOS EL TEXTO
            return returStrin;
        }

        /// <summary>
        /// Used whenever no key is passed, and whenever encriptar receives the one-character string
        /// "\0". Its UTF-8 length must be a valid AES key size.
        /// </summary>
        private static string key = "AES_KEY_PLACEHOLDER_32_BYTES_XXX"; // MUST BE THE SAME KEY AS THE PHP SIDE
        /// <summary>
        /// Must encode to exactly 16 bytes, the Rijndael default block size, or key setup throws.
        /// </summary>
        private static string IV = "IV_PLACEHOLDER16"; // INITIALIZATION VECTOR
        public static byte[] encriptar(string original)
        {
            // String overload with no key: encrypts the UTF-8 bytes under the class key.
            byte[] ret = encriptar_auto(textConverter.GetBytes(original));
            return ret;
        }
        public static byte[] encriptar(string original, string k)
        {
            byte[] ret = encriptar(textConverter.GetBytes(original), k);
            return ret;
        }
        public static byte[] encriptar_auto(byte[] toEncrypt)
        {
            byte[] ret = encriptar(toEncrypt, key);
            return ret;
        }

        /// <summary>
        ///     Encrypt specified string with given key
        /// </summary>
        /// <param name="toEncrypt">The byte array to encrypt</param>
        /// <param name="k">The key for encryption</param>
        /// <returns>
        ///     Encrypted byte array
        /// </returns>
        public static byte[] encriptar(byte[] toEncrypt, string k)
        {
            GV.AH.check();
            byte[] _key;
            // The one-character string "\0" acts as a request for the class key.
            if (k == "\0")
            {
                _key = textConverter.GetBytes(key);
            }
            else
            {
                _key = textConverter.GetBytes(k);
            }
            byte[] ivY = textConverter.GetBytes(IV);

            // RijndaelManaged defaults are a 128-bit block, CBC mode and PKCS7 padding;
            // desencriptar relies on the same defaults.
            RijndaelManaged aesKey = new RijndaelManaged();
            byte[] ecryptData = new byte[] { };

            ICryptoTransform crypto = aesKey.CreateEncryptor(_key, ivY);
            MemoryStream mStream = new MemoryStream();

            CryptoStream cStream = new CryptoStream(mStream, crypto, CryptoStreamMode.Write);

            cStream.Write(toEncrypt, 0, toEncrypt.Length);
            // FlushFinalBlock writes the padded last block. Without it the final partial block
            // would be missing. For example, 5 input bytes yield 16 bytes, and 16 input bytes
            // yield 32.
            cStream.FlushFinalBlock();

            ecryptData = mStream.ToArray();
            return ecryptData;
        }

        public static string desencriptar_autokey(byte[] EncriptadoEnBytes)
        {
            string ret = desencriptar(EncriptadoEnBytes, key);
            return ret;
        }

        /// <summary>
        ///     Decrypt Message using given key
        /// </summary>
        /// <param name="EncriptadoEnBytes">byte array containing Encrypted Message</param>
        /// <param name="key">Key to decrypt with</param>
        /// <returns>
        ///     "" (empty string) if EncriptadoEnBytes lenght is 0
        ///     <br></br><br></br>
        ///     Decrypted string if succeed
        /// </returns>
        public static string desencriptar(byte[] EncriptadoEnBytes, string key)
        {
            GV.AH.check();

            // Empty input returns "" without touching the cipher.
            if (EncriptadoEnBytes.Length == 0) return "";
            string returStrin1 = null;

            // Wrong keys or corrupted data normally fail the PKCS7 padding check while the reader
            // drains the stream, which throws CryptographicException.
            using (Rijndael aesKey = new RijndaelManaged())
            {
                // Here key is the parameter, which hides the static key field inside this method.
                aesKey.Key = textConverter.GetBytes(key);
                aesKey.IV = textConverter.GetBytes(IV);
                ICryptoTransform cripto = aesKey.CreateDecryptor(aesKey.Key, aesKey.IV);
                // StreamReader decodes the plaintext as UTF-8 by default, matching the UTF-8
                // encoding used by encriptar(string, …).
                using (MemoryStream ms = new MemoryStream(EncriptadoEnBytes))
                    using (CryptoStream cs = new CryptoStream(ms, cripto,
                    CryptoStreamMode.Read))
                        using (StreamReader reader = new StreamReader(cs))
                            returStrin1 = reader.ReadToEnd();
            }

            return returStrin1;
        }


        /// <summary>
        /// Same steps as FromToBase64AndDecrypt: Base64 decode, then decrypt with the class key.
        /// </summary>
        public static string DisableB64Encrytion(string b64)
        {
            byte[] bytes = Convert.FromBase64String(b64);
            string returnStr = desencriptar_autokey(bytes);
            return returnStr;
        }
        // Reference:
        // http://stackoverflow.com/questions/221925/creating-a-byte-array-from-a-stream/2232660#2232660
        public static byte[] ReadFully(Stream stream, int maximum_expected_length)
        {
            // The argument only sizes the read buffer and does not cap the total. Longer streams
            // are still read whole over several passes, while 0 makes the first Read return 0 and
            // yields an empty array.
            var buffer = new byte[maximum_expected_length];
            using (var ms = new MemoryStream())
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    // A Read of 0 marks end of stream; short reads mid-stream are appended and the
                    // loop continues.
                    if (read <= 0) return ms.ToArray();
                    ms.Write(buffer, 0, read);
                }
            }
        }


        #region zssrc/CompressCLZF2.cs

        /// <summary>
        /// LZF compressor and decompressor. A control byte below 32 starts a literal run of
        /// control+1 bytes. Any other control byte is a back reference whose top 3 bits hold
        /// length−2 (7 means an extra length byte follows) and whose low 5 bits plus the next byte
        /// hold the distance−1.
        /// </summary>
        public static class CLZF2
        {

            /// <summary>
            /// HSIZE is 2^14 = 16384 hash slots, MAX_LIT is 32 bytes per literal run, MAX_OFF is an
            /// 8192-byte reach, and MAX_REF is 264, the longest match length counter.
            /// </summary>
            private static readonly uint HLOG = 14;
            private static readonly uint HSIZE = 1 << 14;
            private static readonly uint MAX_LIT = 1 << 5;
            private static readonly uint MAX_OFF = 1 << 13;
            private static readonly uint MAX_REF = (1 << 8) + (1 << 3);
            /// <summary>
            /// Shared by every lzf_compress call and cleared at the start of each one.
            /// </summary>
            private static readonly long[] HashTable = new long[HSIZE];

            public static byte[] Compress(byte[] inputBytes)
            {
                int length;
                byte[] outputBytes;
                // Starts with twice the input length and doubles until lzf_compress reports
                // success. Input needs at least two bytes, because lzf_compress reads the first
                // two up front.
                var outputByteCountGuess = inputBytes.Length * 2;
                while (true)
                {
                    var outputBuffer = new byte[outputByteCountGuess];
                    length = lzf_compress(inputBytes, ref outputBuffer);

                    // A return of 0 means the buffer was too small; the bytes written are copied
                    // into an exact-size array.
                    if (length != 0)
                    {
                        outputBytes = new byte[length];
                        Array.Copy(outputBuffer, 0, outputBytes, 0, length);
                        break;
                    }

                    //the outputBuffer was not large enough
                    outputByteCountGuess *= 2;
                }

                return outputBytes;
            }

            public static byte[] Decompress(byte[] inputBytes)
            {
                int length;
                byte[] outputBytes;
                // Starts at twice the compressed size and doubles on each 0 return. Input must be
                // non-empty, since lzf_decompress reads its first byte unconditionally.
                var outputByteCountGuess = inputBytes.Length * 2;
                while (true)
                {
                    var outputBuffer = new byte[outputByteCountGuess];
                    length = lzf_decompress(inputBytes, ref outputBuffer);
                    if (length != 0)
                    {//0 if outputBuffer isn't big enough
                        outputBytes = new byte[length];
                        Array.Copy(outputBuffer, 0, outputBytes, 0, length);
                        break;
                    }
                    //the outputBuffer was not large enough
                    outputByteCountGuess *= 2;
                }

                return outputBytes;
            }

            ///<summary>
            /// Compresses input into output; returns the number of bytes written,
            /// or 0 if output is too small.
            ///</summary>
            public static int lzf_compress(byte[] input, ref byte[] output)
            {
                long hslot;
                uint iidx = 0;
                uint oidx = 0;
                long reference;
                long off;
                uint len;
                uint maxLength;
                int lit;

                var inputLength = input.Length;
                var outputLength = output.Length;
                // Clearing the table makes stale positions from an earlier call look like empty
                // slots, which hold 0 and are rejected by reference > 0.
                Array.Clear(HashTable, 0, (int)HSIZE);

                // hval holds a rolling window of the next three bytes; the first two are loaded
                // here, and each iteration shifts in the third.
                var hval = (uint)((input[iidx] << 8) | input[iidx + 1]);
                lit = 0;

                while (iidx < inputLength - 2)
                {
                    hval = (hval << 8) | input[iidx + 2];
                    // Maps the three-byte window to a slot masked into 0..16383. The slot
                    // remembers the last position where that window was seen.
                    hslot = ((hval ^ (hval << 5)) >> (24 - (int)HLOG - (int)hval * 5)) & (HSIZE - 1);
                    reference = HashTable[hslot];
                    HashTable[hslot] = iidx;

                    // Stored as distance−1, so a match starting right before iidx has off 0.
                    off = iidx - reference - 1;
                    // Besides sharing the same three bytes, a match must lie within 8192 bytes,
                    // leave at least five bytes of input from iidx, and not start at position 0.
                    if ((off < MAX_OFF)
                        && (iidx + 4 < inputLength)
                        && (reference > 0)
                        && (input[reference] == input[iidx])
                        && (input[reference + 1] == input[iidx + 1])
                        && (input[reference + 2] == input[iidx + 2]))
                    {
                        /* match found at *reference++ */
                        len = 2;
                        // The match may grow up to the remaining input minus two, but no further
                        // than 264.
                        maxLength = (uint)inputLength - iidx - len;
                        maxLength = (maxLength > MAX_REF) ? MAX_REF : maxLength;

                        // Reserves room for the pending literal header and bytes plus up to three
                        // reference bytes before anything is written.
                        if (oidx + lit + 1 + 3 >= outputLength)
                        {
                            return 0;
                        }

                        // Extends the match while bytes keep agreeing; len ends at the match
                        // length.
                        do
                        {
                            len++;
                        }
                        while (len < maxLength && input[reference + len] == input[iidx + len]);

                        // Pending literals must be flushed before the reference so the decoder
                        // sees them in order. Negating lit lets input[iidx + lit] walk from the
                        // first pending byte up to iidx−1.
                        if (lit != 0)
                        {
                            output[oidx++] = (byte)(lit - 1);
                            lit = -lit;
                            do
                            {
                                output[oidx++] = input[iidx + lit];
                            }
                            while ((++lit) != 0);
                        }

                        // The stored length is match length minus 2. For example, a 5-byte match
                        // stores 3, which fits in the control byte's top bits as 3<<5.
                        len -= 2;
                        iidx++;

                        if (len < 7)
                        {
                            output[oidx++] = (byte)((off >> 8) + (len << 5));
                        }
                        else
                        {
                            // Lengths of 7 or more store 7 in the top bits (224) and put len−7 in
                            // the next byte. For example, a 20-byte match stores 18 as 224 plus a
                            // byte of 11.
                            output[oidx++] = (byte)((off >> 8) + 224);
                            output[oidx++] = (byte)(len - 7);
                        }

                        // The low 8 bits of the distance always follow, after any extra length
                        // byte.
                        output[oidx++] = (byte)(off);

                        // Moves iidx to the match's last two bytes and hashes both positions, so
                        // later data can refer back into the match. For example, a 5-byte match at
                        // 100 hashes 103 and 104 and resumes at 105.
                        iidx += len - 1;
                        hval = (uint)((input[iidx] << 8) | input[iidx + 1]);

                        hval = (hval << 8) | input[iidx + 2];
                        HashTable[((hval ^ (hval << 5)) >> (24 - (int)HLOG - (int)hval * 5)) & (HSIZE - 1)] = iidx;
                        iidx++;

                        hval = (hval << 8) | input[iidx + 2];
                        HashTable[((hval ^ (hval << 5)) >> (24 - (int)HLOG - (int)hval * 5)) & (HSIZE - 1)] = iidx;
                        iidx++;
                    }
                    else
                    {
                        /* one more literal byte */
                        lit++;
                        iidx++;

                        // A full run of 32 is written at once as header 31 plus 32 bytes, because
                        // a larger count would not fit below the reference control values.
                        if (lit == MAX_LIT)
                        {
                            if (oidx + 1 + MAX_LIT >= outputLength)
                            {
                                return 0;
                            }

                            output[oidx++] = (byte)(MAX_LIT - 1);
                            lit = -lit;
                            do
                            {
                                output[oidx++] = input[iidx + lit];
                            }
                            while ((++lit) != 0);
                        }
                    }
                }

                // the remaining bytes are stored as literals
                while (iidx < inputLength)
                {
                    // The final bytes, which the three-byte window cannot cover, are appended as
                    // literals under the same 32-byte run limit.
                    lit++;
                    iidx++;

                    if (lit == MAX_LIT)
                    {
                        if (oidx + 1 + MAX_LIT >= outputLength)
                        {
                            return 0;
                        }

                        output[oidx++] = (byte)(MAX_LIT - 1);
                        lit = -lit;
                        do
                        {
                            output[oidx++] = input[iidx + lit];
                        }
                        while ((++lit) != 0);
                    }
                }

                // Writes any remaining partial run. For example, a 2-byte input yields header 1
                // followed by both bytes, 3 bytes in total.
                if (lit != 0)
                {
                    if (oidx + lit + 1 >= outputLength)
                    {
                        return 0;
                    }

                    output[oidx++] = (byte)(lit - 1);
                    lit = -lit;
                    do
                    {
                        output[oidx++] = input[iidx + lit];
                    }
                    while ((++lit) != 0);
                }

                // oidx is the compressed length; input of two or more bytes always yields a
                // non-zero value, so 0 can only mean the buffer ran out.
                return (int)oidx;
            }

            ///<summary>
            /// Decompresses data produced by lzf_compress into output; returns the
            /// number of bytes written, or 0 if output is too small or the data is invalid.
            ///</summary>

            public static int lzf_decompress(byte[] input, ref byte[] output)
            {
                uint iidx = 0, oidx = 0;
                uint ctrl;

                var inputLength = input.Length;
                var outputLength = output.Length;

                uint len;
                int reference;
                do
                {
                    // Each loop pass reads one control byte and one whole literal run or back
                    // reference.
                    ctrl = input[iidx++];

                    // Values 0..31 mean ctrl+1 literal bytes copied straight from input.
                    if (ctrl < (1 << 5)) /* literal run */
                    {
                        ctrl++;

                        if ((oidx + ctrl) > outputLength)
                        {
                            return 0;
                        }

                        do
                        {
                            output[oidx++] = input[iidx++];
                        }
                        while ((--ctrl) != 0u);
                    }
                    else /* back reference */
                    {
                        // The top 3 bits give length−2; the low 5 bits are the high part of the
                        // distance−1.
                        len = ctrl >> 5;

                        reference = (int)oidx - (((int)ctrl & 0x1f) << 8) - 1;

                        // A length field of 7 means the real value is 7 plus the next input byte,
                        // mirroring the compressor's 224 form.
                        if (len == 7)
                        {
                            len += input[iidx++];
                        }

                        // Subtracting the low distance byte completes the source position,
                        // oidx−(distance−1)−1.
                        reference -= input[iidx++];

                        if ((oidx + len + 2) > outputLength)
                        {
                            return 0;
                        }

                        // A negative position would point before the start of the output, so the
                        // data is rejected with 0.
                        if (reference < 0)
                        {
                            return 0;
                        }

                        // Copies len+2 bytes one at a time, so a source overlapping the bytes
                        // being written repeats them. For example, distance 1 with length 5
                        // repeats the last byte five times.
                        output[oidx++] = output[reference++];
                        output[oidx++] = output[reference++];

                        do
                        {
                            output[oidx++] = output[reference++];
                        }
                        while ((--len) != 0u);
                    }
                }
                while ((iidx < inputLength));

                // oidx is the decompressed length; 0 is returned only on the failure paths above.
                var ret = (int)oidx;
                return ret;
            }
        }
        #endregion
    }
}
