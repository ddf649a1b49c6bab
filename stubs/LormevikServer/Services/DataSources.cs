// Stand-in for the product's server: the data source web service (DataSources.asmx): SharePoint list data sources, K2 SmartObjects and SQL stored procedures.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Xml.Linq;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
namespace Lormevik.Server.SlideGen
#else
using Lormevik.DocGen.Contracts;
namespace Lormevik.Server.DocGen
#endif
{
    [WebService(Namespace = Product.Namespace)]
    public class DataSources : WebService
    {
        /// <summary>Runs a SharePoint list data source for the input values; returns the tags' values.</summary>
        [WebMethod]
        public byte[] ExecuteDataSource(byte[] inputValues, byte[] tags, byte[] dataSource, int lcid)
        {
            return Fault.Run(() =>
            {
                var inputs = inputValues == null ? new List<EngineTag>() : Serialiser.DeserializeByteArray<List<EngineTag>>(inputValues);
                var source = DataSourceBase.DeserializeDataSourceBase(dataSource);
                var provider = source.DataProvider as SharePointDataProviderBase;
                if (provider == null)
                    throw new LormevikBusinessException("The data source " + source.Name + " is not a SharePoint list data source.");
                return Serialiser.SerializeToByteArray(Run(provider, DataSourceBase.DeserializeTags(tags) ?? source.Tags, inputs));
            });
        }

        /// <summary>
        /// A tag "NameSPS.Field" takes the field's value on the first item that the query picks;
        /// a table tag a table of its child tags over all of them; an image tag the picture's bytes;
        /// a tag mapped to an input the input's value.
        /// </summary>
        internal static List<EngineTag> Run(SharePointDataProviderBase provider, List<Tag> tags, List<EngineTag> inputs)
        {
            var list = SampleSite.List(new Guid(provider.SiteID), new Guid(provider.WebID), new Guid(provider.ListID));
            var scope = string.IsNullOrEmpty(provider.FolderID) ? list : SampleSite.Folder(list, new Guid(provider.FolderID));
            var values = inputs.Where(i => i.TagName != null).GroupBy(i => i.TagName).ToDictionary(g => g.Key, g => g.First().TagValue);
            var items = Caml.Query(list, scope, provider.ViewFolderItems, provider.Query, values).Where(i => i.Name == "Item").ToList();
            var results = new List<EngineTag>();
            foreach (var tag in tags)
            {
                if (tag.IsTable == true.ToString())
                {
                    var table = new DataTable(tag.FriendlyName);
                    var children = tag.ChildTags ?? new List<Tag>();
                    foreach (var child in children)
                        table.Columns.Add(child.Name, Type.GetType(child.Type) ?? typeof(string));
                    foreach (var item in items)
                        table.Rows.Add(children.Select(c => Value(list, item, c, values) ?? DBNull.Value).ToArray());
                    results.Add(new EngineTag(tag.Name, table, typeof(DataTable)));
                }
                else
                {
                    object value = items.Count == 0 && string.IsNullOrEmpty(tag.Mapped) ? null : Value(list, items.FirstOrDefault(), tag, values);
                    results.Add(new EngineTag(tag.Name, value, value is byte[] ? typeof(byte[]) : Type.GetType(tag.Type ?? string.Empty) ?? typeof(string)));
                }
            }
            return results;
        }

        private static object Value(XElement list, XElement item, Tag tag, IDictionary<string, object> inputs)
        {
            object input;
            if (!string.IsNullOrEmpty(tag.Mapped))
                return inputs.TryGetValue(tag.Mapped, out input) ? input : tag.UserValue;
            if (item == null)
                return null;
            string field = tag.Name.Substring(tag.Name.IndexOf("SPS.", StringComparison.Ordinal) + 4);
            if (tag.IsImageTag == true.ToString())
                return File.ReadAllBytes(SampleSite.FilePath(SampleSite.FolderUrl(list, item) + "/" + SampleSite.Attr(item, "FileLeafRef")));
            return SampleSite.Value(list, item, field);
        }

        /// <summary>
        /// The SmartObject named by the last segment of the address; its properties take their
        /// values (as invariant text, with their .NET type) from the first row whose properties
        /// equal the given inputs.
        /// </summary>
        [WebMethod]
        public SmartProperty[] ExecuteSmartObject(string smartObject, byte[] inputValues, byte[] credentials)
        {
            return Fault.Run(() =>
            {
                var login = credentials == null ? null : Serialiser.DeserializeByteArray<LormevikCredentials>(credentials);
                if (login != null && !string.IsNullOrEmpty(login.UserName) && SampleSite.SignIn(login.UserName, login.Password) == null)
                    throw new LormevikBusinessException("401 Unauthorized: the SmartObject server refused the user " + login.UserName + ".");
                Uri address;
                string name = Uri.TryCreate(smartObject, UriKind.Absolute, out address) ? Uri.UnescapeDataString(address.Segments.Last()) : smartObject;
                var definition = SampleSite.Farm.Elements("SmartObject").FirstOrDefault(s => SampleSite.Attr(s, "Name") == name);
                if (definition == null)
                    throw new LormevikBusinessException("The SmartObject " + name + " does not exist.");
                var inputs = inputValues == null ? new object[0][] : Serialiser.DeserializeByteArray<object[][]>(inputValues);
                var row = definition.Elements("Row").FirstOrDefault(r => inputs.Where(i => i != null && i[1] != null).All(i =>
                    string.Equals(SampleSite.Attr(r, Convert.ToString(i[0], CultureInfo.InvariantCulture)), Convert.ToString(i[1], CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase)));
                return definition.Elements("Property").Select(p => new SmartProperty(SampleSite.Attr(p, "Name"), Tools.GetXMLDataType(SampleSite.Attr(p, "DataType")))
                {
                    Value = row == null || row.Attribute(SampleSite.Attr(p, "Name")) == null ? null : SampleSite.Attr(row, SampleSite.Attr(p, "Name"))
                }).ToArray();
            });
        }

        [WebMethod]
        public string[] RetrieveSQLServerDataSourceStoredProcedures(string connectionString)
        {
            return Fault.Run(() =>
            {
                using (var connection = Sql.Open(connectionString))
                    return Sql.Procedures(connection);
            });
        }

        /// <summary>The procedure's parameters as input tags named "@parameter".</summary>
        [WebMethod]
        public byte[] RetrieveSQLServerDataSourceInputTags(string connectionString, string storedProcedure, int lcid)
        {
            return Fault.Run(() =>
            {
                using (var connection = Sql.Open(connectionString))
                    return Serialiser.SerializeToByteArray(Sql.Parameters(connection, storedProcedure).Select(p => new Tag
                    {
                        Name = "@" + p.Name,
                        FriendlyName = "@" + p.Name,
                        Type = p.Type.FullName,
                        IsInputTag = true.ToString(),
                        IsTable = false.ToString(),
                        IsImageTag = false.ToString(),
                    }).ToList());
            });
        }

        /// <summary>
        /// Runs the procedure: as a table tag, one tag holding the result table; else one tag per
        /// column holding the first row's value.
        /// </summary>
        [WebMethod]
        public byte[] RetrieveSQLServerDataSourceTags(string connectionString, string storedProcedure, byte[] inputValues, bool tableTag)
        {
            return Fault.Run(() =>
            {
                var inputs = inputValues == null ? new List<EngineTag>() : Serialiser.DeserializeByteArray<List<EngineTag>>(inputValues) ?? new List<EngineTag>();
                DataTable table;
                using (var connection = Sql.Open(connectionString))
                    table = Sql.Execute(connection, storedProcedure, inputs.ToDictionary(i => i.TagName, i => i.TagValue));
                var tags = tableTag
                    ? new List<EngineTag> { new EngineTag(storedProcedure, table, typeof(DataTable)) }
                    : table.Columns.Cast<DataColumn>().Select(c => new EngineTag(c.ColumnName, table.Rows.Count == 0 || table.Rows[0].IsNull(c) ? null : table.Rows[0][c], c.DataType)).ToList();
                return Serialiser.SerializeToByteArray(tags);
            });
        }
    }
}
