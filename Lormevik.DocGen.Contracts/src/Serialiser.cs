using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Serialises contract objects: to XML text by their runtime type (no declaration, no
    /// namespaces, so the text can be written raw into other XML), and to bytes with the binary
    /// formatter for the web services.
    /// </summary>
    public static class Serialiser
    {
        public static string SerializeToString<T>(T value)
        {
            if (value == null)
            {
                return null;
            }

            XmlSerializer serializer = new XmlSerializer(value.GetType());
            XmlSerializerNamespaces emptyNamespaces = new XmlSerializerNamespaces();
            emptyNamespaces.Add("", "");
            using (StringWriter writer = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    serializer.Serialize(xmlWriter, value, emptyNamespaces);
                }

                return writer.ToString();
            }
        }

        /// <summary>
        /// Null or empty text gives the default of T.
        /// </summary>
        public static T DeserializeString<T>(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            XmlSerializer serializer = new XmlSerializer(typeof(T));
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader xmlReader = XmlReader.Create(new StringReader(xml), settings))
            {
                return (T)serializer.Deserialize(xmlReader);
            }
        }

        public static byte[] SerializeToByteArray<T>(T value)
        {
            if (value == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Null or empty bytes give the default of T.
        /// </summary>
        public static T DeserializeByteArray<T>(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return default(T);
            }

            using (MemoryStream stream = new MemoryStream(bytes, false))
            {
                return (T)new BinaryFormatter { Binder = new ContractTypesBinder() }.Deserialize(stream);
            }
        }

        /// <summary>
        /// Rows of [name, value, type name] as sent to the data source services.
        /// </summary>
        public static byte[] SerializeArrayOfObjectArray(object[][] rows)
        {
            return SerializeToByteArray(rows);
        }

        /// <summary>
        /// The table with its schema, as UTF-8 XML text, so column types survive the trip.
        /// </summary>
        public static string SerializeDataTable(DataTable dataTable)
        {
            if (dataTable == null)
            {
                return null;
            }

            if (string.IsNullOrEmpty(dataTable.TableName))
            {
                dataTable.TableName = "Table";
            }

            using (MemoryStream stream = new MemoryStream())
            {
                dataTable.WriteXml(stream, XmlWriteMode.WriteSchema);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Reads text written by SerializeDataTable; null or empty text gives null.
        /// </summary>
        public static DataTable DeserializeDataTable(string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            DataTable dataTable = new DataTable();
            using (StringReader reader = new StringReader(xml))
            {
                dataTable.ReadXml(reader);
            }

            return dataTable;
        }
    }

    /// <summary>
    /// Lets the binary formatter build only the contracts' own types and the framework types that
    /// they hold (text, Guid, Type, DataTable with what it writes, and lists and arrays of these;
    /// numbers and dates need no binding), so bytes from the wire cannot make it create any other
    /// type.
    /// </summary>
    internal sealed class ContractTypesBinder : SerializationBinder
    {
        private static readonly Type[] FrameworkTypes =
        {
            typeof(string), typeof(Guid), typeof(List<>), typeof(DataTable), typeof(SerializationFormat), typeof(Version),
            Type.GetType("System.UnitySerializationHolder")
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
            {
                throw new SerializationException("The type " + typeName + " is not a contract type.");
            }

            return type;
        }

        private static bool IsAllowed(Type type)
        {
            if (type.HasElementType)
            {
                return IsAllowed(type.GetElementType());
            }

            if (type.IsGenericType && !type.IsGenericTypeDefinition)
            {
                return IsAllowed(type.GetGenericTypeDefinition()) && Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
            }

            return type.IsPrimitive || type.Assembly == typeof(ContractTypesBinder).Assembly || type.Assembly == typeof(Lormevik.Generation.Common.Enumerations).Assembly || Array.IndexOf(FrameworkTypes, type) >= 0;
        }
    }
}
