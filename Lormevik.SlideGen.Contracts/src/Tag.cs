using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using Lormevik.Generation.Common;
using System.Text.RegularExpressions;
using System.Data;
using Lormevik.SystemFramework.Exceptions;
using System.Xml.Linq;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Serializable]
    public class Tag
    {
        #region Constructor

        public Tag()
        {
            ChildTags = new List<Tag> { };
        }

        #endregion Constructor

        #region Properties

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string FriendlyName { get; set; }

        [XmlAttribute]
        public string Type { get; set; }

        [XmlAttribute]
        public string IsInputTag { get; set; }

        [XmlAttribute]
        public string IsTable { get; set; }

        [XmlAttribute]
        public string IsImageTag { get; set; }

        [XmlAttribute]
        public string ImageWidth { get; set; }

        [XmlAttribute]
        public string ImageHeight { get; set; }

        [XmlAttribute]
        public string Mapped { get; set; }

        [XmlElement("ChildTag")]
        public List<Tag> ChildTags { get; set; }

        [XmlAttribute]
        public string UserValue { get; set; }

        public TagCalculation Calculation { get; set; }

        public ExcelTableProperties ExcelTable { get; set; }

        [XmlIgnore]
        public Tag Parent { get; set; }

        [XmlIgnore]
        public DataSourceBase DataSourceBase { get; set; }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            return this.FriendlyName;
        }

        /// <summary>
        /// Filters the child tags, optionally leaving out tables and images
        /// </summary>
        public static List<Tag> GetChildTagFiltered(List<Tag> childTags, bool ignoreTables, bool ignoreImages)
        {
            var output = new List<Tag> { };

            // The result starts as the caller's own list, so when neither filter applies the same
            // list instance is returned. Filtering needs IsTable and IsImageTag to be non-null.
            output = childTags;
            if (ignoreTables)
            {
                output = output.Where(t => t.IsTable.Equals("false", StringComparison.InvariantCultureIgnoreCase)).ToList();
            }
            if (ignoreImages)
            {
                output = output.Where(t => t.IsImageTag.Equals("false", StringComparison.InvariantCultureIgnoreCase)).ToList();
            }

            return output;
        }

        public static List<object[]> RetrieveTagFromTemplateName(string templateName, TemplateDataSourcesDefinition templateDataSourcesDefinition)
        {
            var returnObjects = new List<object[]> { };

            // Only the first bracket pair is read here, and the rest of the name is handled by
            // recursion, so "x[a]y[b]" gives a and then b. A '[' with no ']' after it makes
            // Substring throw.
            var indexStart = templateName.IndexOf('[');
            var indexEnd = templateName.IndexOf(']');

            if (indexStart != -1)
            {
                var bFound = false;
                // Names already defined by some data source are skipped. Each new one is added as
                // a string with no value, and duplicates are not removed here.
                var tagName = templateName.Substring(indexStart + 1, indexEnd - indexStart - 1);
                foreach (DataSourceBase dsb in templateDataSourcesDefinition.DataSources)
                {
                    foreach (var t in dsb.Tags)
                    {
                        if (t.Name == tagName)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (bFound)
                    {
                        break;
                    }
                }

                if (!bFound)
                {
                    returnObjects.Add(new object[] { tagName, null, typeof(String).FullName });
                }

                returnObjects.AddRange(RetrieveTagFromTemplateName(templateName.Substring(indexEnd + 1), templateDataSourcesDefinition));
            }

            return returnObjects;
        }

        public static List<object[]> ConvertToObjectArray(List<Tag> tags)
        {
            var t = new List<object[]> {};
            DataTable dataTable;
            foreach (var tag in tags)
            {
                if (tag.UserValue != null)
                {
                    t.Add(new object[] { tag.Name, tag.UserValue, tag.Type });
                }
                else if (tag.Type == typeof(DataTable).FullName) // If this is a dynamic table we need to create a blank one and store the schema info in the name
                {
                    dataTable = new DataTable(tag.Name);
                    foreach (var cTag in tag.ChildTags)
                    {
                        dataTable.Columns.Add(cTag.Name, System.Type.GetType(cTag.Type));
                    }

                    t.Add(new object[] { tag.Name, Serialiser.SerializeDataTable(dataTable), tag.Type });
                }
                else
                {
                    t.Add(new object[] { tag.Name, null, tag.Type });
                }
            }

            return t;
        }

        /// <summary>
        /// Matches on the full type name, such as "System.Int32". Byte, SByte and short aliases
        /// written any other way count as non-numeric.
        /// </summary>
        public static bool IsTagNumeric(Tag tag)
        {
            if (tag.Type == typeof(decimal).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(Int16).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(Int32).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(Int64).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(UInt16).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(UInt32).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(UInt64).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(float).ToString())
            {
                return true;
            }
            if (tag.Type == typeof(double).ToString())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keeps the first entry for each name (element 0) in input order and drops later ones with
        /// the same name.
        /// </summary>
        public static List<object[]> GetUniqueTagList(List<object[]> inputTags)
        {
            ArrayList tagIds = new ArrayList { };
            List<Object[]> uniqueAttributes = new List<Object[]>();

            foreach(Object[] attribute in inputTags)
            {
                if(!tagIds.Contains(attribute[0]))
                {
                    uniqueAttributes.Add(attribute);
                    tagIds.Add(attribute[0]);
                }
            }

            return uniqueAttributes;
        }

        #endregion Methods

        #region Serialisation Methods
        //Serialise Tags & TagCalculation
        [Obsolete("Use the generic serialiser methods inside Lormevik.Gen.Shared.Serialiser")]
        public String SerializeObject()
        {
            XmlSerializer xmlSerializer = new XmlSerializer(this.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");


            using (StringWriter textWriter = new StringWriter())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                // Writing through StringWriter with no declaration and an empty namespace gives a
                // bare <Tag> element.
                settings.OmitXmlDeclaration = true;
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    xmlSerializer.Serialize(xmlWriter, this, ns);
                    return textWriter.ToString();
                }
            }
        }

        [Obsolete("Use the generic serialiser methods inside Lormevik.Gen.Shared.Serialiser")]
        public Object DeserializeObject(String xml)
        {
            byte[] byteArray = Encoding.UTF8.GetBytes(xml);
            using (MemoryStream memStream = new MemoryStream(byteArray, false))
            {
                // DTDs are prohibited and there is no resolver, so the input cannot pull in
                // external entities while it is read.
                XmlSerializer serializer = new XmlSerializer(typeof(Tag));
                var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader xmlReader = XmlReader.Create(memStream, readerSettings))
                {
                    return serializer.Deserialize(xmlReader);
                }
            }
        }

        /// <summary>
        /// Calculation, ExcelTable and child tags are copied deeply, but Parent and DataSourceBase
        /// are shared with the original. The copied children keep their old Parent, not the new
        /// tag.
        /// </summary>
        public Tag Copy()
        {
            var t = new Tag();
            if (this.Calculation != null)
            {
                t.Calculation = this.Calculation.Copy();
            }
            var childTags = new List<Tag>();
            Tag copiedTag;
            foreach (var tag in this.ChildTags)
            {
                copiedTag = tag.Copy();
                childTags.Add(copiedTag);
            }

            t.ChildTags = childTags;
            t.Parent = this.Parent;
            t.DataSourceBase = this.DataSourceBase;
            if (this.ExcelTable != null)
            {
                t.ExcelTable = this.ExcelTable.Copy();
            }
            t.FriendlyName = this.FriendlyName;
            t.ImageHeight = this.ImageHeight;
            t.ImageWidth = this.ImageWidth;
            t.IsImageTag = this.IsImageTag;
            t.IsInputTag = this.IsInputTag;
            t.IsTable = this.IsTable;
            t.Mapped = this.Mapped;
            t.Name = this.Name;
            t.Type = this.Type;
            t.UserValue = this.UserValue;

            return t;
        }

        /// <summary>
        /// A null property on this side is not compared, so a tag with fewer values set can equal a
        /// fuller one but not the reverse. The check is not symmetric.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Tag))
            {
                return false;
            }

            var test = (Tag)obj;

            if (this.Name != null)
            {
                if (!this.Name.Equals(test.Name))
                {
                    return false;
                }
            }

            if (this.FriendlyName != null)
            {
                if (!this.FriendlyName.Equals(test.FriendlyName))
                {
                    return false;
                }
            }

            if (this.Type != null)
            {
                if (!this.Type.Equals(test.Type))
                {
                    return false;
                }
            }

            if (this.IsInputTag != null)
            {
                if (!this.IsInputTag.Equals(test.IsInputTag))
                {
                    return false;
                }
            }

            if (this.IsTable != null)
            {
                if (!this.IsTable.Equals(test.IsTable))
                {
                    return false;
                }
            }

            if (this.IsImageTag != null)
            {
                if (!this.IsImageTag.Equals(test.IsImageTag))
                {
                    return false;
                }
            }

            if (this.ImageWidth != null)
            {
                if (!this.ImageWidth.Equals(test.ImageWidth))
                {
                    return false;
                }
            }

            if (this.ImageHeight != null)
            {
                if (!this.ImageHeight.Equals(test.ImageHeight))
                {
                    return false;
                }
            }

            if (this.Mapped != null)
            {
                if (!this.Mapped.Equals(test.Mapped))
                {
                    return false;
                }
            }

            if (this.ChildTags != null)
            {
                if (!this.ChildTags.Equals(test.ChildTags))
                {
                    // The child tags are compared as a set by Contains, so order is ignored and
                    // duplicates can hide differences. test.ChildTags must not be null here.
                    if (this.ChildTags.Count != test.ChildTags.Count)
                    {
                        return false;
                    }

                    foreach (var tag in this.ChildTags)
                    {
                        if (!test.ChildTags.Contains(tag))
                        {
                            return false;
                        }
                    }
                }
            }

            if (this.UserValue != null)
            {
                if (!this.UserValue.Equals(test.UserValue))
                {
                    return false;
                }
            }

            if (this.Calculation != null)
            {
                if (!this.Calculation.Equals(test.Calculation))
                {
                    return false;
                }
            }

            if (this.ExcelTable != null)
            {
                if (!this.ExcelTable.Equals(test.ExcelTable))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The hash is per instance while Equals compares values, so equal tags can hash
        /// differently in sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals

        #region ExcelTableProperties

        [Serializable]
        public class ExcelTableProperties
        {
            [XmlAttribute]
            public string Range { get; set; }

            [XmlAttribute]
            public string Worksheet { get; set; }

            [XmlAttribute]
            public bool IncludeHeaders { get; set; }

            public ExcelTableProperties Copy()
            {
                return new ExcelTableProperties { Range = this.Range, Worksheet = this.Worksheet, IncludeHeaders = this.IncludeHeaders };
            }

            public override bool Equals(object obj)
            {
                if (!(obj is ExcelTableProperties))
                {
                    return false;
                }

                var test = (ExcelTableProperties)obj;

                if (this.Range != null)
                {
                    if (!this.Range.Equals(test.Range))
                    {
                        return false;
                    }
                }

                if (this.Worksheet != null)
                {
                    if (!this.Worksheet.Equals(test.Worksheet))
                    {
                        return false;
                    }
                }

                if (!this.IncludeHeaders.Equals(test.IncludeHeaders))
                {
                    return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        #endregion ExcelTableProperties

        #region TagCalculation

        [Serializable]
        public class TagCalculation
        {
            #region Aggregate Calculation

            [Serializable]
            public enum TagCalculationType
            {
                [XmlEnum(Name = "Aggregate")]
                Aggregate,
                [XmlEnum(Name = "CustomNumeric")]
                CustomNumeric,
                [XmlEnum(Name = "CustomString")]
                CustomString,
                // Other names the add-ins give the aggregate calculation; XML keeps "Aggregate"
                Total = Aggregate,
                Sum = Aggregate
            }

            [XmlAttribute]
            public TagCalculationType Type { get; set; }

            [XmlAttribute]
            public string CustomCalculation { get; set; }

            [XmlAttribute]
            public string CustomCalculationMatch { get; set; }

            [XmlAttribute]
            public string CustomCalculationReplaceWith { get; set; }

            [XmlAttribute]
            public bool CustomCalculationReplace { get; set; }

            [XmlAttribute]
            public string AggregateTable { get; set; }

            [XmlAttribute]
            public string AggregateField { get; set; }

            [XmlAttribute]
            public string AggregateFunction { get; set; }

            public object ComputeAggregateCalcution(DataTable table, string tagName)
            {
                object result = null;

                try
                {
                    // This works on a copy, because the column renames below would otherwise
                    // change the caller's table.
                    var dataTable = table.Copy();
                    var aggregateFunction = this.AggregateFunction;
                    var aggregateField = this.AggregateField;
                    // A localised "average" label from the resource file is turned into "Avg", the
                    // name the compute call expects. Other functions are passed through as stored.
                    if (aggregateFunction == ResourceManager.GetGlobalResourceObject("Calculation_TotalAverage", CultureInfo.CurrentCulture))
                    {
                        aggregateFunction = "Avg";
                    }

                    // Qualified names such as "Table.Field" are cut to the part after the first
                    // dot, and column names are cut the same way, so the two still match. With
                    // "A.B.C" only "B" is kept.
                    if (aggregateField.Contains('.'))
                    {
                        aggregateField = aggregateField.Split('.')[1];
                    }

                    foreach (DataColumn column in dataTable.Columns)
                    {
                        if (column.ColumnName.Contains('.'))
                        {
                            column.ColumnName = column.ColumnName.Split('.')[1];
                        }
                    }

                    // The count is the row count, so it also counts rows whose field is null.
                    if (aggregateFunction == ResourceManager.GetGlobalResourceObject("Calculation_TotalCount", CultureInfo.CurrentCulture))
                    {
                        result = dataTable.Rows.Count;
                    }
                    else
                    {
                        result = dataTable.FriendlyCompute(aggregateFunction, aggregateField);
                        // An aggregate over no rows or only nulls gives DBNull. This is reported
                        // as 0 so later formulas get a number.
                        if (result == DBNull.Value)
                        {
                            result = 0;
                        }                        
                    }
                }
                catch (Exception ex)
                {
                    // Every failure is rethrown as a plain Exception holding the tag name and the
                    // inner message, and the original stack is lost.
                    throw new Exception(string.Format(ResourceManager.GetGlobalResourceObject("BusinessException_AggregateCalculationFail", CultureInfo.CurrentCulture), tagName, ex.Message));
                }

                return result;
            }

            public TagCalculation Copy()
            {
                return new TagCalculation
                {
                    AggregateField = this.AggregateField,
                    AggregateFunction = this.AggregateFunction,
                    AggregateTable = this.AggregateTable,                    
                    CustomCalculation = this.CustomCalculation,
                    CustomCalculationMatch = this.CustomCalculationMatch,
                    CustomCalculationReplace = this.CustomCalculationReplace,
                    CustomCalculationReplaceWith = this.CustomCalculationReplaceWith,
                    Type = this.Type
                };
            }

            /// <summary>
            /// Fills calculated values for top-level tags. The table tags found have their nested
            /// calculations applied in place, and aggregate and custom results come back as new
            /// EngineTags. populatedTags is changed as a side effect.
            /// </summary>
            public static List<EngineTag> PopulateCalculatedTags(List<EngineTag> inputTags, List<EngineTag> populatedTags, List<Tag> tags, CultureInfo cultureInfo)
            {
                var returnTags = new List<EngineTag> { };
                EngineTag tempEngTag;
                DataTable tagValue;

                foreach (Tag tag in tags)
                {
                    // Convert.ToBoolean throws on null or text other than "true"/"false", ignoring
                    // case, so every tag in the list must carry a valid IsTable value.
                    if (Convert.ToBoolean(tag.IsTable))
                    {
                        // This is a table or loop

                        tempEngTag = inputTags.FirstOrDefault(t => t.TagName == tag.Name);
                        if (tempEngTag == null)
                        {
                            // This is an existing (nested) table that has not been passed in
                            tempEngTag = populatedTags.FirstOrDefault(t => t.TagName == tag.Name);
                        }

                        if (tempEngTag != null)
                        {
                            // Update all tables that have not had there values set. 
                            // i.e. those that have not been passed from teh client with a value.
                            tagValue = EngineTag.GetEngineTagDataTable(tempEngTag);
                            // The values of the child tags need to be populated before trying to compute
                            tempEngTag.TagValue = PopulateChildCalculatedTags(tagValue, tag.ChildTags, cultureInfo);
                        }
                    }
                }

                var aggregateTags = tags.Where(t => t.Calculation != null && t.Calculation.Type == TagCalculation.TagCalculationType.Aggregate).ToList();
                var customTags = tags.Where(t => t.Calculation != null && (t.Calculation.Type == TagCalculation.TagCalculationType.CustomNumeric || t.Calculation.Type == TagCalculation.TagCalculationType.CustomString)).ToList();
                //Compute the aggregate calcations
                foreach (var tag in aggregateTags)
                {
                    //Compute the table value of the aggregate
                    var newItem = new EngineTag();
                    newItem.TagName = tag.Name;
                    newItem.TagDataType = System.Type.GetType(tag.Type);
                    newItem.Calculation = tag.Calculation;
                    newItem.TagValue = ComputeAggregateCalcution(inputTags, populatedTags, tag);
                    returnTags.Add(newItem);
                }

                //Overwrite the values in the populated tags, removing the existing
                //Reason for this is a calculation tag with a standard tag value would have been previously populated
                foreach (var newItem in returnTags)
                {
                    var removeItem = populatedTags.FirstOrDefault(t => t.TagName == newItem.TagName);
                    if (removeItem != null)
                    {
                        populatedTags.Remove(removeItem);
                    }
                    populatedTags.Add(newItem);
                }

                foreach (var tag in customTags)
                {
                    var newItem = new EngineTag();
                    newItem.TagName = tag.Name;
                    newItem.TagDataType = System.Type.GetType(tag.Type);
                    newItem.Calculation = tag.Calculation;
                    newItem.TagValue = ComputeCustomCalcuation(inputTags, populatedTags, newItem.Calculation, tag.Name, cultureInfo);
                    returnTags.Add(newItem);
                }

                return returnTags;
            }

            private static DataTable PopulateChildCalculatedTags(DataTable table, List<Tag> tags, CultureInfo cultureInfo)
            {
                try
                {
                    if (table == null)
                    {
                        return null;
                    }

                    DataTable tempTable;
                    foreach (Tag tag in tags)
                    {
                        if (Convert.ToBoolean(tag.IsTable))
                        {
                            // Each cell of a nested-table column holds a serialised DataTable. It
                            // is deserialised, filled recursively and written back, so every level
                            // deeper than this one is computed before this table's own formulas.
                            foreach (DataRow row in table.Rows)
                            {
                                // Deserialize Table and compute that...
                                tempTable = Serialiser.DeserializeDataTable(row[tag.Name].ToString());
                                tempTable = PopulateChildCalculatedTags(tempTable, tag.ChildTags, cultureInfo);
                                row[tag.Name] = Serialiser.SerializeDataTable(tempTable);
                            }
                        }
                    }

                    DataColumn column;
                    DataTable childTable;
                    // Calculated columns are done in list order, and each row's formula reads the
                    // row as it stands. A formula can therefore use a calculated column only if
                    // that tag comes earlier in the list.
                    foreach (Tag tag in tags)
                    {
                        if (tag.Calculation != null)
                        {
                            column = new DataColumn(tag.Name, System.Type.GetType(tag.Type));
                            // The new column is added only when the table lacks one of that name.
                            // Otherwise the existing column is reused and its type stays as it
                            // was.
                            if (table.Columns[tag.Name] == null)
                            {
                                table.Columns.Add(column);
                            }                            

                            foreach (DataRow row in table.Rows)
                            {
                                if (tag.Calculation.Type == TagCalculation.TagCalculationType.CustomNumeric || tag.Calculation.Type == TagCalculation.TagCalculationType.CustomString)
                                {
                                    // Populate the row value
                                    row[tag.Name] = ComputeCustomCalcuation(table, row, tag.Calculation, tag.Name, cultureInfo);
                                }
                                else if(tag.Calculation.Type == TagCalculation.TagCalculationType.Aggregate)
                                {
                                    if (table.Columns[tag.Calculation.AggregateTable] == null)
                                    {
                                        throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("BusinessException_CalcTagFail", cultureInfo), tag.FriendlyName));
                                    }

                                    // The aggregate is taken per row over that row's own nested
                                    // table, named by AggregateTable, not over the whole outer
                                    // table.
                                    childTable = Serialiser.DeserializeDataTable(row[tag.Calculation.AggregateTable].ToString());
                                    row[tag.Name] = tag.Calculation.ComputeAggregateCalcution(childTable, tag.Name);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including the business exception raised above, is rewrapped
                    // with the table name, so the inner message appears only as appended text.
                    throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("BusinessException_TableMergeFail", cultureInfo) + " " + ex.Message, table.TableName));
                }

                return table;
            }

            /// <summary>
            /// The table is looked up in the input tags first and then in the populated tags. Null
            /// means no such table was found, and the tag then has no value.
            /// </summary>
            private static object ComputeAggregateCalcution(List<EngineTag> allInputTags, List<EngineTag> allPopulatedTags, Tag tag)
            {
                EngineTag aggregateTagTable;

                aggregateTagTable = allInputTags.FirstOrDefault(t => t.TagName == tag.Calculation.AggregateTable);
                if (aggregateTagTable == null)
                {
                    aggregateTagTable = allPopulatedTags.FirstOrDefault(t => t.TagName == tag.Calculation.AggregateTable);
                }

                if (aggregateTagTable != null)
                {
                    var dataTable = EngineTag.GetEngineTagDataTable(aggregateTagTable);
                    return tag.Calculation.ComputeAggregateCalcution(dataTable, tag.Name);
                }

                return null;
            }

            /// <summary>
            /// Evaluates a top-level custom formula. Each "[name]" is filled from the input tags
            /// first and then from the populated ones, with input tags taking precedence.
            /// </summary>
            private static object ComputeCustomCalcuation(List<EngineTag> allInputTags, List<EngineTag> allPopulatedTags, TagCalculation tagCalculation, string calculationName, CultureInfo cultureInfo)
            {
                object result;
                EngineTag tempTag;
                var dataTable = new DataTable();
				var calculation = tagCalculation.CustomCalculation;

                try
                {
                    // Placeholders are resolved from the right: the last '[' and last ']' mark the
                    // name, so "[a]+[b]" replaces b first, then a. If a ']' precedes the last '[',
                    // the length goes negative and Substring throws, ending in the wrapped
                    // exception below.
                    while (calculation.Contains('[') || calculation.Contains(']'))
                    {
                        var tagNameStart = calculation.LastIndexOf('[');
                        var tagNameEnd = calculation.LastIndexOf(']') + 1;
                        var tagName = calculation.Substring(tagNameStart, tagNameEnd - tagNameStart);

                        tempTag = allInputTags.FirstOrDefault(t => t.TagName == tagName.Replace("[", string.Empty).Replace("]", string.Empty));
                        if (tempTag == null)
                        {
                            tempTag = allPopulatedTags.FirstOrDefault(t => t.TagName == tagName.Replace("[", string.Empty).Replace("]", string.Empty));
                        }

                        if (tempTag == null || tempTag.TagValue == null)
                        {
                            // An unknown tag or one with no value is deleted from the formula
                            // rather than replaced, so "[x]+5" with x unset becomes "+5" before
                            // evaluation. Deleting it is also what lets the loop end.
                            calculation = calculation.Remove(tagNameStart, tagNameEnd - tagNameStart);
                        }
                        else
                        {
                            // Replace swaps every occurrence of the same "[name]" text, not only
                            // the one found, so a repeated tag is filled in one pass.
                            calculation = calculation.Replace(tagName, tempTag.TagValue.ToString());
                        }
                    }

                    if (tagCalculation.Type == TagCalculation.TagCalculationType.CustomNumeric)
                    {
                        // Numeric formulas are evaluated with invariant formatting, so the
                        // substituted values must use '.' as the decimal point. The invariant
                        // evaluator is always used here, whatever culture is passed in.
                        result = dataTable.InvariantCompute(calculation);
                        if (result is Decimal)
                        {
                            // A decimal result is normalised by the Normalize extension before it
                            // is returned.
                            result = ((Decimal)result).Normalize();
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tagCalculation.CustomCalculationMatch))
                        {
                            result = calculation;
                        }
                        else
                        {
                            if (tagCalculation.CustomCalculationReplace)
                            {
                                result = Regex.Replace(calculation, tagCalculation.CustomCalculationMatch, tagCalculation.CustomCalculationReplaceWith);
                            }
                            else
                            {
                                // Without replacing, only the first match is kept, and text with
                                // no match gives an empty string, not null.
                                result = Regex.Match(calculation, tagCalculation.CustomCalculationMatch).Value;
                            }
						}
					}
				}
				catch (Exception ex)
				{
                    throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("BusinessException_CustomCalculationFail", cultureInfo), calculationName, calculation, ex.Message));
				}

				return result;
            }

            /// <summary>
            /// Used for calculating custom calculations in child tables.
            /// </summary>
            private static object ComputeCustomCalcuation(DataTable table, DataRow row, TagCalculation tagCalculation, string calculationName, CultureInfo cultureInfo)
            {
                var calculation = tagCalculation.CustomCalculation;

                try
                {
                    while (calculation.Contains('[') || calculation.Contains(']'))
                    {
                        var tagNameStart = calculation.LastIndexOf('[');
                        var tagNameEnd = calculation.LastIndexOf(']') + 1;
                        var tagName = calculation.Substring(tagNameStart, tagNameEnd - tagNameStart);
                        var name = tagName.Replace("[", string.Empty).Replace("]", string.Empty);
                        string value;
                        if (row.Table.Columns.Contains(name))
                        {
                            value = row[name].ToString();
                            // An empty cell counts as 0 in numeric formulas so that "[a]+[b]"
                            // still evaluates when one cell is blank. String formulas keep the
                            // empty text.
                            if (string.IsNullOrEmpty(value) && tagCalculation.Type == TagCalculation.TagCalculationType.CustomNumeric)
                            {
                                value = "0";
                            }
                        }
                        else
                        {
                            // A name that is not a column of the row is written back with its
                            // brackets as the entities &#91; and &#93;. The loop only ends once no
                            // literal '[' or ']' remains, so these entities keep it from meeting
                            // the same name again.
                            value = tagName.Replace("[", "&#91;").Replace("]", "&#93;");
                        }

                        calculation = calculation.Replace(tagName, value);
                    }

                    // The escaped brackets of unmatched names are restored only after every
                    // placeholder is resolved, so "[missing]" reaches the evaluator or regex as
                    // written.
                    calculation = calculation.Replace("&#91;", "[").Replace("&#93;", "]");
                    object result;
                    if (tagCalculation.Type == TagCalculation.TagCalculationType.CustomNumeric)
                    {
                        result = table.InvariantCompute(calculation);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(tagCalculation.CustomCalculationMatch))
                        {
                            result = calculation;
                        }
                        else
                        {
                            if (tagCalculation.CustomCalculationReplace)
                            {
                                result = Regex.Replace(calculation, tagCalculation.CustomCalculationMatch, tagCalculation.CustomCalculationReplaceWith);
                            }
                            else
                            {
                                result = Regex.Match(calculation, tagCalculation.CustomCalculationMatch).Value;
                            }
                        }
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    throw new LormevikBusinessException(string.Format(ResourceManager.GetGlobalResourceObject("BusinessException_CustomCalculationFail", cultureInfo), calculationName, calculation, ex.Message));
                }
            }

            public override bool Equals(object obj)
            {
                if (!(obj is TagCalculation))
                {
                    return false;
                }

                var test = (TagCalculation)obj;

                if (!this.Type.Equals(test.Type))
                {
                    return false;
                }

                if (this.CustomCalculation != null)
                {
                    if (!this.CustomCalculation.Equals(test.CustomCalculation))
                    {
                        return false;
                    }
                }

                if (this.CustomCalculationMatch != null)
                {
                    if (!this.CustomCalculationMatch.Equals(test.CustomCalculationMatch))
                    {
                        return false;
                    }
                }

                if (this.CustomCalculationReplaceWith != null)
                {
                    if (!this.CustomCalculationReplaceWith.Equals(test.CustomCalculationReplaceWith))
                    {
                        return false;
                    }
                }

                if (!this.CustomCalculationReplace.Equals(test.CustomCalculationReplace))
                {
                    return false;
                }

                if (this.AggregateTable != null)
                {
                    if (!this.AggregateTable.Equals(test.AggregateTable))
                    {
                        return false;
                    }
                }

                if (this.AggregateField != null)
                {
                    if (!this.AggregateField.Equals(test.AggregateField))
                    {
                        return false;
                    }
                }

                if (this.AggregateFunction != null)
                {
                    if (!this.AggregateFunction.Equals(test.AggregateFunction))
                    {
                        return false;
                    }
                }

                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        #endregion Aggregate Calculation

        #endregion TagCalculation
    }
}
