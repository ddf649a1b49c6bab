namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// Class holds all the features available in Lormevik.
   /// </summary>
   public class LormevikFeatureName
   {
      /// <summary>
      /// Details of all content sections
      /// </summary>
      public class ContentSection
      {
         /// <summary>
         /// Title
         /// </summary>
         public const string Title = "Content Sections";

         /// <summary>
         /// API Stitching
         /// </summary>
         public const string APIStitching = "API Stitching";

         /// <summary>
         /// Lookup Stitching
         /// </summary>
         public const string LookupStitching = "Lookup Stitching";
      
         /// <summary>
         /// Word
         /// </summary>
         public const string WordDocument = "Word";
      
         /// <summary>
         /// Template
         /// </summary>
         public const string Template = "Template";

         /// <summary>
         /// Wizard
         /// </summary>
         public const string Wizard = "Wizard";
      }

      /// <summary>
      /// Details of all data sources
      /// </summary>
      public class DataSources
      {
         /// <summary>
         /// Title
         /// </summary>
         public const string Title = "Data Sources";
      
         /// <summary>
         /// Excel
         /// </summary>
         public const string Excel = "Excel";

         /// <summary>
         /// SharePoint
         /// </summary>
         public const string SharePoint = "SharePoint";

         /// <summary>
         /// SQLServer
         /// </summary>
         public const string SQLServer = "SQL Server";

         /// <summary>
         /// UserDefined
         /// </summary>
         public const string UserDefined = "User Defined";
      
         /// <summary>
         /// WebServices
         /// </summary>
         public const string WebServices = "Web services";

         /// <summary>
         /// SmartObject
         /// </summary>
         public const string SmartObject = "K2 SmartObject";
      }
   }
}
