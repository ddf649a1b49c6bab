using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Lormevik.Generation.Common
{
	/// <summary>
	/// Class where all enumerations for the system are stored
	/// </summary>
	public class Enumerations
	{
		/// <summary>
		/// Enumeration for the different methods of stitching
		/// </summary>
		[Serializable]
		public enum StartupType
		{
			/// <summary>
			/// Stitch via an event receiver attached to the associated list
			/// </summary>
			[XmlEnum(Name = "0")]
			SharePointEvent = 0,
			/// <summary>
			/// Stitch via an api call to the ~sitecollection/_vti_bin/Lormevik.MergeService/Merge.asmx web service
			/// </summary>
			[XmlEnum(Name = "1")]
			SharePointAPI = 1,
			/// <summary>
			/// Stitch via an api call to the merge server web service
			/// </summary>
			[XmlEnum(Name = "2")]
			MergeServerAPI = 2,
			/// <summary>
			/// No startup event option
			/// </summary>
			[XmlEnum(Name = "3")]
			None = 3,
			/// <summary>
			/// Startup when a user saves off a document assembly wizard
			/// </summary>
			[XmlEnum(Name = "4")]
			DocumentAssemblyWizard = 4,
			/// <summary>
			/// Startup from a K2 process
			/// </summary>
			[XmlEnum(Name = "5")]
			K2Process = 5,
			// Other names the products give the startup options above, among them the names of the
			// feature sets each option allows; XML keeps the numbers above
			MergeItemInSharePoint = SharePointEvent,
			SharePointList = SharePointEvent,
			DOCGEN = SharePointEvent,
			Interactive = SharePointEvent,
			DirectAssemblyInSharePoint = SharePointAPI,
			DOCGENWORD = SharePointAPI,
			StandardBatch = SharePointAPI,
			MergeItemOnDQSAServer = MergeServerAPI,
			FULL = MergeServerAPI,
			UpdateOrStandardBatch = MergeServerAPI,
			Manual = None,
			WIZARD = DocumentAssemblyWizard,
			Wizard = DocumentAssemblyWizard,
			Enterprise = DocumentAssemblyWizard,
			SHAREFORM = K2Process,
			InteractiveBatch = K2Process,
			/// <summary>
			/// Not chosen yet; a default is set from the license
			/// </summary>
			[XmlEnum(Name = "6")]
			Unknown = 6,
			/// <summary>
			/// Startup when a new document is created from the template
			/// </summary>
			[XmlEnum(Name = "7")]
			NewDocument = 7,
			// Startup types of templates made for one purpose
			[XmlEnum(Name = "8")] Overlay = 8,
			[XmlEnum(Name = "9")] APProcess = 9,
			[XmlEnum(Name = "10")] PDF = 10,
			[XmlEnum(Name = "11")] PROPERTIES = 11,
			[XmlEnum(Name = "12")] XMLPayloadBuilder = 12,
			[XmlEnum(Name = "13")] DocumentEvent = 13,
			[XmlEnum(Name = "14")] CustomWithoutDataSource = 14,
			[XmlEnum(Name = "15")] ExcelExport = 15,
			[XmlEnum(Name = "16")] ExcelImport = 16,
			[XmlEnum(Name = "17")] API = 17,
		}

		/// <summary>
		/// Enumeration for the different association types
		/// </summary>
		[Serializable]
		public enum AssociationType
		{
			/// <summary>
			/// No assocaition type or undefined
			/// </summary>
			[XmlEnum(Name = "None")]
			None = 0,
			/// <summary>
			/// The sharepoint list basetype
			/// </summary>
			[XmlEnum(Name = "SharePointList")]
			SharePointList = 1,
			/// <summary>
			/// The k2 smart object basetype
			/// </summary>
			[XmlEnum(Name = "K2SmartObject")]
			K2SmartObject = 2,
			// Other names the products give the same association types; XML keeps the names above
			NONE = None,
			Normal = None,
			SharePoint = SharePointList,
			SP_LIST = SharePointList,
			Form = SharePointList,
			K2 = K2SmartObject,
			/// <summary>
			/// The association that leaves only K2 data sources (Document Generation)
			/// </summary>
			SharepointList = 3,
			/// <summary>
			/// The association that leaves only K2 data sources (Slide Generation)
			/// </summary>
			K2EventWizard = 4
		}

		/// <summary>
		/// Enumeration for the scope a condition applies to
		/// </summary>
		public enum ConditionScope
		{
			/// <summary>
			/// The condition applies to a shape
			/// </summary>
			Shape = 0,
			/// <summary>
			/// The condition applies to a slide
			/// </summary>
			Slide = 1,
			/// <summary>
			/// The condition applies on startup
			/// </summary>
			Startup = 2,
			/// <summary>
			/// The condition applies to a list
			/// </summary>
			List = 3,
			/// <summary>
			/// The condition applies to several objects
			/// </summary>
			MultipleObjects = 4,
			/// <summary>
			/// The condition applies to one object
			/// </summary>
			SingleObject = 5
		}

		/// <summary>
		/// Enumeration for the different tag permission a site collection administrator can have
		/// </summary>
		public enum TemplatePermission
		{
			/// <summary>
			/// Do not have permissions to be set so don't save permissions
			/// </summary>
			Unattainable = -1,
			/// <summary>
			/// Doesn't matter since no association exists
			/// </summary>
			None = 0,
			/// <summary>
			/// Won't be able to stitch tags if startup and if startup = sharepointevent, can stitch template
			/// </summary>
			Designer = 1,
			/// <summary>
			/// Can stitch tags and use manual document generation
			/// </summary>
			Administrator = 2,
			// Other names the products give the same permissions; XML keeps the names above
			UNATTAINABLE = Unattainable,
			Unauthaurised = Unattainable,
			All = Administrator,
			NO_CODE_ACCESS = None,
			DisableSite = None,
			Others = None,
			DESIGNER = Designer,
			ADMINISTRATOR = Administrator,
			Admin = Administrator,
			Edit = Administrator,
			EnableSiteAdmin = Administrator,
		}

		/// <summary>
		/// An Enumeration to hold the different data source types in Lormevik
		/// </summary>
		public enum DataSourceType
		{
			/// <summary>
			/// Data source connected to SharePoint
			/// </summary>
			SharePoint = 0,
			/// <summary>
			/// Data source connected to a web service
			/// </summary>
			WebService = 1,
			/// <summary>
			/// Data source connected to a SQL Server provider
			/// </summary>
			SQLServer = 2,
			/// <summary>
			/// Data source connected to an ODBC provider
			/// </summary>
			ODBC = 3,
			/// <summary>
			/// Data source connected to a custom provider
			/// </summary>
			Custom = 4,
			/// <summary>
			/// Data source connected to an Excel spreadsheet
			/// </summary>
			Excel = 5,
			/// <summary>
			/// Data source connected to a K2 smart object
			/// </summary>
			K2SmartObject = 6,
			// Other names the products give the same data source types
			SqlSP = SQLServer,
			StoredProcedure = SQLServer,
			K2UserWebService = K2SmartObject,
			// Kinds of value the value entry dialogs are opened for
			Sql = 7,
			K2DataSource = 8,
			NumberSource = 9,
			SharePoint_List_Folder = 10,
			SharePointList = 11,
			Simple = 12,
			Infopath2007 = 13,
		}

		/// <summary>
		/// An Enumeration to hold the different section types
		/// </summary>
		public enum SectionType
		{
			/// <summary>
			/// The static content section of each wizard.  This is always the first section of all wizards and cannot be added or removed ny users.
			/// </summary>
			StaticContent = 0,
			/// <summary>
			/// The guided search content sections.  This will be returned only if the template has guided cart content sections.
			/// </summary>
			GuidedSearch = 1,
			/// <summary>
			/// The open search content sections.  This will be returned only if the template has supporting and/or filtered wizard content sections.
			/// </summary>
			OpenSearch = 2,
			/// <summary>
			/// The supporting documents content sections.  This will be returned only if the template has supporting wizard content sections.
			/// </summary>
			SupportingDocuments = 3,
			/// <summary>
			/// The search results content sections.
			/// </summary>
			SearchResults = 4
		}

		/// <summary>
		/// Content Section Types
		/// </summary>
		public enum ContentSectionType
		{
			/// <summary>
			/// the PowerPoint CCS
			/// </summary>
			PowerPoint = 0,
			/// <summary>
			/// the Word Document CCS
			/// </summary>
			WordDocument = 1,
			/// <summary>
			/// the Excel Content Section
			/// </summary>
			ExcelObject = 2,
			/// <summary>
			/// the Template CCS
			/// </summary>
			Template = 3,
			/// <summary>
			/// the Dynamic Word Document CCS
			/// </summary>
			DynamicWordDocument = 4,
			/// <summary>
			/// the HTML Document CCS
			/// </summary>
			HtmlDocument = 5,
			/// <summary>
			/// the RTF Document CCS
			/// </summary>
			RtfDocument = 6,
			/// <summary>
			/// Multiple Documents CCS
			/// </summary>
			MultipleDocuments = 7
		}

		/// <summary>
		/// Template types for Lormevik Templates
		/// </summary>
		public enum TemplateType
		{
			/// <summary>
			/// Word or related docs type
			/// </summary>
			Document = 0,
			/// <summary>
			/// PowerPoint or related docs type
			/// </summary>
			PowerPoint = 1
		}

		/// <summary>
		/// Conversion types for Document Generation
		/// </summary>
		public enum ConversionTypeDocGen
		{
			/// <summary>
			/// Pdf conversion type
			/// </summary>
			PDF,
			/// <summary>
			/// Document conversion type
			/// </summary>
			Document,
			/// <summary>
			/// Document Macro enabled conversion type
			/// </summary>
			DocumentMacroEnabled,
			/// <summary>
			/// Document conversion type
			/// </summary>
			Document97,
			/// <summary>
			/// MHTML conversion type
			/// </summary>
			MHTML,
			/// <summary>
			/// RTF conversion type
			/// </summary>
			RTF,
			/// <summary>
			/// Xml conversion type
			/// </summary>
			XML,
			/// <summary>
			/// XPS conversion type
			/// </summary>
			XPS
		}

		/// <summary>
		/// Conversion types for Slide Generation
		/// </summary>
		public enum ConversionTypeSlideGen
		{
			/// <summary>
			/// Pdf conversion type
			/// </summary>
			PDF
		}

		/// <summary>
		/// Word Automation Services save formats for Document Generation conversions
		/// </summary>
		public enum WASaveFormat
		{
			MHTML,
			PDF,
			RTF,
			XML,
			XPS,
			XMLWORD2007
		}

		/// <summary>
		/// Conversion types offered for a generated document; None means no conversion
		/// </summary>
		public enum LormevikConversionType
		{
			None,
			MHTML,
			PDF,
			RTF,
			XML,
			XPS,
			Formatted
		}

		/// <summary>
		/// Stitch types for Document Generation
		/// </summary>
		[Serializable]
		public enum StitchTypeDocGen
		{
			/// <summary>
			/// API stitch type
			/// </summary>
			[XmlEnum(Name = "0")]
			API = 0,
			/// <summary>
			/// Lookup Field stitch type
			/// </summary>
			[XmlEnum(Name = "1")]
			LookupField = 1,
			// Other names Document Generation gives the lookup field stitch; XML keeps "1"
			REPORT = LookupField,
			LOOKUPMULTIPLE = LookupField
		}

		/// <summary>
		/// Stitch types for Slide Generation
		/// </summary>
		public enum StitchTypeSlideGen
		{
			/// <summary>
			/// API stitch type
			/// </summary>
			API = 0,
			/// <summary>
			/// Lookup Field stitch type
			/// </summary>
			LookupField = 1,
			// Other name Slide Generation gives the lookup field stitch
			Lookup = LookupField
		}

		/// <summary>
		/// Determines whether or not the merged document should be copied to the assocaited list
		/// </summary>
		public enum MergedStorageType
		{
			/// <summary>
			/// Doesn't matter since there is no assocation
			/// </summary>
			None,
			/// <summary>
			/// Document Library assocaition selected, so no copy needed
			/// </summary>
			DocumentLibrary,
			/// <summary>
			/// List item assocaition selected, so copy the doument to the list item
			/// </summary>
			AttachedToItem,
			/// <summary>
			/// Document Library and List Item association selected, so copy the doument to the list item
			/// </summary>
			Both
		}

		/// <summary>
		/// The wizard types
		/// </summary>
		public enum WizardType
		{
			/// <summary>
			/// If the wizard is of type Static Document
			/// </summary>
			StaticDocuments,
			/// <summary>
			/// If the wizard is of type Supporting Document
			/// </summary>
			SupportingDocuments
		}

		/// <summary>
		/// Office version values for licensing
		/// </summary>
		public enum OfficeVersion
		{
			/// <summary>
			/// Not applicable
			/// </summary>
			NA,
			/// <summary>
			/// A version of Office 2007
			/// </summary>
			TwoThousandAndSeven,
			/// <summary>
			/// A version of Office 2010
			/// </summary>
			TwoThousandAndTen,
			/// <summary>
			/// A version of Office 2013
			/// </summary>
			TwoThousandAndThirteen
		}

		/// <summary>
		/// The application type
		/// </summary>
		public enum ApplicationType
		{
			/// <summary>
			/// Document Generation
			/// </summary>
			DocumentGeneration = 1,
			/// <summary>
			/// Slide Generation
			/// </summary>
			SlideGeneration = 2
		}

		/// <summary>
		/// Schedule Type
		/// </summary>
		public class Schedule
		{
			/// <summary>
			/// Type of Schedules that can be set
			/// </summary>
			public enum Type
			{
				/// <summary>
				/// A schedule for a list item
				/// </summary>
				Item,
				/// <summary>
				/// A schedule for a list view
				/// </summary>
				View
			}

			/// <summary>
			/// Expiry Types for the recurrence
			/// </summary>
			public enum ExpiryType
			{
				/// <summary>
				/// No expiry
				/// </summary>
				None,
				/// <summary>
				/// Expires when occurrences ends
				/// </summary>
				Repeats,
				/// <summary>
				/// Expires when a specific date is reached
				/// </summary>
				Date
			}

			/// <summary>
			/// Scheduling Occurrence Units
			/// </summary>
			public enum OccurrenceUnit
			{
				/// <summary>
				/// Scheduling Hours
				/// </summary>
				Hours,
				/// <summary>
				/// Scheduling Days
				/// </summary>
				Days,
				/// <summary>
				/// Scheduling Months
				/// </summary>
				Months
			}
		}
	}
}
