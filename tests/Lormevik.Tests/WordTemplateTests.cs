using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office;
using Lormevik.DocGen.Office.UtilWord;
using Microsoft.Office.Tools;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using static Lormevik.Generation.Common.Enumerations;
using static Lormevik.Tests.Forms;

namespace Lormevik.Tests
{
    /// <summary>
    /// The Word add-in's table, chart, association, initiation, template properties and test
    /// merge, run on the sample letter as the ribbon runs them.
    /// </summary>
    public class WordTemplateTests
    {
        const string OrdersList = "5a0c1d6e-7b2f-4c61-9a8e-1f0000001002";
        const string GeneratedDocumentsLibrary = "5a0c1d6e-7b2f-4c61-9a8e-1f0000001006";

        [Fact]
        public void FormatTableSavesTheSettingsOfTheTableInsertedFromTheTagsPane()
        {
            using (var s = new Letter())
            {
                var template = Template(s, OrdersTable());
                var panel = s.InsertTags();
                var table = Find<TreeView>(panel).Nodes.Find("OrdersSPS.Orders", true)[0];
                foreach (dynamic story in s.Document.StoryRanges)
                {
                    story.Select();
                    break;
                }
                object end = 0;
                s.Document.ActiveWindow.Selection.Collapse(ref end);
                using (new Modal(f => { Call(f, "btnAllColumnsRight_Click", null, EventArgs.Empty); Ok(f); }))
                    Call(panel, "InsertTableTag", table, table.Nodes.Cast<TreeNode>().ToDictionary(n => n.Name, n => n.Text));

                foreach (dynamic inserted in s.Controls("WMLTable_").Single().Range.Tables)
                    inserted.Cell(2, 2).Range.Select();
                using (new Modal(f =>
                {
                    Get<ComboBox>(f, "SortingColumnComboBox").SelectedItem = Get<ComboBox>(f, "SortingColumnComboBox").Items.Cast<DataProperties.Column>().Single(c => c.Name == "Amount");
                    Call(f, "btnAddSort_Click", null, EventArgs.Empty);
                    Ok(f);
                }))
                    OfficeApplication.FormatTable(template);

                var saved = TableProperties(s).TableProperties.Single();
                Assert.Equal("OrdersSPS.Orders", saved.TagName);
                Assert.Equal(new[] { "OrdersSPS.Title", "OrdersSPS.Amount", "OrdersSPS.OrderDate" }, saved.SelectedColumns.Select(c => c.Value));
                Assert.Equal("OrdersSPS.Amount", saved.SortColumns.Single().Column.Value);
                var body = Saved(s).MainDocumentPart.Document.Body;
                Assert.Contains(body.Descendants<W.SdtBlock>(), c => c.SdtProperties.GetFirstChild<W.Tag>().Val == "WMLTable_" + saved.UniqueId && c.Descendants<W.Table>().Any());
            }
        }

