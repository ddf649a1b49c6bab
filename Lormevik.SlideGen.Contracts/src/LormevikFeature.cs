/*
 * Builds two fixed lists of feature descriptors for a given startup type, one for content section
 * kinds and one for data source kinds. Each factory creates one LormevikFeature per name from
 * LormevikFeatureName and sets Available from its own per-startup-type table. It then asks every
 * feature to scan the supplied content sections and data sources and set InUse. A feature is
 * matched to the sections or sources it looks for only by its Name string, so the constants at the
 * end must stay identical to the literals in CheckLormevikFeatureInUse.
 */
#region

using System.Collections.Generic;
using System.Linq;
using static Lormevik.Generation.Common.Enumerations;

#endregion

namespace Lormevik.SlideGen.Contracts
{
	/// <summary>
	/// Name selects which check runs, and Available and InUse are set independently, so a feature
	/// can be in use while not available for the startup type.
	/// </summary>
	public class LormevikFeature
	{
		#region Attribute

		public string Name;
		/// <summary>
		/// Only ever set to true by CheckLormevikFeatureInUse and never cleared, so checking the
		/// same instance again keeps an earlier true.
		/// </summary>
		public bool InUse;
		/// <summary>
		/// Stays false unless a factory's startup-type table sets it, so a startup type that no
		/// table names leaves every feature unavailable.
		/// </summary>
		public bool Available;

		#endregion

		#region Constructor

		public LormevikFeature(string name)
		{
			Name = name;
		}

		#endregion

		#region Import

