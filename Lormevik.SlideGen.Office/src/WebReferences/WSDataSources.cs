using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lormevik.SlideGen.Contracts;

namespace Lormevik.SlideGen.Office.WSDataSources
{
    /// <summary>
    /// Client proxy for the data source web service (DataSources.asmx). Tags, input values and
    /// data source definitions travel as serialised byte arrays; SmartObject results come back as
    /// the contracts' SmartProperty.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "DataSourcesSoap", Namespace = "http://lormevik.com/SlideGeneration/")]
    public partial class DataSources : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/ExecuteDataSource", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] ExecuteDataSource(byte[] inputValues, byte[] tags, byte[] dataSource, int lcid)
        {
            object[] results = this.Invoke("ExecuteDataSource", new object[] { inputValues, tags, dataSource, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/ExecuteSmartObject", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SmartProperty[] ExecuteSmartObject(string smartObject, byte[] inputValues, byte[] credentials)
        {
            object[] results = this.Invoke("ExecuteSmartObject", new object[] { smartObject, inputValues, credentials });
            return (SmartProperty[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/RetrieveSQLServerDataSourceStoredProcedures", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] RetrieveSQLServerDataSourceStoredProcedures(string connectionString)
        {
            object[] results = this.Invoke("RetrieveSQLServerDataSourceStoredProcedures", new object[] { connectionString });
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/RetrieveSQLServerDataSourceInputTags", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] RetrieveSQLServerDataSourceInputTags(string connectionString, string storedProcedure, int lcid)
        {
            object[] results = this.Invoke("RetrieveSQLServerDataSourceInputTags", new object[] { connectionString, storedProcedure, lcid });
            return (byte[])results[0];
        }

        [SoapDocumentMethod("http://lormevik.com/SlideGeneration/RetrieveSQLServerDataSourceTags", RequestNamespace = "http://lormevik.com/SlideGeneration/", ResponseNamespace = "http://lormevik.com/SlideGeneration/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] RetrieveSQLServerDataSourceTags(string connectionString, string storedProcedure, byte[] inputValues, bool tableTag)
        {
            object[] results = this.Invoke("RetrieveSQLServerDataSourceTags", new object[] { connectionString, storedProcedure, inputValues, tableTag });
            return (byte[])results[0];
        }
    }
}