        [Fact]
        public void FormatChartAssociatesTheChartWithATableAndEditsItAgain()
        {
            using (var s = new Letter())
            {
                var template = Template(s, OrdersTable());
                SelectChart(s);
                using (new Modal(f => AssociateChart(f, "Order Number", "Amount")))
                    OfficeApplication.FormatChart(template);

                var chart = TableProperties(s).ChartProperties.Single();
                Assert.Equal("OrdersSPS.Orders", chart.TagName);
                Assert.Equal(new[] { "OrdersSPS.Title", "OrdersSPS.Amount" }, chart.AssociatedSeries.Select(c => c.Value));
                Assert.Equal("Orders", s.Controls("WMLChart_" + chart.UniqueId).Single().Title);

                // Format Chart on the associated chart opens it with its table.
                using (new Modal(f => { Assert.Equal("Orders", Get<TextBox>(f, "TableTagTextBox").Text); Ok(f); }))
                    OfficeApplication.FormatChart(template);
                Assert.Single(TableProperties(s).ChartProperties);
                var control = Saved(s).MainDocumentPart.Document.Body.Descendants<W.SdtElement>().Single(c => c.SdtProperties.GetFirstChild<W.Tag>().Val == "WMLChart_" + chart.UniqueId);
                Assert.Single(control.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ChartReference>());

                // A chart whose stored properties are gone is associated again under its own id.
                typeof(UtilCustomXml).GetMethod("SaveProperties").Invoke(null, new object[] { s.Document, "TemplateTableProperties", Serialiser.SerializeToString(new TemplateDataProperties()) });
                using (new Modal(f => { AssociateChart(f, "Order Number", "Amount"); if (f.DialogResult == DialogResult.None) f.Close(); }))
                    OfficeApplication.FormatChart(template);
                Assert.Equal(chart.UniqueId, TableProperties(s).ChartProperties.Single().UniqueId);

                // Deleting the chart from the used tags list takes its properties with it.
                var panel = s.InsertTags();
                Call(panel, "UsedTagsTabItem_Click", null, EventArgs.Empty);
                var used = (ListView)panel.Controls.Find("DocListView", true).First();
                Assert.NotEqual(IntPtr.Zero, used.Handle);
                used.Items.Cast<ListViewItem>().Single(i => i.Tag?.GetType().GetProperty("Tag")?.GetValue(i.Tag) as string == "WMLChart_" + chart.UniqueId).Selected = true;
                Call(panel, "DeleteLinkLabel_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                Assert.Empty(TableProperties(s).ChartProperties);
            }
        }

        [Fact]
        public void ChartAndTableDialogsRefuseOkWithoutTheirTableOrColumns()
        {
            using (var s = new Letter())
            {
                var template = Template(s, OrdersTable());
                SelectChart(s);
                using (new Modal(f =>
                {
                    Ok(f, "Please select a table");
                    using (new Modal(tags => { Find<TreeView>(tags).SelectedNode = Find<TreeView>(tags).Nodes.Find("OrdersSPS.Orders", true)[0]; Ok(tags); }))
                        Call(f, "SelectTableLinkButton_LinkClicked", null, null);
                    Ok(f, "All associated columns need to be selected");
                    f.Close();
                }))
                    OfficeApplication.FormatChart(template);
                Assert.Empty(s.Controls("WMLChart_"));
                Assert.Null(TableProperties(s));

                using (var dialog = new Lormevik.DocGen.Office.Dialogs.TablePropertiesDialog(template, new Dictionary<string, string> { { "OrdersSPS.Title", "Order Number" } }))
                    Assert.False(dialog.Okay());
            }
        }

        [Fact]
        public void AssociateTemplateLinksTheTemplateToAListAndBackToNone()
        {
            using (var s = new Letter())
            {
                var template = s.Template;
                CustomTaskPane pane = null;
                using (new Modal(f =>
                {
                    Get<ComboBox>(f, "AssociationComboBox").SelectedIndex = 1;
                    using (new Modal(list =>
                    {
                        var lists = Find<TreeView>(list);
                        lists.Nodes[0].Expand();
                        lists.SelectedNode = lists.Nodes.Find(OrdersList, true)[0];
                        Ok(list);
                    }))
                        Call(f, "SelectListLinkButton_LinkClicked", null, null);
                    Ok(f);
                }))
                    OfficeApplication.AssociateTemplate(template, s.AddIn.CustomTaskPanes, ref pane);
                Assert.Equal("Orders", template.Properties.Association.Name);
                Assert.Equal(new Guid(OrdersList), template.Properties.AssociatedListID);
                Assert.Equal(new Guid(OrdersList), template.ListId);
                Assert.Contains(template.Properties.DataSourcesDefinition.DataSources.Single(d => d.Category == "Input").Tags, t => t.Name == "InputSPS.OrderDate");

                using (new Modal(f => { Get<ComboBox>(f, "AssociationComboBox").SelectedIndex = 0; Ok(f); }))
                    OfficeApplication.AssociateTemplate(template, s.AddIn.CustomTaskPanes, ref pane);
                Assert.Null(template.Properties.Association);
                Assert.Equal(template.Properties.ParentListID, template.Properties.AssociatedListID);
                var saved = Saved(s);
                Assert.Contains(saved.CustomFilePropertiesPart.Properties.Elements<DocumentFormat.OpenXml.CustomProperties.CustomDocumentProperty>(), p => p.Name == "SPListID" && p.InnerText == OrdersList);
                Assert.Contains(saved.MainDocumentPart.CustomXmlParts, p => Xml(p).Contains("<AssociatedListID>" + template.Properties.ParentListID));
            }
        }

        [Fact]
        public void TemplateInitiationStartsTheMergeWhenAnItemIsAddedUnderAStartupRule()
        {
            using (var s = new Letter())
            {
                var template = s.Template;
                using (new Modal(f =>
                {
                    var options = Get<ComboBox>(f, "comboBoxStartupOption");
                    // Without a licensed edition only the list event is offered, and it is fixed.
                    Assert.Equal(new object[] { "SharePoint list event" }, options.Items.Cast<object>());
                    Assert.False(options.Enabled);
                    Get<CheckBox>(f, "ItemAddedCheckBox").Checked = true;
                    using (new Modal(rule =>
                    {
                        using (new Modal(tags => { Find<TreeView>(tags).SelectedNode = Find<TreeView>(tags).Nodes.Find("InputSPS.Country", true)[0]; Ok(tags); }))
                            Call(rule, "ExpressionTagLinkButton_LinkClicked", Get<LinkLabel>(rule, "PanelExpressionTagLinkButton"), null);
                        rule.Controls.Find("PanelCondition", true)[0].Controls.OfType<TextBox>().Single(t => !t.ReadOnly).Text = "Norway";
                        Ok(rule);
                    }))
                        Call(f, "ItemAddedRuleLink_LinkClicked", null, null);
                    Ok(f);
                }))
                    OfficeApplication.TemplateInitiation(template);

                Assert.Equal(StartupType.MergeItemInSharePoint, template.Properties.StartupType);
                Assert.True(template.Properties.AddMergeEnabled, "item added");
                Assert.False(template.Properties.UpdateMergeEnabled, "item updated");
                var startup = template.Properties.PropertiesDefinition.StartupConditions.ConditionList.Single();
                Assert.Equal("Item Added Startup Rule", startup.Name);
                Assert.Contains("@@InputSPS.Country", startup.Expression);
                Assert.Contains(Saved(s).MainDocumentPart.CustomXmlParts, p => Xml(p).Contains("<AddMergeEnabled>true</AddMergeEnabled>") && Xml(p).Contains("<StartupType>0</StartupType>"));
            }
        }

        [Fact]
        public void TemplatePropertiesStoreTheMergedDocumentWithMappedFieldsAndConversion()
        {
            using (var s = new Letter())
            {
                var template = s.Template;
                using (var modal = new Modal(f =>
                {
                    // Template permissions and custom on-completion services need a licensed edition.
                    Assert.False(Get<DevComponents.DotNetBar.ButtonItem>(f, "btnTemplatePermissions").Enabled, "permissions");
                    Assert.False(Get<DevComponents.DotNetBar.ButtonItem>(f, "btnCustomService").Enabled, "custom service");
                    Get<TextBox>(f, "DescriptionTextBox").Text = "Letter for one customer";
                    Get<CheckBox>(f, "StoreTemplateCheckBox").Checked = true;
                    Ok(f, "Invalid storage location");

                    var libraries = Find<TreeView>(Get<Control>(f, "SharePointTreeView"));
                    libraries.Nodes[0].Expand();
                    var library = libraries.Nodes.Find(GeneratedDocumentsLibrary, true)[0];
                    libraries.SelectedNode = library;
                    Call(f, "SharePointTreeView_AfterSelect", libraries, new TreeViewEventArgs(library, TreeViewAction.ByMouse));
                    var mapping = Get<TableLayoutPanel>(Get<Control>(f, "FieldMappingView"), "InputFieldTable");
                    var customerName = mapping.Controls.OfType<LinkLabel>().Single(l => mapping.GetControlFromPosition(0, mapping.GetRow(l)).Name == "CustomerName");
                    using (new Modal(tags => { Find<TreeView>(tags).SelectedNode = Find<TreeView>(tags).Nodes.Find("InputSPS.Title", true)[0]; Ok(tags); }))
                        Call(Get<Control>(f, "FieldMappingView"), "linkButton_Click", customerName, EventArgs.Empty);
                    Get<CheckBox>(f, "EnableOnCompletionCheckBox").Checked = true;
                    var conversions = Get<ComboBox>(f, "comboBoxConversionFormat");
                    conversions.SelectedItem = conversions.Items.Cast<object>().Single(c => c.ToString() == "PDF (.pdf)");
                    Ok(f);
                }))
                {
                    OfficeApplication.TemplateProperties(template);
                    NoErrors(modal);
                }

                var properties = template.Properties.PropertiesDefinition;
                Assert.Equal("Letter for one customer", template.Properties.Description);
                Assert.Equal(new Guid(GeneratedDocumentsLibrary).ToString(), properties.Storage.ListID);
                Assert.Equal(@"Lormevik Sample Site\Generated Documents", properties.Storage.FullPath);
                var mapped = properties.Storage.FieldMapping.Fields.Single();
                Assert.Equal(new[] { "CustomerName", "InputSPS.Title" }, new[] { mapped.To, mapped.From });
                Assert.Equal("Lormevik_OC_Archive", properties.OnCompletion.Catalogue);
                Assert.Equal("2", properties.Conversions);
                Assert.Contains(Saved(s).MainDocumentPart.CustomXmlParts, p => Xml(p).Contains("Lormevik_OC_Archive"));
            }
        }

        [Fact]
        public void TestTemplateMergesTheChosenItemAndOpensTheResultInWord()
        {
            using (var s = new Letter())
            {
                var template = s.Template;
                string[][] fields = null;
                OfficeApplication.GetListFields(template, ref fields);
                using (new Modal(f => { Find<DataGridView>(f).Rows[1].Selected = true; Ok(f); }))
                    OfficeApplication.TestTemplate(template, s.AddIn.CustomTaskPanes, fields);
                var result = Application.OpenForms.OfType<OfficeHost.HostWindow>().Last(w => w != s.Window);
                try
                {
                    object merged = ((dynamic)s.Window.AddIn).Application.ActiveDocument;
                    Assert.Equal("Nordlys Energy", Letter.Controls(merged, "Title").Single().Range.Text);
                }
                finally
                {
                    result.Dispose();
                }
            }
        }

        [Fact]
        public void TemplateCommandsNeedAdminRightsAndAnEditableTemplate()
        {
            using (var s = new Letter())
            {
                var template = s.Template;
                template.Permissions.TemplatePermission = TemplatePermission.None;
                CustomTaskPane pane = null;
                using (var modal = new Modal())
                {
                    OfficeApplication.AssociateTemplate(template, s.AddIn.CustomTaskPanes, ref pane);
                    OfficeApplication.TemplateInitiation(template);
                    OfficeApplication.TemplateProperties(template);
                    OfficeApplication.TestTemplate(template, s.AddIn.CustomTaskPanes, new string[0][]);
                    Assert.Equal(Enumerable.Repeat("MessageBoxForm: Template permissions OK", 4), modal.Shown);
                }
            }

            // A template checked out to another user is read only.
            using (var s = new Letter("Order Confirmation.docx"))
            {
                var template = s.Template;
                using (var modal = new Modal())
                {
                    OfficeApplication.TemplateProperties(template);
                    OfficeApplication.FormatTable(template);
                    Assert.Equal(Enumerable.Repeat("MessageBoxForm: Template read only OK", 2), modal.Shown);
                }
            }
        }

        // ---- helpers ----

        /// <summary>The letter's template as the ribbon reads it, with the given data sources added.</summary>
        static TemplateMetadata Template(Letter s, params DataSourceBase[] sources)
        {
            s.Template.Properties.DataSourcesDefinition.DataSources.AddRange(sources);
            s.Template.SaveProperties();
            return s.Template;
        }

        /// <summary>An "Orders" source with a table tag of three columns, as the list builder makes it.</summary>
        static DataSourceBase OrdersTable()
        {
            var source = new DataSourceBase { Name = "Orders", Category = string.Empty, UniqueId = Guid.NewGuid(), Tags = new List<Tag>() };
            var table = new Tag { Name = "OrdersSPS.Orders", FriendlyName = "Orders", Type = typeof(System.Data.DataTable).ToString(), IsTable = "True", IsInputTag = "False", IsImageTag = "False", ChildTags = new List<Tag>(), DataSourceBase = source };
            foreach (var field in new[] { new[] { "Title", "Order Number", "System.String" }, new[] { "Amount", "Amount", "System.Double" }, new[] { "OrderDate", "Order Date", "System.DateTime" } })
                table.ChildTags.Add(new Tag { Name = "OrdersSPS." + field[0], FriendlyName = field[1], Type = field[2], IsTable = "False", IsInputTag = "False", IsImageTag = "False", Parent = table });
            source.Tags.Add(table);
            return source;
        }

        static void SelectChart(Letter s)
        {
            foreach (dynamic shape in s.Document.InlineShapes)
                shape.Range.Select();
        }

        /// <summary>Picks the table in the chart dialog and maps the category and the series to its columns.</summary>
        static void AssociateChart(Form dialog, string category, string series)
        {
            using (new Modal(tags => { Find<TreeView>(tags).SelectedNode = Find<TreeView>(tags).Nodes.Find("OrdersSPS.Orders", true)[0]; Ok(tags); }))
                Call(dialog, "SelectTableLinkButton_LinkClicked", null, null);
            foreach (var row in new[] { "Category", "Amount" }.Select(n => dialog.Controls.Find(n, true).OfType<ComboBox>().Single()))
                row.SelectedItem = row.Items.Cast<object>().Single(i => i.ToString() == (row.Name == "Category" ? category : series));
            Ok(dialog);
        }

        static TemplateDataProperties TableProperties(Letter s) =>
            Serialiser.DeserializeString<TemplateDataProperties>((string)typeof(UtilCustomXml).GetMethod("GetProperties").Invoke(null, new object[] { s.Document, "TemplateTableProperties" }));

        /// <summary>Saves the document through Word and reads the file back.</summary>
        static WordprocessingDocument Saved(Letter s)
        {
            s.Document.Save();
            return WordprocessingDocument.Open(new MemoryStream(File.ReadAllBytes(s.Path)), false);
        }

        static string Xml(CustomXmlPart part)
        {
            using (var reader = new StreamReader(part.GetStream()))
                return reader.ReadToEnd();
        }

        /// <summary>Clicks the dialog's OK; the messages it shows (only those expected) are closed.</summary>
        static void Ok(Form dialog, params string[] expectedMessages)
        {
            using (var modal = new Modal())
            {
                ((Button)typeof(Lormevik.DocGen.Dialogs.DialogParent).GetField("OKButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                Assert.Equal(expectedMessages.Length, modal.Shown.Count(f => !f.StartsWith("HostWindow")));
                foreach (var message in expectedMessages)
                    Assert.Contains(modal.Shown, f => f.Contains(message));
            }
        }

        /// <summary>An assertion that fails inside a dialog is shown by the command's own error handler: it fails the test here.</summary>
        static void NoErrors(Modal modal) => Assert.DoesNotContain(modal.Shown, f => f.StartsWith("ErrorDialog"));

        static T Find<T>(Control root) where T : Control =>
            root as T ?? root.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(c => c != null);
    }
}
