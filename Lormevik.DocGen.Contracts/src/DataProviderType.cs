#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Data provider types. The values are the codes kept in a provider's Type, the same as
    /// Enumerations.DataSourceType: SharePoint 0, web service 1, SQL Server 2, custom (user
    /// defined) 4, Excel 5, K2 6.
    /// </summary>
    public enum DataProviderType
    {
#if SLIDEGEN
        SharePoint = 0,
        WebServices = 1,
        Database = 2,
        UserDefined = 4,
        Excel = 5,
        K2Service = 6
#else
        SPW = 0,
        WEB = 1,
        DB = 2,
        UDF = 4,
        XLS = 5,
        SMO = 6,
        Custom = UDF,
        Excel = XLS,
        WebServices = WEB
#endif
    }

    /// <summary>
    /// The Type codes of the data providers, as the DataSourceMetadata element carries them.
    /// </summary>
    public static class SharePointSourceType
    {
        public const string SharePoint = "0";
        public const string WebServices = "1";
        public const string StoredProc = "2";
        public const string Custom = "4";
        public const string Excel = "5";
        public const string K2 = "6";
    }

#if !SLIDEGEN
    /// <summary>
    /// The kinds of SharePoint data provider; a list or folder of a list has the SharePoint code.
    /// </summary>
    public enum SharePointDataSourceType
    {
        SPS_List_Folder = 0
    }
#endif
}
