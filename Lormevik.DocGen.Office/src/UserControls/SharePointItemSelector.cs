using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.UserControls
#else
namespace Lormevik.DocGen.Office.UserControls
#endif
{
    /// <summary>
    /// Grid of the template list's items (the test rows), one column per list field. The selected
    /// row gives the field values that a test merge runs with.
    /// </summary>
    public class SharePointItemSelector : UserControl
    {
        /// <summary>
        /// Number of list items offered as test rows.
        /// </summary>
        private const int RowLimit = 100;

        private DataGridView ItemsDataGridView;

        public SharePointItemSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Number of test rows loaded from the list.
        /// </summary>
        public int TestRowsCount
        {
            get { return ItemsDataGridView.Rows.Count; }
        }

        /// <summary>
        /// Field values of the selected row by internal name, with "ID" and "UniqueId"; null when
        /// no row is selected.
        /// </summary>
        public Hashtable InputFields
        {
            get { return ItemsDataGridView.SelectedRows.Count > 0 ? (Hashtable)ItemsDataGridView.SelectedRows[0].Tag : null; }
        }

        /// <summary>
        /// SharePoint ID of the selected item, 0 when no row is selected.
        /// </summary>
        public int SelectedListItemId
        {
            get { return InputFields == null ? 0 : (int)InputFields["ID"]; }
        }

        /// <summary>
        /// Loads the items of the template's list; listFields rows are [internal name, display name,
        /// type]. The service's first row names the fields of the value rows that follow.
        /// </summary>
        public void InitializePanel(TemplateMetadata templateMetadata, string[][] listFields)
        {
            ItemsDataGridView.Rows.Clear();
            ItemsDataGridView.Columns.Clear();
            foreach (string[] field in listFields)
                ItemsDataGridView.Columns.Add(field[0], field[1]);

            string[][] items = ServiceManager.GetSharePointService(templateMetadata.ServerUrl).GetSharePointListItems(
                templateMetadata.SiteId, templateMetadata.WebId, templateMetadata.ListId, CultureInfo.CurrentCulture.LCID);
            if (items == null || items.Length == 0)
                return;

            string[] names = items[0];
            foreach (string[] item in items.Skip(1).Take(RowLimit))
            {
                var values = new Hashtable();
                for (int i = 0; i < names.Length && i < item.Length; i++)
                {
                    string[] field = listFields.FirstOrDefault(f => f[0] == names[i]);
                    values[names[i]] = names[i] == "ID" ? int.Parse(item[i], CultureInfo.InvariantCulture) : field == null ? item[i] : ToFieldType(item[i], field[2]);
                }

                int rowIndex = ItemsDataGridView.Rows.Add(listFields.Select(field => values[field[0]]).ToArray());
                ItemsDataGridView.Rows[rowIndex].Tag = values;
            }
            ItemsDataGridView.ClearSelection();
        }

        /// <summary>
        /// The server sends values in invariant form; they are turned into the field's .NET type,
        /// and kept as text when they do not fit it.
        /// </summary>
        private static object ToFieldType(string value, string fieldType)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            try
            {
                return Convert.ChangeType(value, Type.GetType(Tools.GetXMLDataType(fieldType)), CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return value;
            }
        }

        private void InitializeComponent()
        {
            this.ItemsDataGridView = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // ItemsDataGridView
            // 
            this.ItemsDataGridView.AllowUserToAddRows = false;
            this.ItemsDataGridView.AllowUserToDeleteRows = false;
            this.ItemsDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ItemsDataGridView.Dock = DockStyle.Fill;
            this.ItemsDataGridView.MultiSelect = false;
            this.ItemsDataGridView.Name = "ItemsDataGridView";
            this.ItemsDataGridView.ReadOnly = true;
            this.ItemsDataGridView.RowHeadersVisible = false;
            this.ItemsDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // SharePointItemSelector
            // 
            this.Controls.Add(this.ItemsDataGridView);
            this.Name = "SharePointItemSelector";
            this.Size = new System.Drawing.Size(500, 250);
            ((System.ComponentModel.ISupportInitialize)(this.ItemsDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
