using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office;
using Lormevik.SlideGen.Office.ContentSectionBuilders;
using Lormevik.SlideGen.Office.Dialogs;
using Lormevik.SlideGen.Office.Panels;
using Lormevik.SlideGen.Office.UserControls;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;
using static Lormevik.Generation.Common.Enumerations;
using static Lormevik.Tests.Forms;
using Application = System.Windows.Forms.Application;
using Shape = Microsoft.Office.Interop.PowerPoint.Shape;

namespace Lormevik.Tests
{
    /// <summary>
    /// The PowerPoint add-in's format chart and table, its business rules, repeating and content
    /// section panes, and its template commands (associate, initiation, properties, test), on the
    /// sample deck in the host window: a title slide of field tags and a slide with a chart.
    /// </summary>
    public class SlidePanesTests
    {
        /// <summary>The tag picker's answer: the tag chosen, then OK.</summary>
        private static Action<Form> Pick(string tag) => picker =>
        {
            TagTreeView tags = Get<TagTreeView>(picker, "TagsTreeView");
            tags.SelectedNode = tags.NodesCollection.Find(tag, true).First();
            Ok(picker);
        };

        /// <summary>The rule builder's item: its expression tag picked in the picker (answered by Pick), equal to the value.</summary>
        private static void Rule(Form builder, string value)
        {
            Call(builder, "ExpressionTagLinkButton_LinkClicked", Get<LinkLabel>(builder, "PanelExpressionTagLinkButton"), null);
            Get<Panel>(builder, "PanelCondition").Controls.OfType<TextBox>().First(box => !box.ReadOnly).Text = value;
        }

        /// <summary>Each message was shown in an error dialog.</summary>
        private static void AssertShown(Modal modal, params string[] messages)
        {
            foreach (string message in messages)
                Assert.Contains(modal.Shown, shown => shown.StartsWith("ErrorDialog") && shown.Contains(Text(message)));
        }

        private static string[] Cells(Shape table) =>
            Enumerable.Range(1, table.Table.Rows.Count).SelectMany(row => Enumerable.Range(1, table.Table.Columns.Count)
                .Select(column => table.Table.Cell(row, column).Shape.TextFrame.TextRange.Text)).ToArray();

        [Fact]
        public void FormatChartLinksTheSelectedChartToATableTag()
        {
            using (var deck = new Deck())
            {
                deck.AddTable("Orders");
                Shape chart = deck.Presentation.Slides[2].Shapes[2];
                chart.Select(MsoTriState.msoTrue);
                using (new Modal(Later(dialog =>
                {
                    Call(dialog, "SelectTableLinkButton_LinkClicked", null, null);
                    foreach (ComboBox column in Get<TableLayoutPanel>(dialog, "tableLayoutPanelSeries").Controls.OfType<ComboBox>())
                        column.SelectedIndex = 1;
                    Ok(dialog);
                }), Pick("OrdersSPS.Orders")))
                    OfficeApplication.FormatChart(deck.Template);

                ChartProperties link = Serialiser.DeserializeString<TemplateDataProperties>(UtilCustomXml.GetProperties(deck.Presentation, "TemplateTableProperties")).ChartProperties.Single();
                Assert.Equal("SMLChart_" + link.UniqueId, chart.Tags["TAG"]);
                Assert.Equal("Orders", chart.Tags["TITLE"]);
                Assert.Equal(new[] { "Category:OrdersSPS.Title", "Revenue:OrdersSPS.Amount" }, link.AssociatedSeries.Select(s => s.AssociatedSeries + ":" + s.Value));
                // The chart's data sheet names its series after the linked column.
                Assert.Equal("Amount", (string)chart.Chart.SeriesCollection(1).Name);
            }
        }

