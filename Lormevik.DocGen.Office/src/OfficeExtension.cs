using System.Globalization;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Lormevik.Generation.Common;

using ResourceManager = Lormevik.Generation.Common.ResourceManager;

namespace Lormevik.DocGen.Office
{
    public static class OfficeExtension
    {
        public static string EncodeXmlString(this string value)
        {
            return Tools.EncodeXmlString(value);
        }

        public static string DecodeXmlString(this string value)
        {
            return Tools.DecodeXmlString(value);
        }

        /// <summary>
        /// Each known authentication type maps to a localized display name, and an unknown type
        /// gives an empty string. The cultureInfo parameter is not used; CurrentCulture is.
        /// </summary>
        public static string Display(this UserSecurity.AuthenticationType authenticationType, CultureInfo cultureInfo)
        {
            if (authenticationType == UserSecurity.AuthenticationType.Windows)
            {
                return ResourceManager.GetGlobalResourceObject("AuthenticationType_Windows", CultureInfo.CurrentCulture);
            }

            if (authenticationType == UserSecurity.AuthenticationType.Formsbased)
            {
                return ResourceManager.GetGlobalResourceObject("AuthenticationType_Forms", CultureInfo.CurrentCulture);
            }

            if (authenticationType == UserSecurity.AuthenticationType.Claimsbased)
            {
                return ResourceManager.GetGlobalResourceObject("AuthenticationType_Claims", CultureInfo.CurrentCulture);
            }

            if (authenticationType == UserSecurity.AuthenticationType.SiteMinder)
            {
                return ResourceManager.GetGlobalResourceObject("AuthenticationType_SiteMinder", CultureInfo.CurrentCulture);
            }

            if (authenticationType == UserSecurity.AuthenticationType.Federated)
            {
                return ResourceManager.GetGlobalResourceObject("AuthenticationType_Federated", CultureInfo.CurrentCulture);
            }

            return string.Empty;
        }

        /// <summary>
        /// This matches by the item's ToString and selects the first match. With no match, the
        /// current selection is left as it is.
        /// </summary>
        public static void Select(this ComboBox comboBox, string value)
        {
            foreach (var item in comboBox.Items)
            {
                if (item.ToString() == value)
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        public static void SelectItem(this ComboBox comboBox, object item)
        {
            foreach (var current in comboBox.Items)
            {
                // Reference equality is tried first, then equal text. The selection is always the
                // list's own item, never the argument. A null item throws.
                if (current == item || current.ToString() == item.ToString())
                {
                    comboBox.SelectedItem = current; // use the actual item, as we handle objects as well, not only strings
                    break;
                }
            }
        }

        /// <summary>
        /// This returns the first row whose named cell's text equals the value, or null. Null cells
        /// are skipped, and an unknown column name throws.
        /// </summary>
        public static DataGridViewRow GetCellWithValue(this DataGridViewX dataGridView, string columnName, string value)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var cell = row.Cells[columnName];
                if (cell.Value != null && cell.Value.ToString() == value)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// This returns the first entry in SelectedRows, or null when nothing is selected.
        /// </summary>
        public static DataGridViewRow SelectedRow(this DataGridViewX dataGridView)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                return row;
            }

            return null;
        }

        /// <summary>
        /// Only ButtonItem sub-items are unchecked. Other item types are left unchanged.
        /// </summary>
        public static void UncheckButtons(this SideBar sideBar)
        {
            foreach (BaseItem panel in sideBar.Panels)
            {
                var subItemsCollection = panel.SubItems;
                foreach (var item in subItemsCollection)
                {
                    if (item is ButtonItem)
                    {
                        (item as ButtonItem).Checked = false;
                    }
                }
            }
        }
    }
}
