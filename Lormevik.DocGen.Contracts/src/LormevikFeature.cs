/*
 * Builds two feature lists, one for content sections and one for data sources, for a given startup
 * type. Each static builder creates its features by name, sets Available from a fixed table chosen
 * by the startup type, adds them in a set order, and then asks each feature to check itself
 * against the supplied sections and sources. That check matches the feature's Name to a case and
 * sets InUse when at least one section or source has the matching type string. Both lists are
 * passed to every check, but a content-section feature only looks at sections and a data-source
 * feature only at sources.
 */
using System.Collections.Generic;
using System.Linq;
using static Lormevik.Generation.Common.Enumerations;

namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// Lormevik feature definition
   /// </summary>
   public class LormevikFeature
   {
      /// <summary>
      /// Name of the feature.
      /// </summary>
      public string Name;
      /// <summary>
      /// Determines if the feature is being used by the current list.
      /// </summary>
      public bool InUse;
      /// <summary>
      /// Determines if the feature is available.
      /// </summary>
      public bool Available;

      /// <summary>
      /// Initializes the new instance of the class.
      /// </summary>
      /// <param name="name">Name of the feature.</param>
      public LormevikFeature(string name)
      {
         // Only the name is set here; Available and InUse stay false until a builder or the in-use
         // check sets them.
         Name = name;
      }

      /// <summary>
      /// Determines if the feature is being used by the current list.
      /// </summary>
      /// <param name="contentSections"></param>
      /// <param name="dataSources"></param>
      public void CheckLormevikFeatureInUse(List<ContentSection> contentSections, List<DataSourceBase> dataSources)
      {
         // This filter runs for every feature, including data-source ones, so contentSections must
         // be non-null even when only data sources matter. Types are compared against the enum
         // member's name, for example "CCSMULTIPLE".
         var multipleContentSections = contentSections.Where(cs => cs.Type == CCSType.CCSMULTIPLE.ToString()).ToList();

         // A name that matches no case leaves InUse as it was. No case ever sets InUse back to
         // false, so a repeated call can only keep it true or turn it true.
         switch (Name)
         {
            case LormevikFeatureName.ContentSection.APIStitching:
               // The foreach casts each element, so every section whose Type is the
               // multiple-documents value must really be a MultipleDocumentsContentSection, or the
               // loop throws InvalidCastException.
               foreach (MultipleDocumentsContentSection multple in multipleContentSections)
               {
                  if (multple.StitchType == StitchTypeDocGen.API)
                  {
                     InUse = true;
                     // This break leaves only the foreach once one match is found; the break after
                     // the loop ends the switch case.
                     break;
                  }
               }
               break;

            case LormevikFeatureName.ContentSection.LookupStitching:
               foreach (MultipleDocumentsContentSection multple in multipleContentSections)
               {
                  // Lookup stitching is recognised by the REPORT stitch type, not by a stitch type
                  // named after lookup.
                  if (multple.StitchType == StitchTypeDocGen.REPORT)
                  {
                     InUse = true;
                     break;
                  }
               }
               break;

            case LormevikFeatureName.ContentSection.Template:
               var templateContentSections = contentSections.Where(cs => cs.Type == CCSType.CCSTEMPLATE.ToString()).ToList();
               // A single template section is enough; for example, one CCSTEMPLATE section among
               // ten others gives a count of 1 and sets InUse.
               if (templateContentSections.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.ContentSection.WordDocument:
               var worddocContentSections = contentSections.Where(cs => cs.Type == CCSType.CCSDOC.ToString()).ToList();
               if (worddocContentSections.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.ContentSection.Wizard:
               // Any of the three wizard section types counts, so one CCSWIZFIL section alone
               // marks the wizard feature in use.
               var wizardContentSections = contentSections.Where(cs => cs.Type == CCSType.CCSWIZSUP.ToString() ||
                                                                       cs.Type == CCSType.CCSWIZSTA.ToString() ||
                                                                       cs.Type == CCSType.CCSWIZFIL.ToString()).ToList();
               if (wizardContentSections.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.Excel:
               // Each data source must have a non-null DataProvider, or this lambda throws
               // NullReferenceException. The provider's Type string is compared against the enum
               // name, for example "XLS".
               var excelDataSources = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.XLS.ToString()).ToList();
               if (excelDataSources.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.UserDefined:
               // The user-defined feature matches providers whose Type is "UDF".
               var udfDataSources = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.UDF.ToString()).ToList();
               if (udfDataSources.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.SQLServer:
               var dbDataSources = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.DB.ToString()).ToList();
               if (dbDataSources.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.SharePoint:
               var sharePointData = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.SPW.ToString()).ToList();
               if (sharePointData.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.WebServices:
               var webservicesData = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.WEB.ToString()).ToList();
               if (webservicesData.Count > 0)
               {
                  InUse = true;
               }
               break;

            case LormevikFeatureName.DataSources.SmartObject:
               var smartObjectsData = dataSources.Where(ds => ds.DataProvider.Type == DataProviderType.SMO.ToString()).ToList();
               if (smartObjectsData.Count > 0)
               {
                  InUse = true;
               }
               break;
         }
      }

      /// <summary>
      /// Gets all content sections list and determines if the feature is available and in use.
      /// </summary>
      /// <param name="startupType">Type of the current startup.</param>
      /// <param name="contentSections">List of all content sections.</param>
      /// <param name="dataSources">List of all data sources.</param>
      /// <returns></returns>
      public static List<LormevikFeature> GetContentSectionDetails(StartupType startupType,
                                                                List<ContentSection> contentSections,
                                                                List<DataSourceBase> dataSources)
      {
         List<LormevikFeature> featuresList = new List<LormevikFeature>();

         LormevikFeature apiStitching = new LormevikFeature(LormevikFeatureName.ContentSection.APIStitching);
         LormevikFeature lookupStitching = new LormevikFeature(LormevikFeatureName.ContentSection.LookupStitching);
         LormevikFeature template = new LormevikFeature(LormevikFeatureName.ContentSection.Template);
         LormevikFeature wordDocument = new LormevikFeature(LormevikFeatureName.ContentSection.WordDocument);
         LormevikFeature wizard = new LormevikFeature(LormevikFeatureName.ContentSection.Wizard);
         // A startup type with no case here leaves all five features unavailable. For example,
         // SHAREFORM makes only API stitching and Template available, while WIZARD is the only
         // type that makes the wizard feature available.
         switch (startupType)
         {
            case StartupType.DOCGEN:
               apiStitching.Available = false;
               lookupStitching.Available = true;
               template.Available = true;
               wordDocument.Available = true;
               wizard.Available = false;
               break;
            case StartupType.DOCGENWORD:
            // DOCGENWORD falls through to FULL, so both get the same table.
            case StartupType.FULL:
               apiStitching.Available = true;
               lookupStitching.Available = true;
               template.Available = true;
               wordDocument.Available = true;
               wizard.Available = false;
               break;
            case StartupType.SHAREFORM:
               apiStitching.Available = true;
               lookupStitching.Available = false;
               template.Available = true;
               wordDocument.Available = false;
               wizard.Available = false;
               break;
            case StartupType.WIZARD:
               apiStitching.Available = false;
               lookupStitching.Available = true;
               template.Available = true;
               wordDocument.Available = true;
               wizard.Available = true;
               break;
         }

         // The add order fixes the order of the returned list: API stitching, lookup stitching,
         // template, Word, wizard.
         featuresList.Add(apiStitching);
         featuresList.Add(lookupStitching);
         featuresList.Add(template);
         featuresList.Add(wordDocument);
         featuresList.Add(wizard);

         // The in-use check runs whether or not the feature is available, so a feature can come
         // back with Available false and InUse true.
         foreach (LormevikFeature lormevikFeature in featuresList)
         {
            lormevikFeature.CheckLormevikFeatureInUse(contentSections, dataSources);
         }

         return featuresList;
      }

      /// <summary>
      /// Gets all data sources list and determines if the feature is available and in use.
      /// </summary>
      /// <param name="startupType">Type of the current startup.</param>
      /// <param name="contentSections">List of all content sections.</param>
      /// <param name="dataSources">List of all data sources.</param>
      /// <returns></returns>
      public static List<LormevikFeature> GetDataSourceDetails(StartupType startupType,
                                                            List<ContentSection> contentSections,
                                                            List<DataSourceBase> dataSources)
      {
         List<LormevikFeature> featuresList = new List<LormevikFeature>();
          
         LormevikFeature excel = new LormevikFeature(LormevikFeatureName.DataSources.Excel);
         LormevikFeature sqlServer = new LormevikFeature(LormevikFeatureName.DataSources.SQLServer);
         LormevikFeature sharePoint = new LormevikFeature(LormevikFeatureName.DataSources.SharePoint);
         LormevikFeature userDefined = new LormevikFeature(LormevikFeatureName.DataSources.UserDefined);
         LormevikFeature webServices = new LormevikFeature(LormevikFeatureName.DataSources.WebServices);
         LormevikFeature smartObject = new LormevikFeature(LormevikFeatureName.DataSources.SmartObject);
         // DOCGEN and WIZARD share one data-source table. It differs from the DOCGENWORD and FULL
         // table only in that user-defined sources are unavailable.
         switch (startupType)
         {
            case StartupType.DOCGEN:
            case StartupType.WIZARD:
               excel.Available = true;
               sqlServer.Available = true;
               sharePoint.Available = true;
               userDefined.Available = false;
               webServices.Available = true;
               smartObject.Available = true;
               break;
            case StartupType.DOCGENWORD:
            case StartupType.FULL:
               excel.Available = true;
               sqlServer.Available = true;
               sharePoint.Available = true;
               userDefined.Available = true;
               webServices.Available = true;
               smartObject.Available = true;
               break;
            // SHAREFORM is the reverse of DOCGEN and WIZARD: only user-defined sources are
            // available.
            case StartupType.SHAREFORM:
               excel.Available = false;
               sqlServer.Available = false;
               sharePoint.Available = false;
               userDefined.Available = true;
               webServices.Available = false;
               smartObject.Available = false;
               break;
         }

         // The returned order is Excel, SQL Server, SharePoint, user-defined, web services, then
         // the smart object feature. It follows these Add calls, not the order of the cases in the
         // in-use check.
         featuresList.Add(excel);
         featuresList.Add(sqlServer);
         featuresList.Add(sharePoint);
         featuresList.Add(userDefined);
         featuresList.Add(webServices);
         featuresList.Add(smartObject);

         // As with content sections, availability does not gate this check. The content sections
         // are passed in too, so they must be non-null here as well, because the check filters
         // them first.
         foreach (LormevikFeature lormevikFeature in featuresList)
         {
            lormevikFeature.CheckLormevikFeatureInUse(contentSections, dataSources);
         }

         return featuresList;
      }
   }
}