        [Fact]
        public void FormatTableRedrawsTheSelectedTableFromTheChosenColumns()
        {
            using (var deck = new Deck())
            {
                deck.AddTable("Orders");
                var table = new TableProperties { UniqueId = Guid.NewGuid(), TagName = "OrdersSPS.Orders", Header = TableProperties.HeaderType.Top };
                table.SelectedColumns.Add(new TableProperties.Column { Name = "Order Number", Value = "OrdersSPS.Title", Type = "System.String" });
                var tables = new TemplateDataProperties();
                tables.TableProperties.Add(table);
                UtilCustomXml.SaveProperties(deck.Presentation, "TemplateTableProperties", Serialiser.SerializeToString(tables));
                UtilTable.CreateTable(deck.Presentation, table, new float[] { 40, 400 }).Select(MsoTriState.msoTrue);

                using (new Modal(dialog =>
                {
                    Get<ListView>(dialog, "AvailableTagsListBox").Items["OrdersSPS.Amount"].Selected = true;
                    Click(dialog, "btnColumnRight_Click");
                    Get<RadioButton>(dialog, "radioButtonTableHeaderLeft").Checked = true;
                    Ok(dialog);
                }))
                    OfficeApplication.FormatTable(deck.Template);

                Shape drawn = deck.Presentation.Slides[1].Shapes.Cast<Shape>().Single(s => s.HasTable == MsoTriState.msoTrue);
                Assert.Equal(table.UniqueId.ToString(), drawn.Tags["TABLEID"]);
                Assert.Equal(new[] { "Order Number", "╞OrdersSPS.Title╡", "Amount", "╞OrdersSPS.Amount╡" }, Cells(drawn));

                // A table whose settings are not stored has nothing to save: OK is refused and the table stays.
                drawn.Tags.Add("TABLEID", Guid.NewGuid().ToString());
                drawn.Select(MsoTriState.msoTrue);
                bool? accepted = null;
                using (new Modal(dialog =>
                {
                    try { accepted = ((Lormevik.SlideGen.Dialogs.DialogParent)dialog).Okay(); }
                    catch (NullReferenceException) { }
                    dialog.Close();
                }))
                    OfficeApplication.FormatTable(deck.Template);
                Assert.False(accepted);
                Assert.Same(drawn, deck.Presentation.Slides[1].Shapes.Cast<Shape>().Single(s => s.HasTable == MsoTriState.msoTrue));
            }
        }

        [Fact]
        public void BusinessRulesPaneAddsReusesEditsAndDeletesARule()
        {
            using (var deck = new Deck())
            {
                Shape title = deck.Presentation.Slides[1].Shapes[1];
                Slide chartSlide = deck.Presentation.Slides[2];
                title.Select(MsoTriState.msoTrue);
                var pane = deck.Pane<ConditionsPanel>(OfficeApplication.InsertCondition);
                TreeView rules = Get<TreeView>(pane, "ConditionsTreeView");
                using (new Modal(Later(builder =>
                {
                    // A name with two underscores is shown from after the first one.
                    Get<TextBox>(builder, "txtBusinessRuleName").Text = "Nordic_Norway_Rule";
                    Rule(builder, "Norway");
                    Ok(builder);
                }), Pick("InputSPS.Country")))
                    Click(pane, "btnAddCondition_Click");
                Assert.Equal("WMLCondition_Nordic_Norway_Rule", title.Tags["TAG"]);
                Assert.Equal("Norway_Rule", rules.SelectedNode.Name);
                Assert.Equal("(@@InputSPS.Country == Norway)", deck.Saved.ConditionDefinition.ConditionList.Single().Expression);

                // With no shape selected the rule goes on the slide shown.
                deck.Presentation.Application.ActiveWindow.View.GotoSlide(2);
                rules.SelectedNode = rules.Nodes[0];
                Click(pane, "btnReUseCondition_Click");
                Assert.Equal("WMLCondition_Nordic_Norway_Rule", chartSlide.Tags["TAG"]);
                Assert.Equal(2, rules.Nodes[0].Nodes.Count);

                rules.SelectedNode = rules.Nodes[0];
                using (new Modal(builder => { Get<TextBox>(builder, "txtBusinessRuleName").Text = "Nordic"; Ok(builder); }))
                    Click(pane, "btnEditCondition_Click");
                Assert.Equal(new[] { "WMLCondition_Nordic", "WMLCondition_Nordic" }, new[] { title.Tags["TAG"], chartSlide.Tags["TAG"] });
                Assert.Equal("Nordic", deck.Saved.ConditionDefinition.ConditionList.Single().Name);

                rules.SelectedNode = rules.Nodes[0];
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(pane, "btnDeleteCondition_Click");
                Assert.Equal(new[] { string.Empty, string.Empty }, new[] { title.Tags["TAG"], chartSlide.Tags["TAG"] });
                Assert.Empty(deck.Saved.ConditionDefinition.ConditionList);
            }
        }

