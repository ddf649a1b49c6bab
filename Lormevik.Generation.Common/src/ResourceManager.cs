/*
 * Resolves user-facing captions, labels and error messages by key from a static catalogue of
 * English strings built in memory. The instance method GetResourceObject puts a per-instance
 * dictionary cache in front of that catalogue. The static overloads and GetMessage go straight to
 * the catalogue and cache nothing. An unknown key comes back as readable "missing" text rather
 * than an exception. Separate static helpers read raw bytes of a resource embedded in this
 * assembly and reduce the current culture to a supported two-letter language code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
namespace Lormevik.Generation.Common
{
    /// <summary>
    /// Wrappper class to retrieve the appropriate resources based on the culture info.
    /// </summary>
    public class ResourceManager
    {
        /// <summary>
        /// Set only by the constructor. It is passed to GetGlobalResourceObject on a cache miss and
        /// exposed through CultureInfo, but the English catalogue below is the only source of text,
        /// so every lookup returns the same string whatever culture is held here.
        /// </summary>
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Culture information for the Templates.
        /// </summary>
        public CultureInfo CultureInfo
        {
            // Read-only. Callers can see which culture the manager was built with but cannot
            // change it after construction.
            get
            {
                // Returns the exact reference given to the constructor, which may be null.
                // GetResourceObject reads the backing field directly rather than this property, so
                // nothing here depends on the getter.
                return _cultureInfo;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cultureInfo"></param>
        public ResourceManager(CultureInfo cultureInfo)
        {
            // A null culture is stored as given. Lookups never dereference it, so a manager built
            // with null still returns catalogue text.
            _cultureInfo = cultureInfo;
        }

        /// <summary>
        /// Per-instance cache of lookups, keyed case-sensitively by the requested name. Missing
        /// keys are cached as well, with their "Missing resource for key ..." text. Each
        /// ResourceManager holds its own cache, so separate instances do not share entries. It is a
        /// plain Dictionary, so concurrent calls on one instance need outside locking.
        /// </summary>
        private Dictionary<string, string> resources = new Dictionary<string, string>();
        /// <summary>
        /// Function to retrieve the string resource objects of a dll file.
        /// </summary>
        /// <param name="resourceName">Name of the resource objects</param>
        /// <returns>Value of the resource</returns>
        public static byte[] GetEmbeddedResourceBytes(string resourceName)
        {
            // Resolves names against the assembly that contains this class, not against the
            // caller's assembly. The name must therefore be the full manifest name of a resource
            // embedded in this assembly.
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Manifest resource names are matched case-sensitively. An unknown name yields a null
            // stream rather than an exception.
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            // A missing resource is reported as null, not as an empty array. Callers have to test
            // for null before using the result.
            if (stream == null) return null;
            // The buffer is sized from the stream's total length. For example, a 2048-byte
            // resource gives a 2048-element array, and an empty resource gives a zero-length
            // array.
            byte[] buffer = new byte[stream.Length];
            // A single Read call fills the buffer from offset 0. The stream is not disposed here.
            stream.Read(buffer, 0, buffer.Length);
            // A new array is allocated on every call and nothing is cached, so repeated calls read
            // the resource again. Callers own the returned array and may change it without
            // affecting later calls. The bytes are returned as stored, and any text decoding is
            // left to the caller.
            return buffer;
        }

        /// <summary>
        /// Function to retrieve the resources from the wrapper class.
        /// </summary>
        /// <param name="objectName"></param>
        /// <returns></returns>
        public string GetResourceObject(string objectName)
        {
            // The initial value is immediately overwritten by TryGetValue, which sets it to null
            // when the key is not cached.
            string returnValue = string.Empty;

            // A null objectName makes Dictionary.TryGetValue throw ArgumentNullException, so null
            // keys never reach the catalogue.
            resources.TryGetValue(objectName, out returnValue);

            // Every value that can be stored is non-empty. Catalogue entries all hold text, and
            // misses produce a "Missing resource..." message. This branch therefore runs only on
            // the first request for a given key on this instance, and later requests are served
            // from the cache.
            if (string.IsNullOrEmpty(returnValue))
            {
                // The instance culture is passed through, but the result comes from the shared
                // static catalogue.
                returnValue = GetGlobalResourceObject(objectName, _cultureInfo);
                // Add throws if the key is already present. That cannot happen here, because the
                // branch is reached only when the key was not cached, given that stored values are
                // never empty.
                resources.Add(objectName, returnValue);
            }
            // The result is either the catalogue text or, for an unknown key, a message naming
            // that key. Callers never receive null or an empty string.
            return returnValue;
        }

        /// <summary>
        /// Retrieves the exact resources based on the culture info.
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public static string GetGlobalResourceObject(string objectName, CultureInfo cultureInfo)
        {
            // The lookup is an exact, case-sensitive match on the key. "caption_error" does not
            // find "Caption_Error". A null key makes ContainsKey throw ArgumentNullException.
            if (resourceDic.ContainsKey(objectName))
            {
                return resourceDic[objectName];
            }
            else
            {
                // An unknown key does not throw. It returns readable text that includes a trailing
                // space: for "Foo" the result is "Missing resource for key Foo ". Callers that
                // format this text with string.Format get no placeholders to fill.
                return string.Format("Missing resource for key {0} ", objectName);
            }
        }

        /// <summary>
        /// Retrieves the resource in the current culture.
        /// </summary>
        public static string GetGlobalResourceObject(string objectName)
        {
            // This returns the same result as GetMessage. CurrentCulture is read at the moment of
            // each call, and the instance cache is never touched. For example,
            // GetGlobalResourceObject("Caption_Error") returns "Error", while "caption_error"
            // returns "Missing resource for key caption_error ".
            return GetGlobalResourceObject(objectName, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Function to return the resource string from resource dll file.
        /// </summary>
        /// <param name="resourceName">Name of the resource object.</param>
        /// <returns>Content of the message from the resource</returns>
        public static string GetMessage(string resourceName)
        {
            // A static shortcut for callers without a ResourceManager instance. It always passes
            // the current thread culture, and no result is cached, so each call repeats the
            // dictionary lookup.
            return GetGlobalResourceObject(resourceName, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Function to get the valid 2 letter CultureCode(English or French), this is required as we replace the CultureCode to "en-us" or "fr-FR".
        /// </summary>
        /// <returns>2 letter CultureCode</returns>
        public static string GetSupportedISOCultureCode()
        {
            // Only the language part of the current culture counts, so regional variants are
            // accepted. For example, "en-GB" and "fr-CA" both pass, while "de-DE" falls through to
            // the default.
            if (CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "EN"
                    || CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToUpper() == "FR")
            {
                // Returns the culture's own casing, which .NET reports in lower case, such as "en"
                // or "fr". Callers should compare the result case-insensitively, because the
                // fallback below is upper case.
                return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }

            // Every language other than English or French, including the invariant culture, maps
            // to English here.
            return "EN";
        }

        #region  Embedded Resources(To support dynamic language switching, we store all the resource objects as a dictionary of objects.)

        /// <summary>
        /// A shared, static English catalogue, built once per AppDomain when the class is first
        /// used. Keys are case-sensitive and must be unique. A duplicate key in this initializer
        /// throws during type initialization, which breaks every member of the class. Values
        /// containing {0}, {1} and similar placeholders are meant for string.Format, so the number
        /// of placeholders must match the arguments callers supply. Values that start or end in a
        /// quote, a colon or a space are fragments that callers join with other text, so those edge
        /// characters are significant and must be kept.
        /// </summary>
        private static Dictionary<string, string> resourceDic = new Dictionary<string, string>()
        {
            {"API_NoEnterpiseLicense", "The current server is not licensed for Enterprise use."},
            {"API_NoStandardLicense", "The current server is not licensed for Standard use."},
            {"Association_None", "None"},
            {"Association_SharePoint", "SharePoint list"},
            {"Association_SmartObject", "K2 SmartObject"},
            {"AuthenticationType_Claims", "PingFederate  authentication"},
            {"AuthenticationType_Federated", "Federated authentication"},
            {"AuthenticationType_Forms", "Forms based authentication"},
            {"AuthenticationType_SiteMinder", "SiteMinder authentication"},
            {"AuthenticationType_SQL", "SQL Server authentication"},
            {"AuthenticationType_Windows", "Windows based authentication"},
            {"BusinessException_AggregateCalculationFail", "Could not compute total calculation \u0027{0}\u0027. Detail: {1}"},
            {"BusinessException_BusinessRuleTableColumnNotFound", "No table exists with the column \u0027{0}\u0027 required by the business rule."},
            {"BusinessException_CalcTagFail", "Cannot calculate tag \u0027{0}\u0027."},
            {"BusinessException_CannotFindVersion", "Unable to find specified template version."},
            {"BusinessException_CannotGetRefreshInputTags", "Unable to retrieve the input tags for this document. Please make sure this document was originally merged."},
            {"BusinessException_CannotRefresh", "This document does not contain enough information to be refreshed. Please make sure this document was originally merged."},
            {"BusinessException_CannotRefreshNoUrl", "Please make sure that you have specified a url value for all refreshable stitches"},
            {"BusinessException_CannotRetrieveStitch", "Please specify either the stitch content or a url to retrieve the content"},
            {"BusinessException_CannotRetrieveTemplateStitch", "Please specify a url value for a stitch that is a Lormevik template"},
            {"BusinessException_ChartColumnsMissing", "The table tag \u0027{0}\u0027 contains less than the minimum required chart columns. The chart requires {1} columns and the table only provides {2}."},
            {"BusinessException_ChartInvalidData", "Your table \u0027{0}\u0027 does not match the requirements for charting. Please confirm it\u0027s values are numeric."},
            {"BusinessException_ChartTypeNotSupported", "Chart {0} was unable to merge. Either the chart type is not supported or the chart was modified, please create a new chart."},
            {"BusinessException_CommonContentNotAccessible", "The following common content document is not accessible or you do not have rights to access it: "},
            {"BusinessException_CommonContentNotSupported", "The following common content document type is not supported: "},
            {"BusinessException_ContentSectionsOutdated", "The template you are trying to merge contains outdated template content sections. Please update your content sections."},
            {"BusinessException_ContentSectionUrlEmpty", "The url for the content section \u0027{0}\u0027 is empty"},
            {"BusinessException_CreateNotAllowed", "Templates inside document libraries can only be merged via external system calls.  Your licence does not permit you to do this. Please create templates inside the template gallery instead."},
            {"BusinessException_CustomCalculationFail", "Could not compute calculated tag \u0027{0}\u0027 with calculation \u0027{1}\u0027. Detail: {2}"},
            {"BusinessException_DataSourceSQLTypeUnsupported", "Unsupported SQL data type: "},
            {"BusinessException_DocumentConversion_UnknownType", "The conversion type selected is not supported."},
            {"BusinessException_EntrepriseEmptyTemplateURL", "The template URL content cannot be empty."},
            {"BusinessException_EntrepriseNoMergeServer", "No merge server URL has been specified. Please configure the merge server URL before proceeding."},
            {"BusinessException_EntrepriseNoNullTemplate", "The template content cannot be null."},
            {"BusinessException_EntrepriseUseMergeServerNotSet", "The usage of the Merge server has not been set."},
            {"BusinessException_ErrorStitchProperty", "Error setting stitch property "},
            {"BusinessException_ExcelInvalidFileType", "The dynamic path set for an Excel data source is invalid. Please ensure that it points to a valid \u0027{0}\u0027 file. Invalid Path: {1}"},
            {"BusinessException_ExcelInvalidRange", "Please select a valid tabular range."},
            {"BusinessException_ExcelInvalidUri", "Please ensure that the URI to the Excel workbook is correct. If using a dynamic path, please ensure that the value supplied by the DynamicPath tag is indeed a valid path. Invalid path: {0}"},
            {"BusinessException_ExcelInvalidWorksheet", "Please select a worksheet"},
            {"BusinessException_ExcelInvalidWorksheetChars", "One or more worksheet names in the document contain special characters. We cannot display these, please use plain text instead."},
            {"BusinessException_ExcelInvalidWorksheetSelected", "The worksheet you have selected cannot be used as it\u0027s name contains special characters"},
            {"BusinessException_ExcelNoResultsInRange", "This range returned no results."},
            {"BusinessException_ExcelNoTableRanges", "Please add at least one table range before proceeding."},
            {"BusinessException_ExcelPathTagMissing", "The tag \u0027{0}\u0027 has not been supplied or is null. This tag is used in a dynamic path field for an Excel data source. Please supply a value for this tag."},
            {"BusinessException_ImportNotAllowed", "Templates inside document libraries can only be merged via external system calls.  Your licence does not permit you to do this. Please import templates into the template gallery instead."},
            {"BusinessException_InputTagInvalidType", "Input tag \u0027{0}\u0027 is not matching its expected type of \u0027{1}\u0027."},
            {"BusinessException_InvalidLookupField", "Unable to retrieve data from lookup field. Possible orphaned field. "},
            {"BusinessException_MaxHorizontalTableColumns", "Your horizontal table tag \u0027{0}\u0027 contains more than 63 columns, Microsoft Word does not allow this."},
            {"BusinessException_MaxVerticalTableColumns", "Microsoft Word does not allow your table to contain more than 63 columns."},
            {"BusinessException_NestedCustomSource", "The data source contains a nested table structure, standard editing of this data source is not allowed. Select \u0027Saved source\u0027 and use the (*.qdf) file instead."},
            {"BusinessException_NoPublishedDocument", "There is no published version of document :"},
            {"BusinessException_NoPublishedPresentation", "There is no published version of presentation :"},
            {"BusinessException_NoPublishedTemplate", "There is no published version of template:"},
            {"BusinessException_NoRefreshInformation", "This document does not contain enough information to be refreshed. Please make sure this document was originally merged."},
            {"BusinessException_NoSlideSelected", "Please select a slide before continuing"},
            {"BusinessException_NullStitchName", "Please enter a stitch name."},
            {"BusinessException_OCNotFound", "No matching on completion catalogue found."},
            {"BusinessException_OnCompletionDeletedFromCatalogue", "The \u0027on completion\u0027 web service referenced by the template has been deleted from the catalogue."},
            {"BusinessException_RefreshOutOfSync", "This document cannot be refreshed as the latest published template is different from the version used to merge first."},
            {"BusinessException_RemoteTemplateNotFound", "The following remote template can no longer be found, it might have been moved, renamed or deleted: "},
            {"BusinessException_RichTagInRun", "Content sections or tags containing rich text/html can only be inserted at the end of a paragraph line or on a new line. The following tag is located at an invalid position:"},
            {"BusinessException_RichTextNotSupported", "Rich text not supported."},
            {"BusinessException_SelectTestRecord", "Please select a test record."},
            {"BusinessException_Service_TemplateNotPresent", "The required template cannot be found in the Merge server, please re-publish the template."},
            {"BusinessException_SharePointFiledNotFound", "A data source tag cannot be found."},
            {"BusinessException_StitchIsNotTemplate", "Stitch with url \u0027{0}\u0027 is not a Lormevik template."},
            {"BusinessException_StitchNoName", "Please specify a name value for this stitch"},
            {"BusinessException_StitchTemplateUrlMissing", "Please enter a template url for stitches that are lormevik templates."},
            {"BusinessException_TableMergeFail", "Failed to merge table \u0027{0}\u0027."},
            {"BusinessException_TagNotFoundInTagsList", " is used as part of the business rule expression but a value for the tag has not been provided."},
            {"BusinessException_TagUnknownToDataSource", "The data source web service at \u0027{0}\u0027 returned data for a tag with the name \u0027{1}\u0027, but the data source does not contain a tag by that name in its tag list. Please re-generate your data source or check the data being returned by the web service."},
            {"BusinessException_TagValueEmpty", "The value for tag \u0027{0}\u0027 could not be found"},
            {"BusinessException_TagValueForMergedDocInvalid", "The value of the tag value that you are using to create the merged document name is not valid: "},
            {"BusinessException_TagValueIncorrectForCondition", "The value used to compare is incorrect."},
            {"BusinessException_TagValueNullForComparison", "The business rule evaluation cannot happen because the tag value is null."},
            {"BusinessException_TemplateLinkNotFoundName", "Linked to template: "},
            {"BusinessException_TemplateNotFound", "The template was not found."},
            {"BusinessException_TemplateSpecificVersionNotFound", "The template version could not be found: "},
            {"BusinessException_TemplateVersionGreaterThanInstallation", "The template that you are trying to import has been created using a newer Lormevik version than the one you are importing it into."},
            {"BusinessException_TemplateVersionInformationMissing", "The version number is missing from the exported template file. Please check template metadata properties."},
            {"BusinessException_TemplateVersionNotFound", "No version of the current template could be located on the server."},
            {"BusinessException_TemplateWithUrlNotFound", "Template with url \u0027{0}\u0027 does not exist"},
            {"BusinessException_WASNotStarted", "Word Automation Services is not started."},
            {"BusinessException_WizardIdentifierMismatch", "K2 wizard identifier mismatch. "},
            {"BusinessExceptionTagFormatTooLong", "Unfortunately we cannot save this format as its too long, please make the format shorter or make the name of the tag shorter"},
            {"Calculation_DataTypeNumeric", "Numeric"},
            {"Calculation_DataTypeString", "String"},
            {"Calculation_DivideByZero", "Cannot divide by zero"},
            {"Calculation_InsertValue", "Please insert a calculation"},
            {"Calculation_Invalid", "This calculation is invalid"},
            {"Calculation_NoCalcFieldsAvailable", "There are no fields available to create a calculation"},
            {"Calculation_NoDatasourceTagsAvailable", "There are no data source tags availible."},
            {"Calculation_NoFieldsAvailable", "No fields available"},
            {"Calculation_NoFieldSelected", "Please select a total field"},
            {"Calculation_NoTable", "Please select a table to create your total off"},
            {"Calculation_NothingAvailable", "There are no available tags to calculate off"},
            {"Calculation_TotalAverage", "Average"},
            {"Calculation_TotalCount", "Count"},
            {"Calculation_TotalSum", "Sum"},
            {"Caption_ConfirmDeleteDataSource", "Delete data source"},
            {"Caption_ConfirmDeleteDataTag", "Delete data tag"},
            {"Caption_CustomFormat", " - F "},
            {"Caption_DefaultFormat", "Default format"},
            {"Caption_DeleteCondition", "Delete business rule"},
            {"Caption_DeleteContent", "Delete Content"},
            {"Caption_DeleteLock", "Delete Lock"},
            {"Caption_DeleteRepeat", "Delete repeating section"},
            {"Caption_DeleteRuleItem", "Delete rule item"},
            {"Caption_DeleteStitch", "Delete Stitch"},
            {"Caption_DeleteStyle", "Delete dynamic style"},
            {"Caption_DocumentTemplate", "Template selected"},
            {"Caption_EditDataSource", " Are you sure?"},
            {"Caption_EnterStitchName", "Enter a name for stitch"},
            {"Caption_Error", "Error"},
            {"Caption_FailDeleteDataSource", "Unable to delete"},
            {"Caption_InsertBusinessRule", "Insert business rule"},
            {"Caption_InsertContent", "Insert content"},
            {"Caption_InsertDynamicStyle", "Insert dynamic style"},
            {"Caption_InsertRepeatingSection", "Insert repeating sections:"},
            {"Caption_InsertStitch", "Stitch Document"},
            {"Caption_InsertTags", "Insert tags"},
            {"Caption_LockDocument", "Lock sections"},
            {"Caption_ManageTables", "Manage Tables"},
            {"Caption_NoInputTags", "No input tags"},
            {"Caption_NoSelection", "No selection"},
            {"Caption_NoTagsFound", "Tag search"},
            {"Caption_Precision", " - Precision "},
            {"Caption_RefreshStatus", "Refresh Status"},
            {"Caption_RemoveBreezeContent", "Remove Selected Content"},
            {"Caption_RepeatingSectionInconsistencies", "Repeating Section Inconsistencies"},
            {"Caption_TagsInUse", "Tags in use"},
            {"Caption_TemplatePermissions", "Template permissions"},
            {"Caption_TemplateReadOnly", "Template read only"},
            {"Caption_ValidationContentInHeader", "Content in a forbidden item"},
            {"Caption_ValidationForbiddenContent", "Content in a forbidden item"},
            {"Caption_Warning", "Warning"},
            {"COMException_RepeatingSlideDeleted", "The slide associated with the selected repeating section could not be found, the slide might have been removed. Please close this dialog to refresh the panel."},
            {"COMException_ShapeDeleted", "Cannot navigate to selected shape."},
            {"Condition_WhenBusinessRule", "Show item when"},
            {"Condition_WhenShapeRule", "Show shape when"},
            {"Condition_WhenSlideRule", "Show slide when"},
            {"Condition_WhenStartupRule", "Start merge when"},
            {"Condition_WhenStyleRule", "Apply style when"},
            {"Conditions_Contains", "Contains"},
            {"Conditions_ContainsRowWithValue", "Contains any row with value equal to"},
            {"Conditions_DoesNotContain", "Does not contain"},
            {"Conditions_EndWith", "Ends with"},
            {"Conditions_EqualTo", "Equal to"},
            {"Conditions_GreaterThan", "Greater than"},
            {"Conditions_GreaterThanOrEqualTo", "Greater than or equal to"},
            {"Conditions_IsNotNull", "Is not null"},
            {"Conditions_IsNull", "Is null"},
            {"Conditions_LessThan", "Less than"},
            {"Conditions_LessThanOrEqualTo", "Less than or equal to"},
            {"Conditions_NotContainsRowWithValue", "Does not contain any row with value equal to"},
            {"Conditions_NotEqualTo", "Not equal to"},
            {"Conditions_StartsWith", "Starts with"},
            {"CustomFormats_Format", "F "},
            {"DataTableTags_DefaultName", "Column"},
            {"DataTableTags_DefaultNameNotFound", "Could not find all heading names"},
            {"DateFormats_CustomFormat", "Custom datetime"},
            {"DateFormats_FullDateLongTime", "Full date long time"},
            {"DateFormats_FullDateShortTime", "Full date short time"},
            {"DateFormats_GeneralDateLongTime", "General date long time"},
            {"DateFormats_GeneralDateShortTime", "General date short time"},
            {"DateFormats_LongDate", "Long date"},
            {"DateFormats_LongTime", "Long time"},
            {"DateFormats_MonthDay", "Month/day"},
            {"DateFormats_MonthYear", "Month/year"},
            {"DateFormats_ShortDate", "Short date"},
            {"DateFormats_ShortTime", "Short time"},
            {"DateFormats_Universal", "Universal"},
            {"DecimalFormats_Currency", "Currency"},
            {"DecimalFormats_CustomFormat", "Custom numeric"},
            {"DecimalFormats_Exponential", "Exponential"},
            {"DecimalFormats_FixedPoint", "Fixed point"},
            {"DecimalFormats_General", "General"},
            {"DecimalFormats_Number", "Number"},
            {"DecimalFormats_Percent", "Percent"},
            {"DecimalFormats_Precision", "Precision"},
            {"Error_RepeatingSectionInconsistencies", "From a result of moving slides around or renaming sections you have created inconsistent repeating sections. Please move or delete slides in indexes {0}"},
            {"ExceptionMessage_AssemblyLoad", "An error has occurred while referencing the data source."},
            {"ExceptionMessage_Business", "An error has occurred. Please correct accordingly:"},
            {"ExceptionMessage_BusinessRuleEvaluate", "An error has occurred while evaluating business rule \u0027{0}\u0027. Please check your rule and the data. Detail: "},
            {"ExceptionMessage_CannotDeserialize", "Unable to deserialise the stitches from a byte array, please make sure that the initial object is of type object[][][]"},
            {"ExceptionMessage_CannotFindCondition", "Condition \u0027{0}\u0027 could not be evaluated as it does not exist."},
            {"ExceptionMessage_CannotOpenDocument", "Unable to open document \u0027{0}\u0027. It is possible that it is corrupted. Detail: {1}"},
            {"ExceptionMessage_DataSource", "An exception has occurred in data source \u0027{0}\u0027. {1}Detail: {2}. {3}For more information, please consult the data source logs."},
            {"ExceptionMessage_ExcelFile", "Unable to reach excel file {0}"},
            {"ExceptionMessage_ExternalWebServiceInvocation", "The external web service invoked returned the following error. Please correct accordingly:"},
            {"ExceptionMessage_ImageTagInTable", "Image tags are not allowed in tables. The following tag has been removed automatically: "},
            {"ExceptionMessage_NotCheckedOut", "The template is not checked out. You must first check out this template before making changes."},
            {"ExceptionMessage_System", "A technical error has occurred. Please contact the administrator:"},
            {"ExceptionMessage_Validation", "A validation error has occurred. Please correct accordingly:"},
            {"ExceptionMessage_WebServiceDataSource", "An exception has occurred in the data source. For more information, please consult the data source logs."},
            {"ExceptionMesssage_DocumentPartIsNull", "DocumentPart is null"},
            {"ExceptionType_Business", "Business exception"},
            {"ExceptionType_ExternalWebServiceInvocation", "External web service invocation exception"},
            {"ExceptionType_System", "System exception"},
            {"ExceptionType_Validation", "Validation exception"},
            {"Field_Lookup", "Lookup"},
            {"Field_No", "No"},
            {"Field_Yes", "Yes"},
            {"FileExpired", "The current license has expired."},
            {"FileNotLoaded", "No license file has been loaded."},
            {"Label_AddRule", "Add Rule"},
            {"Label_And", "And"},
            {"Label_Clear", "Clear"},
            {"Label_Condition", "Business rule: "},
            {"Label_DymanicStyle", "Dynamic style: "},
            {"Label_DynamicWordContent", "Dynamic content: "},
            {"Label_EditRule", "Edit Rule"},
            {"Label_EnterValue", "\u003cEnter default value...\u003e"},
            {"Label_ExcelContent", "Excel content: "},
            {"Label_FilePath", "File path:"},
            {"Label_FormatTag", "Format tag"},
            {"Label_GuidedCart", "Guided cart: "},
            {"Label_HtmlContent", "Html content:"},
            {"Label_Instance", "Instance"},
            {"Label_LockContent", "Lock content: "},
            {"Label_None", "None"},
            {"Label_Or", "Or"},
            {"Label_RepeatSection", "Repeating section: "},
            {"Label_Rows", " rows."},
            {"Label_RtfContent", "Rtf content:"},
            {"Label_RuleCharsAvailable", "({0} chars available)"},
            {"Label_SelectFile", "Select file"},
            {"Label_SelectTag", "Select tag"},
            {"Label_StitchContent", "Stitch content: "},
            {"Label_TableColumn", "Column {0}"},
            {"Label_TagsMerged", " tags merged successfully."},
            {"Label_TagsUsedInDocument", "tags used in the document"},
            {"Label_TemplateContent", "Template content: "},
            {"Label_UnableToConnect", "Unable to connect."},
            {"Label_WizardFiltered", "Filtered wizard content:"},
            {"Label_WizardStatic", "Static wizard content:"},
            {"Label_WizardSupporting", "Supporting documents wizard content:"},
            {"Label_WordContent", "Word content: "},
            {"LicenseFileNotValid", "Invalid license selected."},
            {"LicenseManager_EnterpriseFeatureUnavailable", "This feature is only available in the Enterprise edition of Lormevik"},
            {"MergeServer_NoEnterpiseLicense", "The current merge server is not licensed for Enterprise use."},
            {"Message_AccessDenied", "You do not have permission to access this functionality. Only {0} has/have administrative permissions on this template."},
            {"Message_AddinVersionOutOfSync", "The current version of Lormevik AddIn is out of date. Please update it to continue."},
            {"Message_BusinessRule", "Business rule"},
            {"Message_CannotNestRS", "Nested repeating sections are not allowed in SlideGen"},
            {"Message_ChartLinkBroken", "This graphs link to the original data have been broken. Please recreate the graph to associate to a datasource."},
            {"Message_ChartMissingAssociations", "All associated columns need to be selected."},
            {"Message_ChartRepeatFailed", "Failed to repeat chart associated to table \u0027{0}\u0027."},
            {"Message_ChartSelectTable", "Please select a table to associate with this chart"},
            {"Message_ChartWorkbookUpdateFail", "Failed to update the chart workbook. Detail: {0}"},
            {"Message_ColumnIndexOutOfRange", "Index out of range. The amount of columns you have mapped exceeds the amount of columns in your table."},
            {"Message_ColumnsRemoved", "All your selected columns and filters will be removed. Are you sure you want to continue?"},
            {"Message_CompletionWebServiceFail", "Web service invalid."},
            {"Message_CompletionWebServiceNotSet", "Web service not set"},
            {"Message_CompletionWebServiceSuccess", "Web service successfully attached."},
            {"Message_ConditionTextRange", "Please select a range of text first."},
            {"Message_ConfirmDeleteBreezeContent", "Are you sure you want to remove selected content?"},
            {"Message_ConfirmDeleteCondition", "Are you sure you wish to delete the business rule \u0027"},
            {"Message_ConfirmDeleteConditionEnd", "\u0027 and all the rule instances that are linked to it?"},
            {"Message_ConfirmDeleteConditionInstance", "Are you sure you wish to delete the business rule instance \u0027"},
            {"Message_ConfirmDeleteContent", "Are you sure you wish to delete the content section \u0027{0}\u0027"},
            {"Message_ConfirmDeleteDataSource", "Are you sure you wish to delete the data source \u0027"},
            {"Message_ConfirmDeleteDataTag", "Are you sure you wish to delete the data tag \u0027"},
            {"Message_ConfirmDeleteRepeat", "Are you sure you wish to delete the repeating section \u0027"},
            {"Message_ConfirmDeleteStyle", "Are you sure you wish to delete the dynamic style \u0027"},
            {"Message_ConfirmDeleteStyleEnd", "\u0027 and all the dynamic style instances that are linked to it?"},
            {"Message_ConfirmDeleteStyleInstance", "Are you sure you wish to delete the dynamic style instance \u0027"},
            {"Message_ContentSection", "Content section"},
            {"Message_ContentSectionNotFound", "The selected content section can no longer be found. Please re-select the content section."},
            {"Message_ContentSectionOld", "This template content section is too old. It does not contain enough information to be merged, please recreate it."},
            {"Message_CustomDataSource", "User-defined data source designer"},
            {"Message_DeleteLock", "Are you sure you want to delete this lock?"},
            {"Message_DeleteRule", "Are you sure you want to remove this rule item?"},
            {"Message_DeleteStartupBusinessRule", "Are you sure you want to delete this startup business rule?"},
            {"Message_DeleteStitch", "Are you sure you want to delete this stitch?"},
            {"Message_DocumentIsTemplate", "The selected document is a template. This document will be added as a template content section. Do you wish to proceed?"},
            {"Message_ErrorMergingContent", "An error has occurred while attempting to merge content section: \u0027{0}\u0027.Detail: {1} "},
            {"Message_ExcelCannotGetData", "Unable to retrieve data from excel datasource {0}"},
            {"Message_ExcelCannotGetFile", "Unable to reach excel file {0}"},
            {"Message_ExcelDataSource", "Excel data source designer"},
            {"Message_ExcelNotInstalled", "Your server does not meet the prerequisites for merging excel data sources. Please install the Microsoft Access Database Engine 2013 redistributable."},
            {"Message_FailDeleteDataSourceConditionEnd", "\u0027 is currently used in business rule: "},
            {"Message_FailDeleteDataSourceConditionRules", "Unable to delete data source. The tag \u0027{0}\u0027 is currently being used in business rule \u0027{1}\u0027."},
            {"Message_FailDeleteDataSourceEnd", "\u0027 is currently used in the template."},
            {"Message_FailDeleteDataSourceRepeatingSections", "Unable to delete data source. The table \u0027{0}\u0027 is currently being used as a repeating section."},
            {"Message_FailDeleteDataSourceStart", "Unable to delete data source. The tag \u0027"},
            {"Message_FailDeleteDataSourceTable", "Unable to delete data source. The tag \u0027{0}\u0027 is currently being used in table \u0027{1}\u0027."},
            {"Message_FailDeleteDataSourceTags", "Unable to delete data source. The tag \u0027{0}\u0027 is currently being used in the template."},
            {"Message_FieldMapping", "Field mapping"},
            {"Message_FilterColumnSelect", "Please select a column to filter first"},
            {"Message_FilterFail", "Could not filter table \u0027{0}\u0027. Filter expression \u0027{1}\u0027 failed. Detail: {2}"},
            {"Message_FormsBasedLogonFail", "Failed to connect with the specified username and password."},
            {"Message_IllegalContent", "Your selected startup type is not allowed because your template already contains certain content that is not valid with this type. Please modify your template in order to continue."},
            {"Message_ImageTagInShape", "Unable to insert an image tag into a text box or shape."},
            {"Message_InfoEnableSaveDocumentLibrary", "Enable the \u0027Save to document library\u0027 option to select a location."},
            {"Message_InfoNoTagsAvailable", "No tags available."},
            {"Message_InvalidMergeServerContent", "This template contains {0} functionality which is not available for external system calls to the merge server."},
            {"Message_InvalidStitchesForMergeServer", "The following document stitches are not valid for external system calls to the merge server:"},
            {"Message_InvalidWSDL", "Incorrect web service URL."},
            {"Message_ItemInContent", "Unable to insert a business rule inside a content section."},
            {"Message_ItemInTag", "Unable to insert a business rule inside a data tag."},
            {"Message_LearnMoreBusinessRule", "Use this screen to specify the conditions that will make up the business rule. If the condition evaluates to true, the business rule will render its content. Otherwise, the content will not be visible."},
            {"Message_LearnMoreContentSection", "Use content sections to include other templates or external resources in your document. Note that for external resources, filenames have to be shorter than 64 characters."},
            {"Message_LearnMoreCustomSourceDesigner", "This screen allows you to create a data source that will provide user defined fields which can be populated by providing values via the Lormevik API."},
            {"Message_LearnMoreExcelSourceDesigner", "This screen allows you to create a data source off an excel spreadsheet in SharePoint. You can then create tables off ranges within the spreadsheet."},
            {"Message_LearnMoreFieldMapping", "Field mapping allows you to assign the value of a field from the current list your template resides in, to a specific field of the library you have selected to store the merged template. To remove a mapping, simply select the unlink button to the right of the field."},
            {"Message_LearnMoreIgnoreCharLimit", "Ignore character limit validation"},
            {"Message_LearnMoreIgnoreCharLimitBody", "Tag names have a 20 character limit to ensure that it does not violate tag length limitations imposed by Office. By switching off the validation you could experience unexpected behaviour with some features such as repeating sections and business rules."},
            {"Message_LearnMoreOnCompletion", "Use the on-completion screen to set up a web service that will be executed when the template has merged. Specify the url of the web service, or select one from the catalogue."},
            {"Message_LearnMoreSelectListItem", "Select an item from the above list to use as sample test values for merging your data."},
            {"Message_LearnMoreSharePointBuilder", "This screen allows you to create a data source based on a SharePoint list or library. Use the tree to browse to the desired list/library and select one or more fields to view. Results can be filtered by one or more criterias."},
            {"Message_LearnMoreSQLServerDesigner", "This screen allows you to create a data source based on a SQL Server stored procedure. Enter the server and database to connect to and select one of the available stored procedures."},
            {"Message_LearnMoreStartupBusinessRule", "Use this screen to specify the conditions that will make up the business rule. If the condition evaluates to true, your startup condition will merge your template"},
            {"Message_LearnMoreStartupOptions", "These options allow you to configure when you want your template merge to execute. Merges can be executed manually or when certain SharePoint actions are performed. Use the business rules to only allow these merges to only happen if a specific criteria is met."},
            {"Message_LearnMoreWebServiceDesigner", "This screen allows you to create a data source based on a custom web service. Enter the full url of the web service ASMX to establish a connection. Methods must comply to Lormevik requirements. When applicable, a set of sample input fields are required to generate a tag set."},
            {"Message_LinkRemoteTemplateToGalleryFail", "Unable to link remote template to Template Gallery."},
            {"Message_ListEventNoStitch", "API Stitch content sections will not be available with the SharePoint list event startup option selected. Are you sure you want to continue?"},
            {"Message_ListNotFound", "The selected SharePoint list can no longer be found. Please re-select the list."},
            {"Message_NoAdministrators", "Enabling permissions requires atleast one administrator, please correct."},
            {"Message_NoInputTags", "There are no input tags available. Press \u0027Ok\u0027 to merge template."},
            {"Message_NoTagsFound", "No tags were found that match your search criteria."},
            {"Message_NotFormsBasedLogon", "Server not configured for forms based authentication mode."},
            {"Message_NoVersionsToDelete", "There are no previous versions to delete."},
            {"Message_NoWSTagInformation", "The web service call did not return any tag information."},
            {"Message_OnCompletion", "On completion"},
            {"Message_Permissions", "Only Administrators have access to all of the Lormevik functionality. If you are a designer, you will be limited from modifying existing components. If you have no roles, please ask your administrator to give you access."},
            {"Message_LormevikCheckIn", "Lormevik Generation system check in"},
            {"Message_RefreshDefaultSource", "You are about to edit the default data source. Any changes will be lost if you perform a refresh of the data source."},
            {"Message_RemoteLibraryNotFound", "The selected remote library does not exist."},
            {"Message_RepeatSectionInUse", "The repeating section contains one or more children objects. Please clear the content of the repeating section before proceeding."},
            {"Message_ReplacementsMade", " replacement(s) made."},
            {"Message_RuleAroundRepeatingSection", "Unable to create business rules over repeating sections. Click inside the repeating section to create a nested business rule."},
            {"Message_RuleAroundRule", "Unable to create new business rules over existing business rules. Click inside the existing business rule before creating the new rule to create a nested business rule."},
            {"Message_SearchCaption", "Search"},
            {"Message_SearchDone", "Lormevik has finished searching the document. "},
            {"Message_SearchItemNotFound", "The search item wasn\u0027t found."},
            {"Message_SearchItemNotReplace", "{0} items have been found inside tags, hence ignored."},
            {"Message_SectionTagInHeader", "Unable to insert a repeating section inside a header or footer."},
            {"Message_SecurityLogonFail", "Failed to execute authentication."},
            {"Message_SelectListItem", "Select list item"},
            {"Message_SelectOneOrMoreFiles", "Select one or more files"},
            {"Message_SharePointBuilder", "SharePoint builder"},
            {"Message_SiteNotFound", "One or more SharePoint sites required by this template could not be found."},
            {"Message_SQLServer", "SQL Server"},
            {"Message_StartupConditionEvaluation", "{0} evaluated to false"},
            {"Message_StartupOptions", "Startup options"},
            {"Message_StartupRules", "Startup rules"},
            {"Message_TableTagInHeader", "Unable to insert a table tag inside a document header or footer."},
            {"Message_TagInTableTag", "Unable to insert a tag inside a table tag."},
            {"Message_TagInTag", "Unable to insert a tag inside another tag"},
            {"Message_TagNotImage", "The selected tag is not of a supported type, and will not be merged."},
            {"Message_TemplateNotEditable", "To use this feature, please enable editing."},
            {"Message_UnableToSetMergeServerEvent", "This template contains the following functionality which is not available for external system calls to the merge server:"},
            {"Message_UnableToSetSharePointEvent", "This template contains the following functionality which is not available for SharePoint list event:"},
            {"Message_Validation_OnCompletionAlreadyExists", "An on-completion web service of the same name already exists."},
            {"Message_ValidationBlankFileName", "The merged template name cannot be empty."},
            {"Message_ValidationCannotDeleteRule", "Breeze business rule \u0027{0}\u0027 cannot be deleted as a static breeze document is using it in content section \u0027{1}\u0027"},
            {"Message_ValidationCannotDeleteRuleCurrentSection", "Breeze business rule \u0027{0}\u0027 cannot be deleted as a static breeze document is using it in your current content section."},
            {"Message_ValidationContentInContent", "Unable to insert a content section inside another content section."},
            {"Message_ValidationContentInHeader", "Content sections are not allowed in document headers/footers."},
            {"Message_ValidationContentInHF", "Content sections are not allowed in document headers/footers."},
            {"Message_ValidationContentInStitch", "Unable to insert a content section inside a stitch"},
            {"Message_ValidationContentInTable", "Unable to insert a content section inside a table"},
            {"Message_ValidationContentInTag", "Unable to insert a content section inside a tag"},
            {"Message_ValidationContentInTextBox", "Unable to insert a content section inside a text box."},
            {"Message_ValidationContentInTextBoxOrShape", "Unable to insert a content section inside a text box or a shape"},
            {"Message_ValidationContentIsMaster", "The template you have selected is the current master template. Please select a different content template."},
            {"Message_ValidationContentUnavailable", "The content section is no longer available."},
            {"Message_ValidationDatabaseName", "Please enter a valid database name."},
            {"Message_ValidationDataSourceInUse", "The selected data source has tags being used in this document. You will not be able to save any changes to the data source. Please remove the tags that are in use to edit the data source."},
            {"Message_ValidationDataSourceNameChange", "Your data source name has changed since you last generated your tags, please re-generate your tags before proceeding."},
            {"Message_ValidationDeleteCondition", "This condition cannot be deleted, it is being used by the following dynamic styles: {0}."},
            {"Message_ValidationDuplicateConditionName", "A business rule with the specified name already exists."},
            {"Message_ValidationDuplicateContentSection", "A content section with the same name already exists."},
            {"Message_ValidationDuplicateContentSlide", "Unable to duplicate a slide that is marked as a content section or stitch."},
            {"Message_ValidationDuplicateDataSourceName", "A data source with the specified name already exists."},
            {"Message_ValidationDuplicateLock", "A lock with the specified name already exists."},
            {"Message_ValidationDuplicateStitch", "A stitch with the specified name already exists."},
            {"Message_ValidationDuplicateTag", "The following Input Tags have the same name as Outputs Tags on the same level: \" [Conflicting Tags] \" . Please ensure that all Tags on the same level have unique names!"},
            {"Message_ValidationDuplicateTagInSameSource", "One or more tags in this datasource have conflicting names. Tag: "},
            {"Message_ValidationDuplicateTemplate", "A template with the same name has already been created."},
            {"Message_ValidationDuplicateUser", "User \u0027{0}\u0027 has already been added"},
            {"Message_ValidationDynamicPath", "Please select a tag for the dynamic path."},
            {"Message_ValidationEmptyConditionName", "Please enter a valid name for the rule."},
            {"Message_ValidationEmptyContentSectionName", "The content section name cannot be empty."},
            {"Message_ValidationEmptyDataSourceName", "Please enter a valid name for the data source."},
            {"Message_ValidationEmptyFilePath", "Please select a valid Lormevik data source file to import."},
            {"Message_ValidationEmptyLockName", "The lock name cannot be empty."},
            {"Message_ValidationEmptyName", "Please supply a name"},
            {"Message_ValidationEmptyRepeatingTable", "Please select a valid repeating table before proceeding."},
            {"Message_ValidationEmptyStitchName", "The stitch name cannot be empty."},
            {"Message_ValidationEmptyStyleName", "Please enter a valid name for the style."},
            {"Message_ValidationEmptyTableName", "Please enter a valid name for the table"},
            {"Message_ValidationEmptyTableTag", "The table tag \u0027{0}\u0027 does not contain any child tags. Please create one or more child tags before proceeding."},
            {"Message_ValidationEmptyTagName", "The field name cannot be empty."},
            {"Message_ValidationEmptyTemplateName", "The template name cannot be empty."},
            {"Message_ValidationExcelDataType", "Failed to retrieve data for table \u0027{0}\u0027. Not all values for column \u0027{1}\u0027 were of type \u0027{2}\u0027"},
            {"Message_ValidationExcelRange", "Please select a valid selection range first."},
            {"Message_ValidationException", "Could not find style \u0027{0}\u0027 in the template"},
            {"Message_ValidationExpectedDataType", "Data tag \u0027{0}\u0027 was expecting a value of type \u0027{1}\u0027"},
            {"Message_ValidationFileNotFound", "Following user document is inaccessible or deleted : "},
            {"Message_ValidationFolderDoesNotExist", "The path \u0027{0}\u0027 does not exist"},
            {"Message_ValidationIllegalCharsCompletionCatalogue", "The web service name contains one or more illegal characters."},
            {"Message_ValidationIllegalCharsConditionCriteria", "One or more of the criteria fields present for this condition contains illegal characters."},
            {"Message_ValidationIllegalCharsConditionName", "The rule name contains one or more illegal characters."},
            {"Message_ValidationIllegalCharsDataSourceName", "The data source name contains one or more illegal characters."},
            {"Message_ValidationIllegalCharsFileName", "The merged template name field contains one or more characters that are not valid in a file name."},
            {"Message_ValidationIllegalCharsName", "Your name contains one or more illegal characters. "},
            {"Message_ValidationIllegalCharsRepeatingSectionName", "The repeating section name contains one or more illegal characters."},
            {"Message_ValidationIllegalCharsTableName", "The table name contains one or more illegal characters."},
            {"Message_ValidationIllegalContentSectionName", "The content section name contains one or more illegal characters."},
            {"Message_ValidationIllegalDataType", "Tag \u0027{0}\u0027 has an invalid type of \u0027{1}\u0027"},
            {"Message_ValidationIllegalLockName", "The name of the lock contains one or more illegal characters."},
            {"Message_ValidationIllegalStitchName", "The name of the stitch contains one or more illegal characters."},
            {"Message_ValidationIllegalTagName", "The name of the tag contains one or more illegal characters."},
            {"Message_ValidationImageInChart", "Unable to insert an image into a chart"},
            {"Message_ValidationImageInContent", "Unable to insert an image into a content section"},
            {"Message_ValidationImageInShape", "Unable to insert an image tag into a text box or shape."},
            {"Message_ValidationImageInStitch", "Unable to insert an image into a stitch"},
            {"Message_ValidationImageInTag", "Unable to insert an image into a data tag"},
            {"Message_ValidationImageTagSelected", "Image tags are not permitted."},
            {"Message_ValidationIncompatibleTypes", "Lormevik does not support custom or office generated content holders, please remove them from the document."},
            {"Message_ValidationIncorrectDataSourceMarkup", "One or more of your tags is/are not well formed and were removed from the datasource, please re-add them."},
            {"Message_ValidationInputValueTypeIncorrect", "The input value is not of the correct type for tag: "},
            {"Message_ValidationInvalidBoolean", "String was not recognized as a valid Boolean.Couldn\u0027t store {0} in {1}.  Expected values are True or False."},
            {"Message_ValidationInvalidConditionValueType", "One or more of the supplied input values are not of the correct type. Tag: "},
            {"Message_ValidationInvalidDataType", "Please select a datatype."},
            {"Message_ValidationInvalidDateTime", "String was not recognized as a valid DateTime.Couldn\u0027t store {0} in {1}.  Expected type is DateTime."},
            {"Message_ValidationInvalidDynamicContentTag", "Please select a valid dynamic content tag before proceeding."},
            {"Message_ValidationInvalidLibraryType", "A remote template can only be imported in a document library. The specified url is not a document library"},
            {"Message_ValidationInvalidLibraryTypeCreate", "A remote template can only be created in a document library. The specified url is not a document library."},
            {"Message_ValidationInvalidMappedType", "One or more of the input tags are linked to fields with incorrect data types. Tag: "},
            {"Message_ValidationInvalidQTF", "The QTF file you have selected is not valid. "},
            {"Message_ValidationInvalidQTFHeader", "QTF files are required to start with a \u003cData\u003e tag."},
            {"Message_ValidationInvalidQTFTable", "Unable to parse table \u0027{0}\u0027. "},
            {"Message_ValidationInvalidQTFTagType", "The tag \u0027{0}\u0027 does not have a valid data type specified. "},
            {"Message_ValidationInvalidSelection", "Your current selection does not start and end inside the same Lormevik object. Please correct this in order to add a new Lormevik object."},
            {"Message_ValidationInvalidTagSelected", "Please select a valid tag."},
            {"Message_ValidationInvalidTagSelected1", "Please select a valid tag."},
            {"Message_ValidationItemsInRepeatingSection", "The repeating section contains one or more Lormevik items. Please delete these items before removing the repeating section."},
            {"Message_ValidationK2ExistingDataSources", "The template contains one or more data sources. Please remove these before associating with the K2 SmartObject."},
            {"Message_ValidationLockInChart", "Unable to insert a lock into a chart"},
            {"Message_ValidationLockInContent", "Unable to insert a lock into a content section"},
            {"Message_ValidationLockInRepeat", "Unable to insert a lock into a repeating section"},
            {"Message_ValidationLockInStitch", "Unable to insert a lock into a stitch"},
            {"Message_ValidationLockInTag", "Unable to insert a lock into a data tag"},
            {"Message_ValidationLongContentSectionName", "The name of the content section may not be longer than 64 characters."},
            {"Message_ValidationLongFileName", "The name of the document may not be longer than 48 characters."},
            {"Message_ValidationLongLockName", "The name of the lock may not be longer than 48 characters."},
            {"Message_ValidationLongStitchName", "The name of the stitch may not be longer than 48 characters."},
            {"Message_ValidationMasterInContent", "The selected content template contains a reference to the current template as a content section."},
            {"Message_ValidationNameTooLong", "Your name is too long. It may only contain be {0} characters"},
            {"Message_ValidationNestedObjects", "Unable to insert this type of object inside another Lormevik object"},
            {"Message_ValidationNoAssociatedLookupItem", "Cannot find associated lookup item for stitch \u0027{0}\u0027"},
            {"Message_ValidationNoBaseDocumentSelected", "Please select a valid document to create your new template."},
            {"Message_ValidationNoBaseTemplate", "Please select a template before proceeding."},
            {"Message_ValidationNoBaseTemplateSelected", "Please select a valid base template to create your new template."},
            {"Message_ValidationNoContentSection", "Please select a valid content section before proceeding."},
            {"Message_ValidationNoCriteriaSPS", "Please enter a criteria. No criteria set for expression:"},
            {"Message_ValidationNoFieldsSelected", "Please select one or more fields."},
            {"Message_ValidationNoHostService", "Please enter the URL of your K2 host service before proceeding."},
            {"Message_ValidationNoListSelected", "Please select a list."},
            {"Message_ValidationNoLookupField", "Please select a lookup field item"},
            {"Message_ValidationNoMultiLookupTag", "Please select a multiple lookup tag before proceeding."},
            {"Message_ValidationNoOutputTags", "The data source must contain at least one output tag."},
            {"Message_ValidationNoRules", "At least one or more valid rule items are required to create a business rule."},
            {"Message_ValidationNoSmartService", "Please enter the URL of you DocGeneration SmartObject service before proceeding."},
            {"Message_ValidationNoStorage", "Invalid storage location. Please select a valid location to store the template before proceeding."},
            {"Message_ValidationNoTablesSelected", "Please select a table"},
            {"Message_ValidationNoTags", "There are no tags available to test."},
            {"Message_ValidationNotTested", "The data source has not been tested yet. Please test before proceeding."},
            {"Message_ValidationNoUniqueTagId", "Could not generate a unique tag ID"},
            {"Message_ValidationNoUsernameDomain", "Please enter a valid username and domain before proceeding."},
            {"Message_ValidationNoWorksheets", "There are no valid worksheets available."},
            {"Message_ValidationNullValues", "One or more of the tags generated by the test returned a NULL value."},
            {"Message_ValidationOCNameEmpty", "The on-completion web service name cannot be empty."},
            {"Message_ValidationOCNoSelection", "No on-completion web service has been selected."},
            {"Message_ValidationOneMandatoryOnly", "Please select only one mandatory document or enable the \"Can contain multiple selections\" option to allow multiple documents"},
            {"Message_ValidationOneStaticOnly", "Please select only ONE static document or enable the \"Can contain multiple selections\" option to allow multiple documents"},
            {"Message_ValidationOutputFieldsCount", "Please select at least one output field."},
            {"Message_ValidationRepeatInContent", "Unable to insert a repeating section into a content section"},
            {"Message_ValidationRepeatInHF", "Unable to insert a repeating section inside a header or footer."},
            {"Message_ValidationRepeatInStitch", "Unable to insert a repeating section into a stitch"},
            {"Message_ValidationRepeatInTable", "Unable to insert a repeating section into a table"},
            {"Message_ValidationRepeatInTag", "Unable to insert a repeating section into a data tag"},
            {"Message_ValidationReplaceString", "Please select a replacement tag."},
            {"Message_ValidationRequiredFieldsMissing", "One or more fields required by this content template does not exist in the current list. Tag: "},
            {"Message_ValidationRuleAroundTextBoxOrShape", "Unable to insert a business rule around a textbox or shape."},
            {"Message_ValidationRuleInChart", "Unable to insert a business rule inside a chart"},
            {"Message_ValidationRuleInContent", "Unable to insert a business rule inside a content section."},
            {"Message_ValidationRuleInStitch", "Unable to insert a business rule inside a stitch"},
            {"Message_ValidationRuleInTag", "Unable to insert a business rule inside a data tag."},
            {"Message_ValidationRuleInTextBox", "Unable to insert a rule inside a text box."},
            {"Message_ValidationRuleNameNotAllowed", "This rule is not allowed."},
            {"Message_ValidationRulesInRepeatingSection", "The repeating section contains one or more business rules. Please delete these rules before removing the repeating section."},
            {"Message_ValidationScheduleItemUsed", "The template has already been associated with a schedule on this item."},
            {"Message_ValidationScheduleViewUsed", "The template has already been associated with a schedule on this view."},
            {"Message_ValidationSearchString", "Please enter a value to search for."},
            {"Message_ValidationSelectFile", "Please select a valid file before proceeding."},
            {"Message_ValidationSelectOneSearchOption", "Please select atleast one search option"},
            {"Message_ValidationSelectSectionType", "Please select a section type"},
            {"Message_ValidationSelectSmartObject", "Please select a K2 SmartObject before proceeding."},
            {"Message_ValidationSelectStaticDocument", "Please select at least one static document."},
            {"Message_ValidationSelectValue", "Please select a value for input field: "},
            {"Message_ValidationServerNameEmpty", "Please enter a valid server name."},
            {"Message_ValidationSpaceDataSourceName", "The data source name cannot contain any spaces."},
            {"Message_ValidationSpaceInFieldName", "Field names cannot contain spaces. Please remove any spaces before proceeding."},
            {"Message_ValidationSpaceInTableName", "Table names cannot contain spaces. Please remove any spaces before proceeding."},
            {"Message_ValidationSpaceInTagName", "One or more tags have names containing spaces. Please remove spaces from tag names before proceeding."},
            {"Message_ValidationStitchInContent", "Unable to insert a stitch into a content section"},
            {"Message_ValidationStitchInHF", "Unable to insert a stitch into a header or footer"},
            {"Message_ValidationStitchInRepeat", "Unable to insert a stitch into a repeating section"},
            {"Message_ValidationStitchInStitch", "Unable to insert a stitch into another stitch"},
            {"Message_ValidationStitchInTag", "Unable to insert a stitch into a data tag"},
            {"Message_ValidationStitchInTextBoxOrShape", "Unable to insert a stitch into a text box or a shape"},
            {"Message_ValidationStyleAroundTextBoxOrShape", "Unable to insert a dynamic style around a textbox or shape."},
            {"Message_ValidationStyleInChart", "Unable to insert a dynamic style inside a chart"},
            {"Message_ValidationStyleInContent", "Unable to insert a dynamic style inside a content section."},
            {"Message_ValidationStyleInStitch", "Unable to insert a dynamic style inside a stitch"},
            {"Message_ValidationStyleInTag", "Unable to insert a dynamic style inside a data tag."},
            {"Message_ValidationStyleName", "A dynamic style with this name already exists"},
            {"Message_ValidationStyleNotFound", "Cannot find style \u0027{0}\u0027"},
            {"Message_ValidationStyleSelectCondition", "Please select a business rule"},
            {"Message_ValidationStyleSelectCustomStyle", "Please select a custom font"},
            {"Message_ValidationStyleSelectOfficeStyle", "Please select a office style"},
            {"Message_ValidationTableInHF", "Unable to insert a table tag inside a document header or footer."},
            {"Message_ValidationTableTagDynamicContent", "Table tags may only be used when the content section is being added to a repeating section."},
            {"Message_ValidationTableTagSelected", "Table tags are not permitted."},
            {"Message_ValidationTagInChart", "Unable to insert a tag inside a chart"},
            {"Message_ValidationTagInContent", "Unable to insert a tag inside a content section"},
            {"Message_ValidationTagInInvalidRepeat", "Unable to insert a tag from a table that is not related to the repeating section"},
            {"Message_ValidationTagInInvalidTable", "This tag does not belong to this table"},
            {"Message_ValidationTagInRepeat", "Unable to insert a tag inside a repeating section from a different datasource"},
            {"Message_ValidationTagInStitch", "Unable to insert a tag inside a stitch"},
            {"Message_ValidationTagInTag", "Unable to insert a tag inside another tag."},
            {"Message_ValidationTagNameExists", "A tag with the specified name already exists."},
            {"Message_ValidationTagNameTooLong", "Tag name is too long for {0}. It may only contain 20 characters."},
            {"Message_ValidationTestOnCompletion", "The \u0027on completion\u0027 web service has been enabled but not tested successfully. Please test the web service before proceeding."},
            {"Message_ValidationUsedRepeatSection", "The selected table is already being used as a repeating section in this template."},
            {"Message_ValidationVersioningNotEnabled", "This document library does not have versioning enabled, in order to use this document library for templates, please enable versioning"},
            {"Message_WebService", "Web service designer"},
            {"Name_AdministratorPermission", "Administrator"},
            {"Name_DesignerPermission", "Designer"},
            {"Name_ExcelDataSource", "Excel data source"},
            {"Name_ItemAddedRule", "Item Added Startup Rule"},
            {"Name_ItemUpdatedRule", "Item Updated Startup Rule"},
            {"Name_LookupContentSection", "Lookup field content section"},
            {"Name_ManualRule", "Manual Startup Rule"},
            {"Name_NoPermission", "None"},
            {"Name_PowerPointContentSection", "PowerPoint presentation content section"},
            {"Name_PresentationContentSection", "PowerPoint presentation content section"},
            {"Name_SharePointDataSource", "SharePoint data source"},
            {"Name_SQLDataSource", "SQL Server data source"},
            {"Name_UnattainablePermission", "Unattainable"},
            {"Name_WebServiceDataSource", "Web service data source"},
            {"Name_WordContentSection", "Word document content section"},
            {"LormevikAssemblyInvokeException", "Assembly invoke exception"},
            {"LormevikAssemblyLoadException", "Assembly load exception"},
            {"LormevikBusinessException", "Business exception"},
            {"LormevikLicenseFileException", "The license file is corrupt."},
            {"LormevikSystemException", "System exception"},
            {"LormevikValidationException", "Validation exception"},
            {"ServerNotLicensed", "This server is not licensed for Lormevik use."},
            {"SiteCounterGlobalVariableNotSet", "Global counter not set."},
            {"Sorting_Ascending", "Ascending"},
            {"Sorting_Descending", "Descending"},
            {"SP_ModifiedBy", "Modified By"},
            {"SP_ModifiedField", "Modified"},
            {"SQLConnection_Manual", "Specify a connection string"},
            {"SQLConnection_Wizard", "Supply a server name and database"},
            {"StartupOption_DocumentAssemblyWizard", "Document Assembly Wizard"},
            {"StartupOption_K2Process", "Workflow process"},
            {"StartupOption_MergeServerAPI", "External system call to Merge Server"},
            {"StartupOption_SharePointAPI", "External system call to SharePoint"},
            {"StartupOption_SharePointList", "SharePoint list event"},
            {"StringFormats_LowerCase", "lower case"},
            {"StringFormats_PreviewText", "this is a string tag. HOW WOULD YOU LIKE TO FORMAT IT?"},
            {"StringFormats_SentenceCase", "Sentence case"},
            {"StringFormats_TitleCase", "Title Case"},
            {"StringFormats_UpperCase", "UPPER CASE"},
            {"SystemException_DataTableComputeFail", "Failed to {0} column \u0027{1}\u0027 in table \u0027{2}\u0027."},
            {"SystemException_NoFormat", "No format available to match selected type."},
            {"SystemException_RPNParser_InvalidArgument", "Invalid argument."},
            {"SystemException_RPNParser_InvalidCombination", "Invalid combination of ExpressionType value."},
            {"SystemException_RPNParser_TypeUnhandled", "Type unhandled."},
            {"SystemException_RPNParser_UnknownOperator", "Unknown operator."},
            {"SystemException_RPNParser_UnmatchedBraces", "Unmatched braces."},
            {"SystemException_RPNParser_UnsupportedArithmetic", "Unsupported arithmetic operation."},
            {"SystemException_RPNParser_UnsupportedComparison", "Unsupported comparison operation."},
            {"SystemException_RPNParser_UnsupportedLogical", "Unsupported logical operation."},
            {"SystemException_WebServiceInfo_NoUrlProvided", "No Url has been provided."},
            {"TemplateStatus_CannotMerge", "Criteria not met"},
            {"TemplateStatus_Completed", "Completed"},
            {"TemplateStatus_ErrorOccured", "Error occurred"},
            {"TemplateStatus_InProgress", "In progress"},
            {"TemplateStatus_Paused", "Paused"},
            {"ValidLicenseCountExceeded", "The installation license count has been exceeded."},
            {"Warning_EditDataSource", "Modifying an existing data source may negatively impact on the successful generation of this template, you will be required to make appropriate corrections manually.  Are you sure you wish to continue?"},
            {"Warning_SqlDataSource", "The following Input Tags have the same name as Outputs Tags on a different level: \" [Conflicting Tags]\" . This may result in the incorrect data being inserted into these tags when your document is merged. Are you sure you wish to continue?"},
            {"WASConversionFormat_None", "None"},
            {"WebServiceInvokeException", "Web service invocation exception"},
            {"WordAutomationServicesNotInstalled", "Word Automation Services is not available."},
        };

        #endregion
    }
}
