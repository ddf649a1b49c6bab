#region Using Directives

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

using Lormevik.Generation.Common.Constants;

#endregion

namespace Lormevik.Generation.Common
{
    /// <summary>
    /// Helper methods shared by the contracts and the add-ins.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Encodes the characters that XML reserves, so the value can stand in element text or a quoted literal.
        /// </summary>
        public static string EncodeXmlString(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// Turns the entities written by EncodeXmlString back into their characters.
        /// </summary>
        public static string DecodeXmlString(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            return value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");
        }

        /// <summary>
        /// Encrypts a value stored on the client (settings, connection strings) with a key, as Base64.
        /// </summary>
        public static string EncryptClientString(string value, string key)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            using (Aes aes = CreateAes(key))
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(value);
                    crypto.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        /// <summary>
        /// Decrypts a value written by EncryptClientString with the same key.
        /// </summary>
        public static string DecryptClientString(string value, string key)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            byte[] data = Convert.FromBase64String(value);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key ?? string.Empty));
            }
            return aes;
        }

        /// <summary>
        /// Gives the .NET type name for a field type of SharePoint, SQL Server or K2, or for a .NET type name.
        /// Anything unknown is text.
        /// </summary>
        public static string GetXMLDataType(string dataType)
        {
            switch ((dataType ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "system.int16":
                case "system.int32":
                case "system.int64":
                case "integer":
                case "counter":
                case "int":
                case "smallint":
                case "tinyint":
                case "autonumber":
                    return typeof(int).FullName;
                case "bigint":
                    return typeof(long).FullName;
                case "system.double":
                case "system.decimal":
                case "system.single":
                case "number":
                case "currency":
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                case "float":
                case "real":
                    return typeof(double).FullName;
                case "system.datetime":
                case "datetime":
                case "date":
                case "datetime2":
                case "smalldatetime":
                case "time":
                    return typeof(DateTime).FullName;
                case "system.boolean":
                case "boolean":
                case "bit":
                case "yesno":
                    return typeof(bool).FullName;
                case "system.guid":
                case "guid":
                case "uniqueidentifier":
                    return typeof(Guid).FullName;
                case "system.data.datatable":
                case "datatable":
                    return typeof(System.Data.DataTable).FullName;
                default:
                    return typeof(string).FullName;
            }
        }

        /// <summary>
        /// Strips the claims prefix from a login name ("i:0#.w|domain\user" gives "domain\user").
        /// </summary>
        public static string GetSafeLoginName(string loginName)
        {
            if (string.IsNullOrEmpty(loginName)) return loginName;
            int separator = loginName.LastIndexOf('|');
            return separator >= 0 ? loginName.Substring(separator + 1) : loginName;
        }

        /// <summary>
        /// Gives the server-relative url of the manual merge page for the SharePoint version ("15" is 2013).
        /// </summary>
        public static string GetSharePointPageUrl(string sharePointVersion, bool documentGeneration)
        {
            if (sharePointVersion == "15")
                return documentGeneration ? PageUrls2013.DocManualMerge : PageUrls2013.SlideManualMerge;
            return documentGeneration ? PageUrls2010.DocManualMerge : PageUrls2010.SlideManualMerge;
        }

        /// <summary>
        /// Gives a readable message for an external web service error that carries an HTTP status.
        /// </summary>
        public static string GetFriendlyHttpServerErrorMessage(string message, Exception exception, CultureInfo cultureInfo)
        {
            Match match = Regex.Match(message ?? string.Empty, @"HTTP status (\d{3})");
            if (!match.Success) return message;
            HttpStatusCode statusCode = (HttpStatusCode)int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            return string.Format(cultureInfo, "{0} ({1} {2})", ResourceManager.GetGlobalResourceObject("ExceptionType_ExternalWebServiceInvocation", cultureInfo), (int)statusCode, statusCode);
        }

        /// <summary>
        /// Tells whether a value is a Guid.
        /// </summary>
        public static bool IsGuid(string value)
        {
            Guid guid;
            return Guid.TryParse(value, out guid);
        }
    }
}