        [Fact]
        public void BusinessRuleBuilderRefusesARuleWithoutItemsOrWithAnEmptyOrTakenName()
        {
            using (var deck = new Deck())
            {
                deck.Template.Properties.ConditionDefinition.ConditionList.Add(new Condition { Name = "Norway", Expression = "(@@InputSPS.Country == Norway)" });
                var modal = new Modal(Modal.Close, Pick("InputSPS.Country"));
                using (modal)
                using (var builder = new ConditionBuilder(deck.Template, false, string.Empty, ConditionScope.SingleObject, true))
                {
                    Get<RadioButton>(builder, "NewRuleRadioButton").Checked = true;
                    builder.ConditionName = "Sweden";
                    Assert.False(builder.Okay());
                    Rule(builder, "Sweden");
                    builder.ConditionName = " ";
                    Assert.False(builder.Okay());
                    builder.ConditionName = "norway";
                    Assert.False(builder.Okay());
                    builder.ConditionName = "Sweden";
                    Assert.True(builder.Okay());
                }
                AssertShown(modal, "Message_ValidationNoRules", "Message_ValidationEmptyConditionName", "Message_ValidationDuplicateConditionName");

                // A section's rule name is taken once in that section.
                deck.Template.Properties.ConditionDefinition.RepeatingConditionList.Add(new Condition { Name = "Orders_Big", Expression = "(@@InputSPS.Country == Norway)" });
                using (var repeating = new Modal(Pick("InputSPS.Country")))
                using (var builder = new ConditionBuilder(deck.Template, true, "Orders", ConditionScope.SingleObject, true))
                {
                    Get<RadioButton>(builder, "NewRuleRadioButton").Checked = true;
                    Rule(builder, "Sweden");
                    builder.ConditionName = "Big";
                    Assert.False(builder.Okay());
                    AssertShown(repeating, "Message_ValidationDuplicateConditionName");
                }
            }
        }

        [Fact]
        public void RepeatingSectionsPaneAddsFinishesEditsAndDeletesASection()
        {
            using (var deck = new Deck())
            {
                deck.AddTable("Orders");
                deck.AddTable("Invoices");
                SectionProperties sections = deck.Presentation.SectionProperties;
                var pane = deck.Pane<RepeatingSectionPanel>(OfficeApplication.InsertRepeatingSection);
                ListView list = Get<ListView>(pane, "RepeatSectionListView");
                Action<Form> table = Later(builder => { Call(builder, "TableTagLinkButton_LinkClicked", null, null); Ok(builder); });
                using (new Modal(table, Pick("OrdersSPS.Orders")))
                    Click(pane, "btnAddSection_Click");
                Slide repeating = deck.Presentation.Slides[2];
                Assert.Equal("OrdersSPS.Orders", repeating.Tags["REPEATINGTABLEKEY"]);
                Assert.Equal("Orders", sections.Name(repeating.sectionIndex));

                // Finishing ends the section after its slide: the chart slide is no longer in it.
                list.Items[0].Selected = true;
                Click(pane, "btnFinishSection_Click");
                Assert.Equal(1, sections.SlidesCount(repeating.sectionIndex));
                Assert.Equal("Default Section", sections.Name(deck.Presentation.Slides[4].sectionIndex));

                list.Items[0].Selected = true;
                using (new Modal(table, Pick("InvoicesSPS.Invoices")))
                    Click(pane, "btnEditSection_Click");
                Assert.Equal("InvoicesSPS.Invoices", repeating.Tags["REPEATINGTABLEKEY"]);
                Assert.Equal("Invoices", sections.Name(repeating.sectionIndex));
                Assert.Equal("Invoices", list.Items[0].Text);

                list.Items[0].Selected = true;
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(pane, "btnDeleteSection_Click");
                Assert.Empty(list.Items);
                Assert.Equal(3, deck.Presentation.Slides.Count);
                Assert.DoesNotContain(deck.Presentation.Slides.Cast<Slide>(), slide => slide.Tags["REPEATINGTABLEKEY"] != string.Empty);
            }
        }

