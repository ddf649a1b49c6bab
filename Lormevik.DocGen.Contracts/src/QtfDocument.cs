using System.Xml;
using System.IO;
using System;
using System.Data;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using System.Collections.Generic;
using System.Text;

namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// In memory representation of a QTF file.
   /// 
   /// Loads an existing QTF and reads its data tags
   /// </summary>
   public class QtfDocument
   {
      /// <summary>
      /// Initializes a new instance of the QtfDocument class.
      /// </summary>
      public QtfDocument()
      {
         DataTags = new List<EngineTag>();
      }

      /// <summary>
      /// Gets/sets the data tags
      /// </summary>
      public List<EngineTag> DataTags { get; set; }

      /// <summary>
      /// Load the file specified in the filename parameter
      /// </summary>
      /// <param name="filename"></param>
      public void LoadQtf(string filename)
      {
         //Read the QTF XML into a string
         string xmlData = File.ReadAllText(filename);

         //Call the Load with the XML as a string
         LoadQtfXml(xmlData);
      }
      
      /// <summary>
      /// Load tags from the contents of a Qtf file contained in a string
      /// </summary>
      /// <param name="xmlData">the contents of a Qtf file as a string.</param>
      public void LoadQtfXml(string xmlData)
      {
         try
         {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the document from fetching external DTDs or entities while
            // loading.
            doc.XmlResolver = null;
            doc.LoadXml(xmlData);

            XmlNode dataNode = doc.SelectSingleNode("Data");

            // Anything without a root Data element is rejected before tags are read.
            if (dataNode == null)
            {
               throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) +
                                                  ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTFHeader", System.Globalization.CultureInfo.CurrentCulture));
            }

            //Version v3 stores the list of tags as attributes of the Data Xml object
            if (dataNode.Attributes.Count > 0)
            {
               //ensure that a version is given
               if (dataNode.Attributes["Version"].Value != string.Empty)
               {
                  // A Version attribute switches to the attribute-based format read by EngineTag;
                  // if attributes exist but Version is missing, this indexer returns null and the
                  // failure is reported as an invalid QTF by the catch below.
                  DataTags = EngineTag.ReadXml(xmlData);
               }
            }
            else
            {
               //else do it the old way for backwards compatibility
               foreach (XmlNode innerdoc in dataNode.ChildNodes)
               {
                  ParseTagNode(innerdoc, DataTags); //Version v2 stores XML object tag data
               }
            }
         }
         catch (LormevikValidationException)
         {
            // Validation errors pass through unchanged; any other failure is wrapped so callers
            // see only LormevikValidationException.
            throw;
         }
         catch (Exception ex)
         {
            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
         }
      }

      /// <summary>
      /// Parses and creates the tag.
      /// </summary>
      /// <param name="tagNode"></param>
      /// <param name="tagList"></param>
      private void ParseTagNode(XmlNode tagNode, List<EngineTag> tagList)
      {
         EngineTag tag = new EngineTag();
         tag.TagName = tagNode.Name;

         tag.TagDataType = GetNodeTagType(tagNode);
         tag.DataType = tag.TagDataType.FullName;

         //Do data processing based on configuration type (may be refactored out)
         if (tag.TagDataType != typeof(string) && tagNode.InnerXml == string.Empty)
         {
            tag.TagValue = null;
         }
         else if (tag.TagDataType == typeof(DataTable))
         {
            tag.TagValue = SerializeDataTable(GetTableData(tagNode));
         }
         else if (tag.TagDataType == typeof(Byte[]))
         {
            tag.TagValue = Convert.FromBase64String(tagNode.InnerXml);
         }
         else if (tag.TagDataType == typeof(DateTime))
         {
            DateTime dateValue;
            // Line endings are normalised to CRLF; the second replace undoes the doubling of
            // endings that were already CRLF, so "a\r\nb" stays "a\r\nb".
            string result = Tools.DecodeXmlString(tagNode.InnerXml).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
            bool parseDateResult = DateTime.TryParse(result, out dateValue);
            if (parseDateResult)
            {
               // Only the parse is checked; the stored value is the normalised text, not the
               // parsed DateTime.
               tag.TagValue = result;
            }
            else
            {
               throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) +
                                                  Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDateTime", System.Globalization.CultureInfo.CurrentCulture), result, tag.TagName));
            }
         }
         else if (tag.TagDataType == typeof(Boolean))
         {
            bool dateValue;
            string result = Tools.DecodeXmlString(tagNode.InnerXml).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
            bool parseBooleanResult = Boolean.TryParse(result, out dateValue);
            if (parseBooleanResult)
            {
               // As with dates, the stored value is the text, kept only if Boolean.TryParse
               // accepts it, such as "True" or "false".
               tag.TagValue = result;
            }
            else
            {
               throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) +
                                                  Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidBoolean", System.Globalization.CultureInfo.CurrentCulture), result, tag.TagName));
            }
         }
         else
         {
            tag.TagValue = tagNode.InnerXml;
         }

         tagList.Add(tag);
      }

      /// <summary>
      /// Gets the data table.
      /// </summary>
      /// <param name="tableNode"></param>
      /// <returns></returns>
      private DataTable GetTableData(XmlNode tableNode)
      {
         DataTable dTable = new DataTable(tableNode.Name);

         try
         {
            //Get the table columns
            if (tableNode.FirstChild != null)
            {
               // Column names and types come from the cells of the first child row.
               foreach (XmlNode colHeader in tableNode.FirstChild.ChildNodes)
               {
                  Type colType = GetNodeTagType(colHeader);

                  if (colType == typeof(DataTable))
                  {
                     //Nested tables are serialised as a string
                     colType = typeof(string);
                  }

                  dTable.Columns.Add(colHeader.Name, colType);
               }
            }

            //Add the data to the rows
            foreach (XmlNode row in tableNode.ChildNodes)
            {
               List<object> values = new List<object>();

               //Each cell
               foreach (XmlNode cell in row.ChildNodes)
               {
                  //Do data processing based on configuration type (may be refactored out)
                  Type colType = GetNodeTagType(cell);

                  //Ignore value for Nested tables
                  if (colType != typeof(string) && cell.InnerXml == string.Empty)
                  {
                     values.Add(null);
                  }
                  else if (colType == typeof(DataTable))
                  {
                     values.Add(SerializeDataTable(GetTableData(cell)));
                  }
                  else if (colType == typeof(Byte[]))
                  {
                     values.Add(Convert.FromBase64String(cell.InnerXml));
                  }
                  else
                  {
                     // Conversion uses the current culture and the cell type, which can differ
                     // from the column type; a mismatch throws and is wrapped below.
                     values.Add(Convert.ChangeType(cell.InnerXml, colType));
                  }
               }

               // Each row must have no more values than there are columns, or Rows.Add throws.
               dTable.Rows.Add(values.ToArray());
            }
         }
         catch (LormevikValidationException)
         {
            throw;
         }
         catch (Exception ex)
         {
            throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) +
                                               string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTFTable", System.Globalization.CultureInfo.CurrentCulture), tableNode.Name) +
                                               Environment.NewLine + ex.Message + Environment.NewLine + tableNode.OuterXml);
         }

         return dTable;
      }

      /// <summary>
      /// Gets the XML node tag type.
      /// </summary>
      /// <param name="tagNode"></param>
      /// <returns></returns>
      private Type GetNodeTagType(XmlNode tagNode)
      {
         // The lowercase "type" attribute wins; "Type" is only tried when it is absent.
         string attrib = Constants.TypeAttrib;
         if (tagNode.Attributes[attrib] == null)
         {
            attrib = "Type";
         }


         if (tagNode.Attributes[attrib] != null)
         {
            //there is an extra comparison here because DataSet has it's own type implementation as it's .FullName property
            //while System.Type.GetType() is looking for "System.Data.DataTable"
            if (tagNode.Attributes[attrib].Value == typeof(DataTable).FullName)
            {
               return typeof(DataTable);
            }

            //if the type is still found then use that
            Type type = Type.GetType(tagNode.Attributes[attrib].Value);

            // A type name Type.GetType cannot resolve falls through to the validation error.
            if (type != null)
            {
               return type;
            }
         }

         throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTF", System.Globalization.CultureInfo.CurrentCulture) +
                                            string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidQTFTagType", System.Globalization.CultureInfo.CurrentCulture), tagNode.Name) +
                                            Environment.NewLine + tagNode.OuterXml);
      }

      /// <summary>
      /// Serializes the data table.
      /// </summary>
      /// <param name="_dTable"></param>
      /// <returns></returns>
      private string SerializeDataTable(DataTable _dTable)
      {
         MemoryStream memStream = new MemoryStream();
         // The schema is written with the data so the table can be read back with its column
         // types.
         _dTable.WriteXml(memStream, XmlWriteMode.WriteSchema);
         byte[] arr = memStream.ToArray();
         return Encoding.UTF8.GetString(arr);
      }

      /// <summary>
      /// Details of all constants
      /// </summary>
      public class Constants
      {
         /// <summary>
         /// Data
         /// </summary>
         public const string DataNode = "Data";
         /// <summary>
         /// Type
         /// </summary>
         public const string TypeAttrib = "type";
      }
   }
}
