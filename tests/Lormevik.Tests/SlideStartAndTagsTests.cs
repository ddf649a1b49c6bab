using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Panels;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using static Lormevik.Tests.Forms;
using Application = System.Windows.Forms.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace Lormevik.Tests
{
    /// <summary>
    /// The PowerPoint add-in's start, sign-in, Insert Tags pane, Format Tag, Find/Replace, About,
    /// template XML and merge properties, on the sample deck in the host window.
    /// </summary>
    public class SlideStartAndTagsTests
    {
        /// <summary>A handler run with null event arguments: some take a link's, which EventArgs.Empty is not.</summary>
        private static void Click(object owner, string handler) => Call(owner, handler, null, null);

        private static TreeNode Node(TagTreeView tree, string name) => tree.NodesCollection.Find(name, true).First();

        /// <summary>
        /// The SharePoint builder of the data source builder dialog on a list of the sample site:
        /// every field used, as a table tag when asked, then OK (the test run that follows is
        /// cancelled at its item pick).
        /// </summary>
        private static Action<Form> SharePointSource(string name, string list, bool table) => Later(builder =>
        {
            Get<TextBox>(builder, "txtDatasourceName").Text = name;
            var panel = Get<UserControl>(builder, "SharePointBuilderPanel");
            var folders = Get<SharePointTreeView>(panel, "FoldersTreeView");
            folders.SelectNodeByFullPath("Lormevik Sample Site\\" + list);
            Call(panel, "tvwFolders_AfterSelect", folders, new TreeViewEventArgs(folders.SelectedNode, TreeViewAction.ByMouse));
            var fields = Get<DataGridView>(panel, "FieldGridView");
            foreach (DataGridViewRow row in fields.Rows)
                Call(panel, "FieldGridView_CellContentClick", fields, new DataGridViewCellEventArgs(0, row.Index));
            Get<CheckBox>(panel, "TableTagCheckBox").Checked = table;
            Get<TextBox>(panel, "TableNameTextBox").Text = name;
            Ok(builder);
        });

        [Fact]
        public void StartReadsTheTemplateAndThePreCheckEndsInTheLicenceError()
        {
            using (var deck = new Deck())
            {
                Assert.Contains(deck.Shown, f => f.StartsWith("ErrorDialog") && f.Contains("No licence is installed"));
                Assert.True(deck.Template.Initialized);
                Assert.Equal(new Guid("5a0c1d6e-7b2f-4c61-9a8e-1f0000030002"), deck.Template.Properties.UniqueID);
                Assert.Equal(new Guid("5a0c1d6e-7b2f-4c61-9a8e-1f0000001001"), deck.Template.ListId);
                Assert.Equal("Site Administrator", deck.Template.Permissions.User.Name);
                Assert.False(deck.AddIn.ToolbarAllowed);
                var buttons = deck.Window.Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>().ToDictionary(b => b.Label, b => b.Enabled);
                Assert.False(buttons["Insert Tags"]);
                Assert.True(buttons["Sign In"]);
            }
        }

        [Fact]
        public void PreChecksRunOnceAndStopAtAServerThatDoesNotAnswer()
        {
            using (var deck = new Deck())
            {
                try
                {
                    using (var modal = new Modal())
                    {
                        Assert.True(deck.Template.SkipPreChecks);
                        Assert.False(OfficeApplication.IsToolbarAllowed(deck.Template));
                        Assert.Empty(modal.Shown);

                        UtilPresentation.SetCustomProperty(deck.Presentation, "SPServerURL", "http://127.0.0.1:9");
                        var unreachable = new TemplateMetadata(deck.Presentation);
                        Assert.False(OfficeApplication.IsToolbarAllowed(unreachable));
                        Assert.True(unreachable.SkipPreChecks);
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog: Business exception"));
                    }
                }
                finally
                {
                    ServiceManager.Clear();
                }
            }
        }

        [Fact]
        public void SignInReachesTheServerAsTheUserAndTheSettingsPersist()
        {
            var security = UserSecurity.GetInstance();
            Action<Form> signIn(UserSecurity.AuthenticationType type, string login, string password) => Later(dialog =>
            {
                Call(dialog, "linkLabelSignIn_LinkClicked", null, null);
                Get<ComboBox>(dialog, "AuthenticationComboBox").SelectedIndex = (int)type;
                Get<TextBox>(dialog, "LoginTextBox").Text = login;
                Get<TextBox>(dialog, "PasswordTextBox").Text = password;
                Ok(dialog);
            });
            using (var deck = new Deck())
            {
                try
                {
                    using (new Modal(signIn(UserSecurity.AuthenticationType.Formsbased, @"LORMEVIK\alice", "Alice123")))
                        deck.AddIn.SignIn();
                    Assert.Equal("Alice Andersen", deck.AddIn.GetTemplateMetadata().Permissions.User.Name);

                    // A wrong password is refused by the server's sign-in.
                    using (var modal = new Modal(signIn(UserSecurity.AuthenticationType.Formsbased, @"LORMEVIK\alice", "wrong")))
                    {
                        deck.AddIn.SignIn();
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_FormsBasedLogonFail")));
                    }

                    // Federated and claims sign-in send the FedAuth cookie that the browser keeps for the
                    // server (claims sign-in then needs no token service); it is a secure cookie, so over
                    // http the server knows the Windows user.
                    InternetSetCookie(deck.Template.ServerUrl, "FedAuth", "browser-token");
                    foreach (var type in new[] { UserSecurity.AuthenticationType.Federated, UserSecurity.AuthenticationType.Claimsbased })
                    {
                        using (new Modal(signIn(type, string.Empty, string.Empty)))
                            deck.AddIn.SignIn();
                        Assert.Equal("Site Administrator", deck.AddIn.GetTemplateMetadata().Permissions.User.Name);
                    }

                    using (new Modal(signIn(UserSecurity.AuthenticationType.SiteMinder, @"LORMEVIK\bob", "Bob123")))
                        deck.AddIn.SignIn();
                    Assert.Equal("Bob Berg", deck.AddIn.GetTemplateMetadata().Permissions.User.Name);

                    using (new Modal(Later(dialog =>
                    {
                        Call(dialog, "linkLabelEditProxySettings_LinkClicked", null, null);
                        dialog.Close();
                    }), Later(proxy =>
                    {
                        Get<CheckBox>(proxy, "checkBoxUseProxySettings").Checked = true;
                        Get<TextBox>(proxy, "txtLogin").Text = @"CORP\proxy";
                        Ok(proxy);
                    })))
                        deck.AddIn.SignIn();

                    // Read back from the saved settings, as the next start of the add-in reads them.
                    var settings = typeof(UserSecurity).Assembly.GetType("Lormevik.SlideGen.Office.SecuritySettings");
                    ((System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null)).Reload();
                    var saved = (UserSecurity)Activator.CreateInstance(typeof(UserSecurity), true);
                    Assert.Equal(UserSecurity.AuthenticationType.SiteMinder, saved.UserAuthenticationType);
                    Assert.Equal(@"LORMEVIK\bob", saved.Domain + @"\" + saved.Username);
                    Assert.True(saved.UseProxySettings);
                    Assert.Equal(@"CORP\proxy", saved.ProxyDomain + @"\" + saved.ProxyUsername);
                }
                finally
                {
                    security.UserAuthenticationType = UserSecurity.AuthenticationType.Windows;
                    security.Username = security.Password = security.Domain = security.ProxyUsername = security.ProxyDomain = string.Empty;
                    security.UseProxySettings = false;
                    security.Save();
                    ServiceManager.Clear();
                }
            }
        }

        [Fact]
        public void TagsPanePlacesTextImageAndTableTagsOfTheSourcesItAdds()
        {
            using (var deck = new Deck())
            {
                var pane = deck.Tags();
                var tree = Get<TagTreeView>(pane, "TagsTreeView");
                using (new Modal(SharePointSource("Photos", "Images", false), Modal.Close, SharePointSource("Orders", "Orders", true), Modal.Close))
                {
                    Click(pane, "btnAddSource_Click");
                    Click(pane, "btnAddSource_Click");
                }
                Call(pane, "InsertTag", Node(tree, "InputSPS.City"), 96f);
                Call(pane, "InsertTag", Node(tree, "PhotosSPS.FileLeafRef"), 96f);
                Tag orders = deck.Template.Properties.DataSourcesDefinition.FindTagByName("OrdersSPS.Orders");
                using (new Modal(Later(table =>
                {
                    Click(table, "btnAllColumnsRight_Click");
                    Ok(table);
                })))
                    Call(pane, "InsertTableTag", orders, 96f);

                Shape text = deck.Shapes.Last(s => s.Tags["TAG"] == "InputSPS.City");
                Assert.Equal("╞InputSPS.City╡", text.TextFrame.TextRange.Text);
                Assert.Equal(MsoTriState.msoFalse, deck.Tagged("PhotosSPS.FileLeafRef").HasTextFrame);
                Shape table = deck.Shapes.First(s => s.Tags["TABLENAME"] == "OrdersSPS.Orders");
                Assert.Equal(new[] { "ID", "Title", "Customer", "OrderDate", "Amount", "Status", "CustomerCity" }.Select(c => "╞OrdersSPS." + c + "╡"),
                    Enumerable.Range(1, table.Table.Columns.Count).Select(c => table.Table.Cell(2, c).Shape.TextFrame.TextRange.Text));
                Assert.Contains(table.Tags["TABLEID"], UtilCustomXml.GetProperties(deck.Presentation, "TemplateTableProperties"));
                var saved = new TemplateMetadata(deck.Presentation).Properties.DataSourcesDefinition.DataSources;
                Assert.Equal(new[] { "Input", "Photos", "Orders" }, saved.Select(d => d.Name));

                // The used tags: go to one, delete another.
                Get<DevComponents.DotNetBar.TabControl>(pane, "tabControl1").SelectedTab = Get<DevComponents.DotNetBar.TabItem>(pane, "UsedTagsTabItem");
                Click(pane, "UsedTagsTabItem_Click");
                var used = Get<ListView>(pane, "DocListView");
                Assert.Contains(used.Items.Cast<ListViewItem>(), i => i.Text == "Orders");
                used.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "InputSPS.City" && i.Tag == text).Selected = true;
                Click(pane, "GotoLinkLabel_LinkClicked");
                Assert.Same(text, deck.Presentation.Application.ActiveWindow.Selection.ShapeRange.Cast<Shape>().Single());
                used.SelectedIndices.Clear();
                used.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "PhotosSPS.FileLeafRef").Selected = true;
                Click(pane, "DeleteLinkLabel_LinkClicked");
                Assert.DoesNotContain(deck.Shapes, s => s.Tags["TAG"] == "PhotosSPS.FileLeafRef");
                Assert.DoesNotContain(used.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == "PhotosSPS.FileLeafRef");
            }
        }

        [Fact]
        public void SourcesInUseAreNotDeletedAndCalculatedTagsOutliveARefresh()
        {
            using (var deck = new Deck())
            {
                var pane = deck.Tags();
                var tree = Get<TagTreeView>(pane, "TagsTreeView");
                var sources = deck.Template.Properties.DataSourcesDefinition.DataSources;
                var said = new List<string>();
                tree.SelectedNode = Node(tree, "Input");
                using (new Modal(Read(said)))
                    Click(pane, "btnDeleteSource_Click");
                Assert.Equal(string.Format(Text("Message_FailDeleteDataSourceTags"), "InputSPS.ID"), said.Single());
                Assert.Single(sources);

                using (new Modal(Later(calculation =>
                {
                    Get<TextBox>(calculation, "txtCustomCalculationName").Text = "Double Revenue";
                    Call(calculation, "pictureBoxAddField_Click", null, null);
                    Get<RichTextBox>(calculation, "richtxtCustomCalculations").AppendText("*2");
                    Ok(calculation);
                }), Later(field =>
                {
                    var fields = Get<ComboBox>(field, "comboBoxFields");
                    fields.SelectedItem = fields.Items.Cast<Tag>().First(t => t.Name == "InputSPS.Revenue");
                    Ok(field);
                })))
                    Click(pane, "btnAddTag_Click");
                Assert.Equal("[InputSPS.Revenue]*2", sources[0].FindTagByName("InputSPS.Double Revenue").Calculation.CustomCalculation);

                // A second calculated tag of the same name, or one without a name, is refused.
                foreach (var (name, message) in new[] { ("Double Revenue", "Message_ValidationTagNameExists"), ("", "Message_ValidationEmptyName") })
                {
                    tree.SelectedNode = Node(tree, "Input");
                    using (var modal = new Modal(Later(calculation =>
                    {
                        Get<TextBox>(calculation, "txtCustomCalculationName").Text = name;
                        Get<RichTextBox>(calculation, "richtxtCustomCalculations").Text = "2";
                        Ok(calculation);
                        calculation.Close();
                    })))
                    {
                        Click(pane, "btnAddTag_Click");
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text(message)));
                    }
                }
                Assert.Null(sources[0].FindTagByName("InputSPS."));

                Click(pane, "RefreshLinkLabel_LinkClicked");
                Assert.NotNull(sources.Single().FindTagByName("InputSPS.Double Revenue"));
                Assert.NotNull(new TemplateMetadata(deck.Presentation).Properties.DataSourcesDefinition.FindTagByName("InputSPS.Double Revenue"));
            }
        }

        [Fact]
        public void EditingACustomSourceCarriesARenameThroughShapesSlidesAndRules()
        {
            using (var deck = new Deck())
            {
                // A template made under a licence that allows custom sources: one with a Region field, a
                // rule on it, a repeating slide keyed by it and a chart with it as categories.
                var custom = new DataSourceBase { Name = "Manual", UniqueId = Guid.NewGuid(), DataProvider = new CustomDataProviderBase { Type = "4" } };
                custom.Tags.Add(new Tag { Name = "Region", FriendlyName = "Region", Type = typeof(string).FullName, IsTable = "False", IsImageTag = "False", IsInputTag = "False", DataSourceBase = custom });
                deck.Template.Properties.DataSourcesDefinition.DataSources.Add(custom);
                var rule = new Condition { Name = "North", Expression = "@@Region = 'North'" };
                rule.DisplayFields.Field.Add(new Field { Expression = "Region", ExpressionTag = "Region", Criteria = "North" });
                deck.Template.Properties.ConditionDefinition.ConditionList.Add(rule);
                deck.Template.SaveProperties();
                Slide repeating = deck.Presentation.Slides[2];
                repeating.Tags.Add("REPEATINGTABLEKEY", "Region");
                deck.Presentation.SectionProperties.AddBeforeSlide(2, "Region");
                var chart = new ChartProperties { UniqueId = Guid.NewGuid(), TagName = "Region" };
                chart.AssociatedSeries.Add(new ChartProperties.Series { Name = "Region", Value = "Region", IsCategory = true });
                UtilChart.AssociateChart(deck.Presentation, repeating.Shapes.Cast<Shape>().Single(s => s.HasChart == MsoTriState.msoTrue), "Region", chart);
                var charts = new TemplateDataProperties();
                charts.ChartProperties.Add(chart);
                UtilCustomXml.SaveProperties(deck.Presentation, "TemplateTableProperties", Serialiser.SerializeToString(charts));

                var pane = deck.Tags();
                var tree = Get<TagTreeView>(pane, "TagsTreeView");
                Call(pane, "InsertTag", Node(tree, "Region"), 96f);
                tree.SelectedNode = Node(tree, "Manual");
                using (new Modal(Answer(DialogResult.Yes), Later(builder =>
                {
                    var panel = Get<UserControl>(builder, "CustomDataBuilderPanel");
                    Get<ListView>(panel, "lstTagFields").Items[0].Selected = true;
                    Click(panel, "btnEditField_Click");
                    Ok(builder);
                }), Later(field =>
                {
                    Get<TextBox>(field, "txtFieldName").Text = "Area";
                    Ok(field);
                })))
                    Click(pane, "btnEditSource_Click");

                Shape tag = deck.Tagged("Area");
                Assert.Equal("╞Area╡", tag.TextFrame.TextRange.Text);
                Assert.Equal("Area", repeating.Tags["REPEATINGTABLEKEY"]);
                Assert.Equal("Area", deck.Presentation.SectionProperties.Name(repeating.sectionIndex));
                Assert.Equal("@@Area = 'North'", rule.Expression);
                Assert.Equal("Area", rule.DisplayFields.Field[0].ExpressionTag);
                Assert.NotNull(deck.Template.Properties.DataSourcesDefinition.FindTagByName("Area"));
                chart = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(deck.Presentation, "TemplateTableProperties")).ChartProperties.Single();
                Assert.Equal("Area", chart.AssociatedSeries.Single().Name);
            }
        }

        [Fact]
        public void FormatTagKeepsTheFormatWhoseServerPreviewIsShown()
        {
            using (var deck = new Deck())
            {
                Shape revenue = deck.Tagged("InputSPS.Revenue");
                revenue.Select(MsoTriState.msoTrue);
                string preview = null;
                using (new Modal(format =>
                {
                    Get<ComboBox>(format, "comboBoxExFormatNumeric").SelectedItem = Text("DecimalFormats_Currency");
                    Get<TextBox>(format, "textBoxXNumericPrecision").Text = "2";
                    preview = Get<Control>(format, "textBoxXPreviewNumeric").Text;
                    Ok(format);
                }))
                    OfficeApplication.FormatTag(deck.Template);
                Assert.Contains("1,234.57", preview);
                Assert.Equal(Text("DecimalFormats_Currency"), revenue.Tags["FORMATTYPE"]);
                Assert.Equal("2", revenue.Tags["FORMATVALUE"]);

                // Only a tag shape is formatted.
                deck.Shapes.First(s => s.TextFrame.TextRange.Text == "Customer Review").Select(MsoTriState.msoTrue);
                using (var modal = new Modal())
                {
                    OfficeApplication.FormatTag(deck.Template);
                    Assert.Empty(modal.Shown);
                }

                // A tag that no data source knows shows its error, and the dialog can only be cancelled.
                revenue.Tags.Add("TAG", "InputSPS.Gone");
                revenue.Select(MsoTriState.msoTrue);
                using (var modal = new Modal(Modal.Close, format => { Ok(format); if (format.DialogResult == DialogResult.None) format.Close(); }))
                {
                    OfficeApplication.FormatTag(deck.Template);
                    Assert.Equal(2, modal.Shown.Count);
                    Assert.StartsWith("ErrorDialog", modal.Shown[0]);
                }
                Assert.Equal("2", revenue.Tags["FORMATVALUE"]);
            }
        }

        [Fact]
        public void FindReplaceTurnsTheFoundTextIntoTheChosenTag()
        {
            using (var deck = new Deck())
            {
                OfficeApplication.FindReplace(deck.Template, null);
                var dialog = Application.OpenForms.OfType<FindReplaceTag>().Single();
                try
                {
                    var said = new List<string>();
                    Get<TextBox>(dialog, "FindStringTextBox").Text = "Revenue";
                    using (var modal = new Modal())
                    {
                        Click(dialog, "ReplaceAllButton_Click");
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_ValidationReplaceString")));
                    }

                    using (new Modal(Later(select =>
                    {
                        var tags = Get<TagTreeView>(select, "TagsTreeView");
                        tags.SelectedNode = Node(tags, "InputSPS.Revenue");
                        Ok(select);
                    })))
                        Call(dialog, "SelectTagLinkButton_LinkClicked", null, null);
                    var text = deck.Presentation.Slides[2].Shapes[1].TextFrame.TextRange;
                    text.Text = "Revenue and Revenue";
                    using (new Modal(Read(said)))
                        Click(dialog, "ReplaceAllButton_Click");

                    // The tag shape "Annual Revenue" is not searched; the text on slide 2 is replaced,
                    // and the word inside a tag put in after an earlier tag is left.
                    Assert.Equal("╞InputSPS.Revenue╡ and ╞InputSPS.Revenue╡", text.Text);
                    Assert.Equal("Annual Revenue", deck.Tagged("InputSPS.Revenue").TextFrame.TextRange.Text);
                }
                finally
                {
                    dialog.Close();
                }
            }
        }

        [Fact]
        public void AboutTemplateXmlAndMergeProperties()
        {
            using (var deck = new Deck())
            {
                using (var modal = new Modal())
                {
                    OfficeApplication.ShowAbout();
                    Assert.Contains(modal.Shown, f => f.StartsWith("About") && f.Contains("Lormevik.SlideGen.Office"));
                }

                string xml = Path.Combine(Path.GetTempPath(), "LormevikTempFile-TemplateProperties.xml");
                File.Delete(xml);
                using (new Modal())
                    OfficeApplication.ShowTemplateProperties(deck.Template);
                Assert.Contains("5a0c1d6e-7b2f-4c61-9a8e-1f0000030002", File.ReadAllText(xml));

                OfficeApplication.SaveMergeProperties(deck.Template);
                Assert.Equal("MergeProperties", deck.Presentation.Tags["MergeProperties"]);
            }
        }
    }
}
