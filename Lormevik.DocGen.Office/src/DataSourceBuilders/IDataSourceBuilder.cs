#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
#else
using Lormevik.DocGen.Contracts;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.DataSourceBuilders
#else
namespace Lormevik.DocGen.Office.DataSourceBuilders
#endif
{
    /// <summary>
    /// A panel of the data source builder dialog: it takes the name typed in the dialog, builds
    /// the data source from its own fields and tests it before the dialog closes.
    /// </summary>
    public interface IDataSourceBuilder
    {
        string DataSourceName { get; set; }

        DataSourceBase GetDataSource();

        void Test();
    }
}
