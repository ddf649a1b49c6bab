using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Lormevik.Tests.Forms;
using Word = Lormevik.DocGen.Office;
using Slide = Lormevik.SlideGen.Office;

namespace Lormevik.Tests
{
    /// <summary>
    /// The data source builders of both add-ins: each builder's own panel, in the data source
    /// builder dialog, builds a source that the tags pane then lists. The licence leaves only the
    /// SharePoint builder's button enabled, so the panels are driven directly, behind that check.
    /// </summary>
    public class DataSourceBuilderTests
    {
        const string Database = "Data Source=.;Initial Catalog=lormevik_sample;User Id=lormevik;Password=lormevik";

        /// <summary>
        /// The sample's tags pane; the named panel of the data source builder dialog builds a source
        /// as the dialog's OK does, the source is added as the pane adds it, and the names the pane
        /// then lists are returned.
        /// </summary>
        private static List<string> Source(string kind, string panelName, string name, Action<UserControl> drive, List<string> shown = null, bool readAgain = false)
        {
            OfficeSession s;
            using (new Modal())
                s = new OfficeSession(kind, kind == "word" ? "Customer Letter.docx" : "Customer Review.pptx");
            using (s)
            {
                Microsoft.Office.Tools.CustomTaskPane pane = null;
                dynamic template;
                Form builder;
                if (kind == "word")
                {
                    template = ((Word.ThisAddIn)s.AddIn).GetTemplateMetadata();
                    Word.OfficeApplication.InsertTags(template, ((Word.ThisAddIn)s.AddIn).CustomTaskPanes, ref pane);
                    builder = new Word.Dialogs.DataSourceBuilder(template, Get<List<string[]>>(pane.Control, "_spListFields"));
                }
                else
                {
                    template = ((Slide.ThisAddIn)s.AddIn).GetTemplateMetadata();
                    Slide.OfficeApplication.InsertTags(template, ((Slide.ThisAddIn)s.AddIn).CustomTaskPanes, ref pane);
                    builder = new Slide.Dialogs.DataSourceBuilder(template, Get<List<string[]>>(pane.Control, "_SPListFields"));
                }
                using (builder)
                {
                    builder.Show();
                    Get<TextBox>(builder, "txtDatasourceName").Text = name;
                    dynamic panel = Get<UserControl>(builder, panelName);
                    drive(panel);
                    panel.DataSourceName = name;
                    var dataSource = panel.GetDataSource();
                    using (var modal = new Modal())
                    {
                        panel.Test();
                        shown?.AddRange(modal.Shown);
                    }
                    template.Properties.DataSourcesDefinition.DataSources.Add(dataSource);
                    template.SaveProperties();
                }
                // The template as the document now holds it, read anew.
                if (readAgain)
                    template = Activator.CreateInstance(template.GetType(), kind == "word"
                        ? new object[] { template.OwnerDocument, template.Factory } : new object[] { template.OwnerPresentation });
                dynamic tree = Get<object>(pane.Control, "TagsTreeView");
                tree.LoadTemplateTags(template.Properties.DataSourcesDefinition);
                return Names(tree.NodesCollection);
            }
        }

        /// <summary>Mono's file dialog: the file name typed, then Save or Open.</summary>
        private static Action<Form> FileName(string path) => form =>
        {
            var controls = All(form).ToList();
            controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            controls.OfType<Button>().First(b => b.Text.Contains("Save") || b.Text.Contains("Open")).PerformClick();
        };