        [Fact]
        public void RepeatingSectionsRefuseNestingAndChangesToASectionThatHoldsTags()
        {
            using (var deck = new Deck())
            {
                deck.AddTable("Orders");
                var pane = deck.Pane<RepeatingSectionPanel>(OfficeApplication.InsertRepeatingSection);
                using (new Modal(Later(builder => { Call(builder, "TableTagLinkButton_LinkClicked", null, null); Ok(builder); }), Pick("OrdersSPS.Orders")))
                    Click(pane, "btnAddSection_Click");
                Slide repeating = deck.Presentation.Slides[2];
                repeating.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 10, 10, 200, 20).Tags.Add("TAG", "OrdersSPS.Title");
                ListView list = Get<ListView>(pane, "RepeatSectionListView");

                var said = new List<string>();
                using (new Modal(Read(said), Read(said), Read(said)))
                {
                    deck.Presentation.Application.ActiveWindow.View.GotoSlide(2);
                    Click(pane, "btnAddSection_Click");
                    list.Items[0].Selected = true;
                    Click(pane, "btnEditSection_Click");
                    list.Items[0].Selected = true;
                    Click(pane, "btnDeleteSection_Click");
                }
                Assert.Equal(new[] { Text("Message_CannotNestRS"), Text("Message_RepeatSectionInUse"), Text("Message_ValidationItemsInRepeatingSection") }, said);
                Assert.Equal("OrdersSPS.Orders", repeating.Tags["REPEATINGTABLEKEY"]);
                Assert.Equal(3, deck.Presentation.Slides.Count);
            }
        }

