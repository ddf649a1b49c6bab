namespace Lormevik.Generation.Common.Constants
{
	/// <summary>
	/// A class to store the datasource categories
	/// </summary>
	public class DataSourceCategory
	{
		/// <summary>
		/// The Input data source category
		/// </summary>
		public const string Input = "Input";
	}
}
