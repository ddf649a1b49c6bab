using System;
using Lormevik.Generation.Common;
using System.Globalization;
using Lormevik.SystemFramework.Exceptions;
using static Lormevik.Generation.Common.Enumerations;

namespace Lormevik.DocGen.Contracts
{
   /// <summary>
   /// Permissions Class
   /// </summary>
   [Serializable]
   public class Permissions
   {
      /// <summary>
      /// Initializes a new instance of the Permissions class.
      /// </summary>
      public Permissions()
      {
         User = new User();
         // A new instance starts at UNATTAINABLE, not at NO_CODE_ACCESS.
         this.TemplatePermission = TemplatePermission.UNATTAINABLE;
      }

      /// <summary>
      /// Gets or sets the User
      /// </summary>
      public User User { get; set; }

      /// <summary>
      /// Gets or sets the Template Permisson
      /// </summary>
      public TemplatePermission TemplatePermission { get; set; }

      /// <summary>
      /// Gets the template Permission
      /// </summary>
      /// <returns>string</returns>
      public string GetTemplatePermission(CultureInfo cultureInfo)
      {
         switch (this.TemplatePermission)
         {
            case TemplatePermission.UNATTAINABLE:
               return ResourceManager.GetGlobalResourceObject("Name_UnattainablePermission", cultureInfo);
            case TemplatePermission.DESIGNER:
               return ResourceManager.GetGlobalResourceObject("Name_DesignerPermission", cultureInfo);
            case TemplatePermission.ADMINISTRATOR:
               return ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", cultureInfo);
            // Any other value, including NO_CODE_ACCESS, shows the no-permission text.
            default:
               return ResourceManager.GetGlobalResourceObject("Name_NoPermission", cultureInfo);
         }
      }

      /// <summary>
      /// Set the Template Permission
      /// </summary>
      /// <param name="templatePermission">Template Permission</param>
      public void SetTemplatePermissions(String templatePermission, CultureInfo cultureInfo)
      {
         // Matches the localized display name for the given culture, so the text must come from
         // the same culture and be an exact, case-sensitive match.
         if (templatePermission == ResourceManager.GetGlobalResourceObject("Name_DesignerPermission", cultureInfo))
         {
            this.TemplatePermission = TemplatePermission.DESIGNER;
         }
         else if (templatePermission == ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", cultureInfo))
         {
            this.TemplatePermission = TemplatePermission.ADMINISTRATOR;
         }
         else
         {
            // Anything unrecognised, including the unattainable name and null, becomes
            // NO_CODE_ACCESS.
            this.TemplatePermission = TemplatePermission.NO_CODE_ACCESS;
         }
      }
   }
}