        private static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        private static List<string> Names(TreeNodeCollection nodes) =>
            nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Names(n.Nodes))).ToList();

        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void StoredProcedureSourceIsBuiltFromPostgreSqlThroughTheServer(string kind)
        {
            var shown = new List<string>();
            var names = Source(kind, "StoredProcBuilderPanel", "Orders", panel =>
            {
                var method = Get<ComboBox>(panel, "ConnectionMethodComboBox");
                method.SelectedIndex = method.Items.Count - 1;
                Get<TextBox>(panel, "ConnectionStringTextBox").Text = Database;
                Click(panel, "btnConnect_Click");
                Get<ComboBox>(panel, "cmbProcedures").SelectedItem = "get_customer_orders";
                var inputs = Get<TableLayoutPanel>(panel, "InputFieldTable").Controls.OfType<ComboBox>().ToList();
                inputs[0].SelectedValue = "CustomerNo";
                inputs[1].SelectedIndex = 1;
                using (new Modal(Later(value =>
                {
                    Get<TextBox>(value, "ValueTextBox").Text = "Open";
                    Ok(value);
                })))
                    inputs[1].SelectedIndex = 0;
                using (new Modal(item =>
                {
                    Get<DataGridView>(Get(item, "sharePointItemSelector1"), "ItemsDataGridView").Rows[0].Selected = true;
                    Ok(item);
                }))
                    Click(panel, "btnGenerate_Click");
                // OK of the builder, with the button of the stored procedure builder chosen
                Form builder = panel.FindForm();
                Call(builder, "DataSourceTypeButton_Click", Get(builder, "StoredProcButton"), EventArgs.Empty);
                using (var modal = new Modal())
                    Assert.True((bool)Call(builder, "Okay"), string.Join(" | ", modal.Shown));
            }, shown);
            Assert.True(names.Contains("Orders"), string.Join(" | ", names) + " || " + string.Join(" | ", shown));
            Assert.Contains("order_no", names);
            Assert.Contains("@order_status", names);
        }
    
        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void CustomFieldsExportedAsQdfComeBackThroughTheSavedBuilder(string kind)
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".qdf");
            var shown = new List<string>();
            var names = Source(kind, "CustomDataBuilderPanel", "Manual", panel =>
            {
                using (new Modal(Later(field =>
                {
                    Get<TextBox>(field, "txtFieldName").Text = "Region";
                    Ok(field);
                })))
                    Click(panel, "btnAddField_Click");
                using (new Modal(FileName(file)))
                    Click(panel, "btnExport_Click");
            }, shown);
            Assert.True(names.Contains("Region"), string.Join(" | ", names) + " || " + string.Join(" | ", shown));
            Assert.Contains("\"Region\"", System.IO.File.ReadAllText(file));

            names = Source(kind, "SavedDataSourceBuilderPanel", "Saved", panel =>
            {
                Get<RadioButton>(panel, "PrefixTagNamesCheckBox").Checked = true;
                Get<TextBox>(panel, "PrefixValueTextBox").Text = "Q1_";
                Get<TextBox>(panel, "ImportPathTextBox").Text = file;
                Click(panel, "GenerateButton_Click");
                // A path to no file is reported and leaves the loaded source as it was.
                Get<TextBox>(panel, "ImportPathTextBox").Text = file + ".missing";
                using (var modal = new Modal())
                {
                    Click(panel, "GenerateButton_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(".missing"));
                }
            }, readAgain: true);
            System.IO.File.Delete(file);
            Assert.Contains("Saved", names);
            Assert.Contains("Q1_Region", names);
        }
    
        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void K2SmartObjectSourceTakesTheSmartObjectsProperties(string kind)
        {
            var shown = new List<string>();
            var names = Source(kind, "K2DataSourceBuilder1", "Staff", panel =>
            {
                Get<TextBox>(panel, "SmartObjectTextBox").Text = "http://127.0.0.1:8090/K2/SmartObjects/Employee";
                Click(panel, "BrowseSmartObjectButton_Click");
                using (new Modal())
                    Click(panel, "GenerateButton_Click");
            }, shown);
            Assert.True(names.Contains("FullName"), string.Join(" | ", names) + " || " + string.Join(" | ", shown));
        }
    
        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void ExcelSourceTakesARangeOfTheLibrarysWorkbookAsATable(string kind)
        {
            var shown = new List<string>();
            var names = Source(kind, "ExcelDataSourceBuilderPanel", "Prices", panel =>
            {
                Get<TextBox>(panel, "txtExcelFile").Text = "http://127.0.0.1:8090/Documents/Price List.xlsx";
                using (new Modal(Later(table =>
                {
                    Get<TextBox>(table, "TableNameTextBox").Text = "Items";
                    Get<ComboBox>(table, "WorksheetComboBox").SelectedItem = "Prices";
                    Get<TextBox>(table, "RangeTextBox").Text = "A1:C4";
                    Get<CheckBox>(table, "IncludeHeadersCheckBox").Checked = true;
                    Ok(table);
                })))
                    Click(panel, "btnAddRange_Click");
            }, shown);
            Assert.True(names.Contains("Items"), string.Join(" | ", names) + " || " + string.Join(" | ", shown));
            Assert.Contains("Unit Price", names);
        }
    
        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void WebServiceSourceTakesAWebMethodOfTheServicesWsdl(string kind)
        {
            var faults = new List<string>();
            var rows = new List<string>();
            var formatted = new List<string>();
            var names = Source(kind, "WebServiceBuilderPanel", "Lists", panel =>
            {
                var builder = panel.FindForm();
                Call(builder, "DataSourceTypeButton_Click", Get<object>(builder, "WebServiceButton"), EventArgs.Empty);
                var inputs = Get<TableLayoutPanel>(panel, "InputsTable");
                var methods = Get<ComboBox>(panel, "MethodComboBox");
                Action<Form> read = results =>
                {
                    rows.AddRange(Get<ListView>(results, "ViewResultsListView").Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(i => i.Text));
                    results.Close();
                };
                // A method with an object parameter takes the typed value as it is.
                Get<TextBox>(panel, "UrlTextBox").Text = "http://127.0.0.1:8090/_layouts/LormevikSlideGeneration/Engine.asmx";
                Click(panel, "LoadMethodsButton_Click");
                methods.SelectedItem = "FormatValue";
                object[] values = { 2, "N2", "98765.4" };
                for (int i = 0; i < values.Length; i++)
                    inputs.GetControlFromPosition(1, i).Text = values[i].ToString();
                using (var modal = new Modal(Later(Ok), read))
                    Assert.True((bool)Call(builder, "Okay"), string.Join(" | ", modal.Shown));
                formatted.AddRange(rows);
                rows.Clear();

                Get<TextBox>(panel, "UrlTextBox").Text = "http://127.0.0.1:8090/_layouts/LormevikSlideGeneration/SharePoint.asmx";
                Click(panel, "LoadMethodsButton_Click");
                Assert.Contains("GetSharePointListFieldsInfo", methods.Items.Cast<string>());
                methods.SelectedItem = "GetSharePointListInfo";
                // The builder's OK runs the method once: with the sample's site and web and a list
                // the service refuses, then with the sample's list, whose title, url and template
                // it returns.
                dynamic template = Get<object>(panel, "_templateMetadata");
                values = new object[] { template.SiteId, template.WebId, Guid.Empty, 1033 };
                for (int i = 0; i < values.Length; i++)
                    inputs.GetControlFromPosition(1, i).Text = values[i].ToString();
                using (var modal = new Modal(Later(Ok)))
                {
                    Assert.False((bool)Call(builder, "Okay"));
                    faults.AddRange(modal.Shown);
                }
                inputs.GetControlFromPosition(1, 2).Text = template.ListId.ToString();
                using (var modal = new Modal(Later(Ok), read))
                    Assert.True((bool)Call(builder, "Okay"), string.Join(" | ", modal.Shown));
            });
            Assert.Equal(new[] { "FormatValueResult", "98,765.40" }, formatted);
            Assert.Contains(faults, f => f.StartsWith("ErrorDialog") && f.Contains("The list " + Guid.Empty + " does not exist"));
            Assert.Equal(new[] { "GetSharePointListInfoResult", "3 rows." }, rows);
            Assert.Contains("GetSharePointListInfoResult", names);
            Assert.Contains("String", names);
            Assert.Contains("listId", names);
        }
    
        [Fact]
        public void WordSharePointSourceOnAFolderIsTestedOnTheFoldersRows()
        {
            using (var letter = new Letter())
            {
                var pane = letter.InsertTags();
                var rows = new List<string>();
                using (new Modal(Later(builder =>
                {
                    Get<TextBox>(builder, "txtDatasourceName").Text = "Former";
                    var panel = Get<UserControl>(builder, "SharePointBuilderPanel");
                    dynamic folders = Get<object>(panel, "FoldersTreeView");
                    folders.SelectNodeByFullPath("Lormevik Sample Site\\Customers\\Former Customers");
                    Call(panel, "tvwFolders_AfterSelect", folders, new TreeViewEventArgs(folders.SelectedNode, TreeViewAction.ByMouse));
                    var fields = Get<DataGridView>(panel, "FieldGridView");
                    foreach (DataGridViewRow row in fields.Rows)
                        Call(panel, "FieldGridView_CellContentClick", fields, new DataGridViewCellEventArgs(0, row.Index));
                    Get<CheckBox>(panel, "TableTagCheckBox").Checked = true;
                    Get<TextBox>(panel, "TableNameTextBox").Text = "Former";
                    Ok(builder);
                }), Later(Ok), results =>
                {
                    rows.AddRange(Get<ListView>(results, "ViewResultsListView").Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(i => i.Text));
                    results.Close();
                }))
                {
                    Click(pane, "btnAddSource_Click");
                    // The folder holds one of the list's four customers.
                    Assert.Equal(new[] { "Former", "1 rows." }, rows);
                }
                var source = letter.Template.Properties.DataSourcesDefinition.DataSources.Single(d => d.Name == "Former");
                Assert.EndsWith("Former Customers", ((dynamic)source.DataProvider).FullUrl);
                Assert.Contains("Former", Names(Get<dynamic>(pane, "TagsTreeView").NodesCollection));
            }
        }
    
        [Theory, InlineData("word"), InlineData("powerpoint")]
        public void WithoutALicenceOnlyTheSharePointBuilderIsOfferedAndABadDatabaseIsReported(string kind)
        {
            OfficeSession s;
            using (new Modal())
                s = new OfficeSession(kind, kind == "word" ? "Customer Letter.docx" : "Customer Review.pptx");
            using (s)
            using (Form builder = kind == "word"
                ? (Form)new Word.Dialogs.DataSourceBuilder(((Word.ThisAddIn)s.AddIn).GetTemplateMetadata(), new List<string[]>())
                : new Slide.Dialogs.DataSourceBuilder(((Slide.ThisAddIn)s.AddIn).GetTemplateMetadata(), new List<string[]>()))
            {
                var enabled = new[] { "SharePointButton", "CustomButton", "SavedButton", "WebServiceButton", "StoredProcButton", "ExcelButton", "K2Button" }
                    .Where(b => Get<DevComponents.DotNetBar.ButtonItem>(builder, b).Enabled);
                Assert.Equal(new[] { "SharePointButton" }, enabled);

                var panel = Get<UserControl>(builder, "StoredProcBuilderPanel");
                var method = Get<ComboBox>(panel, "ConnectionMethodComboBox");
                method.SelectedIndex = method.Items.Count - 1;
                Get<TextBox>(panel, "ConnectionStringTextBox").Text = Database.Replace("lormevik_sample", "lormevik_missing");
                using (var modal = new Modal())
                {
                    Click(panel, "btnConnect_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains("lormevik_missing"));
                }
                Assert.Empty(Get<ComboBox>(panel, "cmbProcedures").Items);
            }
        }
    }
}
