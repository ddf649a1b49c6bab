/*
 * Holds a user and a template permission level, and converts that level to and from a localized
 * display name. GetTemplatePermission maps the enum to a resource string for the given culture.
 * SetTemplatePermissions reverses this by comparing the text with the same resource strings, so
 * both calls must use the same culture for a round trip.
 */
#region

using System;
using System.Globalization;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SystemFramework.Exceptions;
using static Lormevik.Generation.Common.Enumerations;

#endregion

namespace Lormevik.SlideGen.Contracts
{
	[Serializable]
	public class Permissions
	{
		public User User { get; set; }
		public TemplatePermission TemplatePermission { get; set; }

		public Permissions()
		{
			User = new User();
			// New instances start at Unauthaurised, a value SetTemplatePermissions can never set
			// again.
			TemplatePermission = TemplatePermission.Unauthaurised;
		}

		public String GetTemplatePermission(CultureInfo cultureInfo)
		{
			if (TemplatePermission == TemplatePermission.Unauthaurised)
			{
				return ResourceManager.GetGlobalResourceObject("Name_UnattainablePermission", cultureInfo);
			}
			if (TemplatePermission == TemplatePermission.Designer)
			{
				return ResourceManager.GetGlobalResourceObject("Name_DesignerPermission", cultureInfo);
			}
			if (TemplatePermission == TemplatePermission.Administrator)
			{
				return ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", cultureInfo);
			}
			// Any other value, such as None, shows the no-permission name.
			return ResourceManager.GetGlobalResourceObject("Name_NoPermission", cultureInfo);
		}

		public void SetTemplatePermissions(string templatePermission, CultureInfo cultureInfo)
		{
			if (templatePermission == ResourceManager.GetGlobalResourceObject("Name_DesignerPermission", cultureInfo))
			{
				TemplatePermission = TemplatePermission.Designer;
				return;
			}
			if (templatePermission == ResourceManager.GetGlobalResourceObject("Name_AdministratorPermission", cultureInfo))
			{
				TemplatePermission = TemplatePermission.Administrator;
				return;
			}
			// Text that matches neither name becomes None, and the comparison is exact. For
			// example, the display name produced for Unauthaurised maps back to None, not to
			// Unauthaurised.
			TemplatePermission = TemplatePermission.None;
		}
	}
}
