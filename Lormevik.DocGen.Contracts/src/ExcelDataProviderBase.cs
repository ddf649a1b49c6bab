using System;
using System.IO;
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
   /// Base Excel definition
   /// </summary>
   [Serializable]
   [XmlRoot("DataSourceMetadata")]
   public class ExcelDataProviderBase : IDataProvider
   {    
      /// <summary>
      /// Gets/sets the type of this Excel definiton
      /// </summary>
      [XmlAttribute]
      public string Type { get; set; }
      
      /// <summary>
      /// Gets/sets the document URL
      /// </summary>
      [XmlAttribute]
      public string DocumentUrl { get; set; }

      /// <summary>
      /// Gets the prefix for excel tag naming
      /// </summary>
      [XmlAttribute]
      public string Prefix
      {
         // The prefix is fixed and read-only, so it is written out on serialization but any value
         // in the XML is ignored on read.
         get
         {
            return "XLS.";
         }
      }


      /// <summary>
      /// Checks if the range of the Excel file is horizontal
      /// </summary>
      /// <param name="rangeValue">Range value having to check.</param>
      /// <returns></returns>
      public static bool IsRangeHorizontal(string rangeValue)
      {
         // Starts true, so an empty part or a value with no colon is judged by whether every part
         // parses as an integer; "1:5" is horizontal, "A:C" is not.
         bool flag = true;
         string[] rangeArr = rangeValue.Split(':');
         foreach (string cell in rangeArr)
         {
            int number = 0;
            // One non-numeric part is enough to make the whole range non-horizontal; the loop
            // keeps going but cannot reset the flag.
            if (!int.TryParse(cell, out number))
            {
               flag = false;
            }
         }
         return flag;
      }

      /// <summary>
      /// Determines whether the specified object is equal to the current object.
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public override bool Equals(object obj)
      {
         if (!(obj is ExcelDataProviderBase))
         {
            return false;
         }

         ExcelDataProviderBase c = (ExcelDataProviderBase)obj;
         // A null Type or DocumentUrl on this instance is not compared at all, so equality is not
         // symmetric when only one side has nulls.
         if (Type != null && !Type.Equals(c.Type))
         {
            return false;
         }
         if (DocumentUrl != null && !DocumentUrl.Equals(c.DocumentUrl))
         {
            return false;
         }
         return true;
      }
      
      /// <summary>
      /// Returns the hashcode for this instance.
      /// </summary>
      /// <returns></returns>
      public override int GetHashCode()
      {
         // Uses reference identity, so two instances that Equals calls equal can still hash
         // differently in dictionaries and sets.
         return base.GetHashCode();
      }

      /// <summary>
      /// Serializes the current object.
      /// </summary>
      /// <returns></returns>
      public virtual string SerializeObject()
      {
         // Uses the runtime type so derived providers serialize their own members.
         XmlSerializer serializer = new XmlSerializer(this.GetType());
         XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
         // The empty prefix mapping keeps xmlns:xsi and xmlns:xsd attributes out of the output.
         ns.Add("", "");
         using (StringWriter textWriter = new StringWriter())
         {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.OmitXmlDeclaration = true;

            using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, xmlWriterSettings))
            {
               serializer.Serialize(xmlWriter, this, ns);
               // Reading the text before the XmlWriter is disposed can miss output the writer has
               // not yet flushed.
               return textWriter.ToString();
            }
         }
      }
      
      /// <summary>
      /// Deserializes the Excel definition from xml.
      /// </summary>
      /// <param name="xml"></param>
      /// <returns></returns>
      public virtual object DeserializeObject(string xml)
      {
         // The string is re-encoded as UTF-8 so the serializer reads it as a stream.
         byte[] byteArray = Encoding.UTF8.GetBytes(xml);
         using (MemoryStream memStream = new MemoryStream(byteArray, false))
         {
            // The returned object must be cast by the caller; it has the runtime type of this
            // instance, not necessarily of the XML.
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            return serializer.Deserialize(memStream);
         }
      }

      /// <summary>
      /// Derived providers fill the tags; the base version always throws.
      /// </summary>
      public virtual System.Collections.Generic.List<EngineTag> GetData(System.Collections.Generic.List<EngineTag> inputTags, System.Collections.Generic.List<Tag> tags, DataSourceBase parent, System.Globalization.CultureInfo cultureInfo)
      {
         throw new NotSupportedException();
      }
   }
}
