using System.Globalization;
using System.Windows.Forms;
using Lormevik.Generation.Common;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace Lormevik.SlideGen.Office
{
    public static class OfficeExtension
    {

        /// <summary>
        /// The cultureInfo argument is ignored; text always comes from CurrentCulture. Any type not
        /// listed here gives an empty string.
        /// </summary>
        public static string Display(this UserSecurity.AuthenticationType authenticationType, CultureInfo cultureInfo)
        {
            if (authenticationType == UserSecurity.AuthenticationType.Windows)
                return
                    ResourceManager.GetGlobalResourceObject("AuthenticationType_Windows",
                                                             System.Globalization.CultureInfo.CurrentCulture);

            if (authenticationType == UserSecurity.AuthenticationType.Formsbased)
                return
                    ResourceManager.GetGlobalResourceObject("AuthenticationType_Forms",
                                                             System.Globalization.CultureInfo.CurrentCulture);

            if (authenticationType == UserSecurity.AuthenticationType.Claimsbased)
                return
                    ResourceManager.GetGlobalResourceObject("AuthenticationType_Claims",
                                                             System.Globalization.CultureInfo.CurrentCulture);

            if (authenticationType == UserSecurity.AuthenticationType.SiteMinder)
                return
                    ResourceManager.GetGlobalResourceObject("AuthenticationType_SiteMinder",
                                                             System.Globalization.CultureInfo.CurrentCulture);

            if (authenticationType == UserSecurity.AuthenticationType.Federated)
                return
                    ResourceManager.GetGlobalResourceObject("AuthenticationType_Federated",
                                                             System.Globalization.CultureInfo.CurrentCulture);

            return string.Empty;
        }

        /// <summary>
        /// Selects the first item whose ToString matches value exactly, with a case-sensitive
        /// ordinal compare. If nothing matches, the selection stays as it was.
        /// </summary>
        public static void Select(this ComboBox comboBox, string value)
        {
            foreach (object item in comboBox.Items)
            {
                if (item.ToString() == value)
                {
                    comboBox.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Select DevComponents.DotNetBar The ComboBoxEx item.
        /// </summary>
        /// <param name="comboBox">
        /// The comboBoxx.
        /// </param>
        /// <param name="item">
        /// The item which want be selected.
        /// </param>
        public static void SelectItem(this ComboBox comboBox, object item)
        {
            foreach (var content in comboBox.Items)
            {
                // Checks reference equality first, then the text form. item must not be null, and
                // each entry must not be null when the references differ.
                if (content == item || content.ToString() == item.ToString())
                {
                    comboBox.SelectedItem = content;
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the first row whose cell in columnName has text equal to value, or null if none.
        /// The column must exist, and every cell checked must have a non-null Value.
        /// </summary>
        public static DataGridViewRow GetCellWithValue(this DataGridViewX dataGridView, string columnName, string value)
        {
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var cell = row.Cells[columnName];
                if (cell.Value.ToString() == value)
                {
                    return row;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first row in SelectedRows, or null when nothing is selected. With several
        /// rows selected, only one is returned.
        /// </summary>
        public static DataGridViewRow SelectedRow(this DataGridViewX dataGridView)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {	
				return row;	
			}
			return null;
        }

        public static void UncheckButtons(this SideBar sideBar)
        {
            foreach (var item in sideBar.Panels)
            {
                // Every panel must be a BaseItem; any other item type makes optItem null and
                // throws on the next line.
                var optItem = item as BaseItem;
                var subItems = optItem.SubItems;
                foreach (var subItem in subItems)
                {
                    // Only ButtonItem sub-items are unchecked; other sub-item types, and deeper
                    // nested items, are left as they are.
                    if (subItem is ButtonItem)
                        (subItem as ButtonItem).Checked = false;
                }
            }
        }

    }
}