		/// <summary>
		/// Marks this Lormevik Feature as in use when the given content sections or data sources use it.
		/// </summary>
		public void CheckLormevikFeatureInUse(List<ContentSection> contentSections, List<DataSourceBase> dataSources)
		{
			// This filter runs for every feature name, so contentSections must be non-null even
			// for the data source checks. The stitching loops below cast each of these sections to
			// MultipleDocumentsContentSection, so every section typed "CCSMULTIPLE" must be one.
			List<ContentSection> multipleSections = contentSections.Where(cs => cs.Type == "CCSMULTIPLE").ToList();
			// Names are compared exactly and case-sensitively; a name that matches no branch
			// leaves InUse untouched.
			if (Name == "API Stitching")
			{
				foreach (MultipleDocumentsContentSection sections in multipleSections)
				{
					// One matching section is enough, so the loop stops at the first.
					if (sections.StitchType == StitchTypeSlideGen.API)
					{
						InUse = true;
						break;
					}
				}
			}
			else if (Name == "Lookup Stitching")
			{
				foreach (MultipleDocumentsContentSection sections in multipleSections)
				{
					if (sections.StitchType == StitchTypeSlideGen.Lookup)
					{
						InUse = true;
						break;
					}
				}
			}
			else if (Name == "Template")
			{
				List<ContentSection> temp = contentSections.Where(cs => cs.Type == "CCSTEMPLATE").ToList();
				if (temp.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "PowerPoint")
			{
				List<ContentSection> tempNames = contentSections.Where(cs => cs.Type == "CCSPPT").ToList();
				if (tempNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "Wizard")
			{
				// Any of the three wizard section types counts; for example, a single CCSWIZFIL
				// section alone marks Wizard in use.
				List<ContentSection> wizNames =
					contentSections.Where(
						cs =>
						cs.Type == "CCSWIZSUP" || cs.Type == "CCSWIZSTA" ||
						cs.Type == "CCSWIZFIL").ToList();
				if (wizNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "Excel")
			{
				// The provider Type holds the enum's integer value as text, so it is compared with
				// the enum cast to int and turned into a string. A Type written as the enum name
				// would not match.
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.Excel).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "User Defined")
			{
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.UserDefined).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "SQL Server")
			{
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.Database).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "SharePoint")
			{
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.SharePoint).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "Web services")
			{
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.WebServices).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
					return;
				}
			}
			else if (Name == "K2 SmartObject")
			{
				List<DataSourceBase> dataNames = dataSources.Where(
					ds => ds.DataProvider.Type == ((int)DataProviderType.K2Service).ToString()).ToList();
				if (dataNames.Count > 0)
				{
					InUse = true;
				}
			}
		}

		#endregion

		#region Get

		/// <summary>
		/// Returns the five content section features in a fixed order: API stitching, lookup
		/// stitching, template, PowerPoint, wizard. Wizard is offered only for Enterprise, and API
		/// stitching only for the two standard batch types and InteractiveBatch.
		/// </summary>
		public static List<LormevikFeature> GetContentSectionDetails(StartupType startupType, List<ContentSection> contentSections,
															  List<DataSourceBase> dataSources)
		{
			List<LormevikFeature> contentSectionList = new List<LormevikFeature>();

			LormevikFeature apiStiching = new LormevikFeature(LormevikFeatureName.ContentSection.APIStitching);
			LormevikFeature lookupStitching = new LormevikFeature(LormevikFeatureName.ContentSection.LookupStitching);
			LormevikFeature template = new LormevikFeature(LormevikFeatureName.ContentSection.Template);
			LormevikFeature powerPoint = new LormevikFeature(LormevikFeatureName.ContentSection.PowerPointDocument);
			LormevikFeature wizard = new LormevikFeature(LormevikFeatureName.ContentSection.Wizard);

			// Startup types not named in these branches leave all five features unavailable, but
			// they are still checked for use below.
			if (startupType == StartupType.Interactive)
			{
				apiStiching.Available = false;
				lookupStitching.Available = true;
				template.Available = true;
				powerPoint.Available = true;
				wizard.Available = false;
			}
			else if (startupType == StartupType.StandardBatch || startupType == StartupType.UpdateOrStandardBatch)
			{
				apiStiching.Available = true;
				lookupStitching.Available = true;
				template.Available = true;
				powerPoint.Available = true;
				wizard.Available = false;
			}
			else if (startupType == StartupType.InteractiveBatch)
			{
				apiStiching.Available = true;
				lookupStitching.Available = false;
				template.Available = true;
				powerPoint.Available = false;
				wizard.Available = false;
			}
			else if (startupType == StartupType.Enterprise)
			{
				apiStiching.Available = false;
				lookupStitching.Available = true;
				template.Available = true;
				powerPoint.Available = true;
				wizard.Available = true;
			}

			contentSectionList.Add(apiStiching);
			contentSectionList.Add(lookupStitching);
			contentSectionList.Add(template);
			contentSectionList.Add(powerPoint);
			contentSectionList.Add(wizard);

			/** Determine whether Lormevik feature is being used **/
			foreach (LormevikFeature contentSection in contentSectionList)
			{
				// InUse is set whatever Available holds, so a feature can come back as used but
				// not available.
				contentSection.CheckLormevikFeatureInUse(contentSections, dataSources);
			}

			return contentSectionList;
		}

		#endregion

		/// <summary>
		/// Returns the six data source features in a fixed order: Excel, SQL Server, SharePoint,
		/// User Defined, Web services, SmartObject. contentSections is still required, because the
		/// shared check filters it before choosing a branch.
		/// </summary>
		public static List<LormevikFeature> GetDataSourceDetails(StartupType startupType, List<ContentSection> contentSections,
															  List<DataSourceBase> dataSources)
		{
			List<LormevikFeature> dataSourceList = new List<LormevikFeature>();

			LormevikFeature excel = new LormevikFeature(LormevikFeatureName.DataSources.Excel);
			LormevikFeature database = new LormevikFeature(LormevikFeatureName.DataSources.SQLServer);
			LormevikFeature sharePoint = new LormevikFeature(LormevikFeatureName.DataSources.SharePoint);
			LormevikFeature userDefined = new LormevikFeature(LormevikFeatureName.DataSources.UserDefined);
			LormevikFeature webServices = new LormevikFeature(LormevikFeatureName.DataSources.WebServices);
			LormevikFeature smo = new LormevikFeature(LormevikFeatureName.DataSources.SmartObject);

			// Interactive and Enterprise share one table that withholds only User Defined.
			// InteractiveBatch below is the reverse and offers User Defined alone.
			if (startupType == StartupType.Interactive || startupType == StartupType.Enterprise)
			{
				excel.Available = true;
				database.Available = true;
				sharePoint.Available = true;
				userDefined.Available = false;
				webServices.Available = true;
				smo.Available = true;
			}
			else if (startupType == StartupType.StandardBatch || startupType == StartupType.UpdateOrStandardBatch)
			{
				excel.Available = true;
				database.Available = true;
				sharePoint.Available = true;
				userDefined.Available = true;
				webServices.Available = true;
				smo.Available = true;
			}
			else if (startupType == StartupType.InteractiveBatch)
			{
				excel.Available = false;
				database.Available = false;
				sharePoint.Available = false;
				userDefined.Available = true;
				webServices.Available = false;
				smo.Available = false;
			}

			dataSourceList.Add(excel);
			dataSourceList.Add(database);
			dataSourceList.Add(sharePoint);
			dataSourceList.Add(userDefined);
			dataSourceList.Add(webServices);
			dataSourceList.Add(smo);

			/** Determine whether Lormevik feature is being used **/
			foreach (LormevikFeature dataSource in dataSourceList)
			{
				dataSource.CheckLormevikFeatureInUse(contentSections, dataSources);
			}

			return dataSourceList;
		}
	}

	/** Sub Categorise the feature names */
	public class LormevikFeatureName
	{
		/// <summary>
		/// Each value here is also written as a literal in CheckLormevikFeatureInUse. Changing one
		/// here and not there stops in-use detection for that feature.
		/// </summary>
		public class ContentSection
		{
			#region Attributes

			// Title
			public const string Title = "Content Sections";

			// Content Section Type
			public const string APIStitching = "API Stitching";
			public const string LookupStitching = "Lookup Stitching";
			public const string PowerPointDocument = "PowerPoint";
			public const string Template = "Template";
			public const string Wizard = "Wizard";

			#endregion
		}

		public class DataSources
		{
			#region Attributes

			/// <summary>
			/// Title is a heading label; the factories above build features only from the other
			/// constants.
			/// </summary>
			public const string Title = "Data Sources";
			public const string Excel = "Excel";
			public const string SharePoint = "SharePoint";
			public const string SQLServer = "SQL Server";
			public const string UserDefined = "User Defined";
			public const string WebServices = "Web services";
			public const string SmartObject = "K2 SmartObject";

			#endregion
		}
	}
}