        [Fact]
        public void ContentSectionsPaneAddsEditsAndDeletesAGuidedCartOfBreezeDocuments()
        {
            using (var deck = new Deck())
            {
                var pane = deck.Pane<ContentPanel>(OfficeApplication.InsertContentSections);
                ListView list = Get<ListView>(pane, "ContentListView");
                using (new Modal(Later(builder =>
                {
                    var cart = Get<GuidedCartContentBuilder>(builder, "GuidedCartBuilderPanel");
                    Get<TextBox>(cart, "SectionNameTextBox").Text = "Policies";
                    Get<ComboBox>(cart, "SectionTypeComboBox").SelectedIndex = 0;
                    Click(Get<BreezeContent>(cart, "BreezeContentPanel"), "AddContentButton_Click");
                    Ok(builder);
                }), search =>
                {
                    Click(search, "SearchPictureBox_Click");
                    DataGridView found = Get<DataGridView>(search, "SearchContentDataGridView");
                    found.ClearSelection();
                    found.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[0].Value == "Pricing Guidelines").Selected = true;
                    Ok(search);
                }))
                    Click(pane, "btnAddContent_Click");

                var section = (GuidedCartContentSection)deck.Saved.ContentDefinition.Sections.Single();
                Slide slide = deck.Presentation.Slides[2];
                Assert.Equal(new[] { section.Tag, "Policies", "CCSGUIDEDCART" }, new[] { slide.Name, slide.Tags["CONTENTSECTIONNAME"], slide.Tags["CONTENTSECTIONTYPE"] });
                Assert.Equal(SectionType.StaticContent, section.SectionType);
                Assert.EndsWith("/breeze/headoffice/Pricing%20Guidelines.docx", section.StaticDocuments.Single().Url);

                list.Items[0].Selected = true;
                using (new Modal(builder => { Get<TextBox>(Get<GuidedCartContentBuilder>(builder, "GuidedCartBuilderPanel"), "SectionNameTextBox").Text = "Pricing"; Ok(builder); }))
                    Click(pane, "btnEditContent_Click");
                Assert.Equal("Pricing", slide.Tags["CONTENTSECTIONNAME"]);
                Assert.Equal("Pricing Guidelines", ((GuidedCartContentSection)deck.Saved.ContentDefinition.Sections.Single(s => s.Name == "Pricing")).StaticDocuments.Single().Title);

                list.Items[0].Selected = true;
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(pane, "btnDeleteContent_Click");
                Assert.Empty(deck.Saved.ContentDefinition.Sections);
                Assert.Equal(2, deck.Presentation.Slides.Count);
            }
        }

        [Fact]
        public void AssociateTemplateWithAnotherListReplacesTheInputSourceAndNoneEndsTheAssociation()
        {
            using (var deck = new Deck())
            {
                using (new Modal(Later(dialog =>
                {
                    Get<ComboBox>(dialog, "AssociationComboBox").SelectedIndex = 1;
                    Call(dialog, "SelectListLinkButton_LinkClicked", null, null);
                    Ok(dialog);
                }), lists =>
                {
                    Get<SharePointTreeView>(lists, "SharePointTreeView").SelectNodeByFullPath("Lormevik Sample Site\\Orders");
                    Ok(lists);
                }))
                    OfficeApplication.AssociateTemplate(deck.Template, deck.AddIn.CustomTaskPanes, ref deck.AddIn.CurrentTaskPane);
                var orders = new Guid("5a0c1d6e-7b2f-4c61-9a8e-1f0000001002");
                Assert.Equal(orders, new TemplateMetadata(deck.Presentation).ListId);
                Assert.Equal(orders, ((SPAssociation)deck.Saved.Association).ListId);
                Assert.Contains(deck.Saved.DataSourcesDefinition.DataSources.Single(source => source.Category == "Input").Tags, tag => tag.Name == "InputSPS.Amount");

                using (new Modal(dialog => { Get<ComboBox>(dialog, "AssociationComboBox").SelectedIndex = 0; Ok(dialog); }))
                    OfficeApplication.AssociateTemplate(deck.Template, deck.AddIn.CustomTaskPanes, ref deck.AddIn.CurrentTaskPane);
                Assert.Null(deck.Saved.Association);
                Assert.Equal(deck.Saved.ParentListID, deck.Saved.AssociatedListID);
            }
        }

        [Fact]
        public void TemplateInitiationMergesOnItemsAddedThatMeetTheirStartupRule()
        {
            using (var deck = new Deck())
            {
                using (new Modal(Later(dialog =>
                {
                    Get<CheckBox>(dialog, "ItemAddedCheckBox").Checked = true;
                    Call(dialog, "ItemAddedRuleLink_LinkClicked", null, null);
                    Ok(dialog);
                }), Later(builder => { Rule(builder, "Norway"); Ok(builder); }), Pick("InputSPS.Country")))
                    OfficeApplication.TemplateInitiation(deck.Template);

                TemplateBase saved = deck.Saved;
                Assert.Equal(StartupType.SharePointList, saved.StartupType);
                Assert.True(saved.AddMergeEnabled);
                Assert.Equal("(@@InputSPS.Country == Norway)", saved.PropertiesDefinition.StartupConditions.Condition.Single(rule => rule.Name == Text("Name_ItemAddedRule")).Expression);
            }
        }

        [Fact]
        public void TemplatePropertiesStoreTheMergedPresentationUnderItsNameInALibrary()
        {
            using (var deck = new Deck())
            {
                using (new Modal(dialog =>
                {
                    Get<CheckBox>(dialog, "StoreTemplateCheckBox").Checked = true;
                    Get<SharePointTreeView>(dialog, "SharePointTreeView").SelectNodeByFullPath("Lormevik Sample Site\\Generated Documents");
                    Get<RichTextBox>(dialog, "MergedTemplateNameTextBox").Text = "Review";
                    Ok(dialog);
                }))
                    OfficeApplication.TemplateProperties(deck.Template);

                TemplatePropertiesDefinition saved = deck.Saved.PropertiesDefinition;
                Assert.Equal("Review.pptx", saved.MergedTemplateName);
                Assert.Equal(new[] { "1", "5a0c1d6e-7b2f-4c61-9a8e-1f0000001006" }, new[] { saved.Storage.Type, saved.Storage.ListID });
            }
        }

        [Fact]
        public void TestTemplateMergesTheChosenItemOnTheServerAndOpensTheResult()
        {
            using (var deck = new Deck())
            {
                using (new Modal(dialog =>
                {
                    DataGridView items = Get<DataGridView>(Get<SharePointItemSelector>(dialog, "sharePointItemSelector1"), "ItemsDataGridView");
                    items.ClearSelection();
                    items.Rows[1].Selected = true;
                    Ok(dialog);
                }))
                    OfficeApplication.TestTemplate(deck.Template, deck.AddIn.CustomTaskPanes, deck.AddIn.ListFields);

                Presentation merged = deck.Presentation.Application.ActivePresentation;
                Assert.NotEqual(deck.Presentation.FullName, merged.FullName);
                string[] texts = merged.Slides[1].Shapes.Cast<Shape>().Select(shape => shape.TextFrame.TextRange.Text).ToArray();
                Assert.Contains("Nordlys Energy", texts);
                Assert.Contains("Tromsø", texts);
            }
        }

        [Fact]
        public void TemplateCommandsAreForTheTemplateAdministratorOnly()
        {
            using (var deck = new Deck())
            {
                deck.Template.Permissions.TemplatePermission = TemplatePermission.Designer;
                var said = new List<string>();
                using (var modal = new Modal(Read(said), Read(said), Read(said)))
                {
                    OfficeApplication.AssociateTemplate(deck.Template, deck.AddIn.CustomTaskPanes, ref deck.AddIn.CurrentTaskPane);
                    OfficeApplication.TemplateInitiation(deck.Template);
                    OfficeApplication.TemplateProperties(deck.Template);
                    Assert.Equal(3, modal.Shown.Count);
                }
                string denied = string.Format(Text("Message_AccessDenied"), CommonFunctions.GetAdministrators(deck.Template));
                Assert.Equal(new[] { denied, denied, denied }, said);
            }
        }

        [Fact]
        public void ChartPropertiesStorageAndTestMergeRefuseIncompleteInput()
        {
            using (var deck = new Deck())
            {
                deck.AddTable("Orders");
                deck.Presentation.Slides[2].Shapes[2].Select(MsoTriState.msoTrue);
                var modal = new Modal(Modal.Close, Pick("OrdersSPS.Orders"));
                using (modal)
                {
                    using (var chart = new ChartPropertiesDialog(deck.Template, string.Empty, string.Empty))
                    {
                        Assert.False(chart.Okay());
                        Call(chart, "SelectTableLinkButton_LinkClicked", null, null);
                        Assert.False(chart.Okay());
                    }
                    using (var properties = new TemplateProperties(deck.Template))
                    {
                        Get<CheckBox>(properties, "StoreTemplateCheckBox").Checked = true;
                        Assert.False(properties.Okay());
                    }
                    using (var test = new TestTemplate(deck.Template, deck.AddIn.ListFields))
                        Assert.False(test.Okay());
                }
                AssertShown(modal, "Message_ChartSelectTable", "Message_ChartMissingAssociations", "Message_ValidationNoStorage", "BusinessException_SelectTestRecord");
            }
        }
    }
}
