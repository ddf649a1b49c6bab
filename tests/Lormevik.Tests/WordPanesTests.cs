using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Office;
using Xunit;
using static Lormevik.Tests.Forms;

namespace Lormevik.Tests
{
    /// <summary>
    /// The Word add-in's business rules, locks, repeating sections and dynamic styles panes, the
    /// format tag and find and replace dialogs, run behind the licence check on the sample letter.
    /// </summary>
    public class WordPanesTests
    {
        /// <summary>
        /// OK on the dialog once the message loop runs again, as a click; a dialog that refuses
        /// (its error answered by the Modal) is closed, so the command under test returns.
        /// </summary>
        private static void Ok(Form dialog, int delay = 200) => Later(() =>
        {
            Click(dialog, "OKButton_Click");
            if (dialog.DialogResult == DialogResult.None)
                dialog.Close();
        }, delay);

        /// <summary>Runs the action once the current modal step has returned to the message loop.</summary>
        private static void Later(Action action, int delay = 200)
        {
            var timer = new Timer { Interval = delay };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }

        /// <summary>Picks a tag in the SelectTag dialog by the name it shows, then OK.</summary>
        private static void PickTag(Form selectTag, string text)
        {
            var tree = Get<TreeView>(Get(selectTag, "TagsTreeView"), "TagTreeViewControl");
            tree.ExpandAll();
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Prepend(n)).Last(n => n.Text == text);
            Ok(selectTag);
        }

        /// <summary>A table data source as a data source builder makes it: Orders with two columns.</summary>
        private static void AddOrders(TemplateMetadata template)
        {
            Tag Column(string name, string type) => new Tag { Name = "Orders." + name, FriendlyName = name, Type = type, IsTable = "False", IsInputTag = "False", IsImageTag = "False", ChildTags = new List<Tag>() };
            var orders = new Tag { Name = "Orders", FriendlyName = "Orders", Type = "System.Data.DataTable", IsTable = "True", IsInputTag = "False", IsImageTag = "False", ChildTags = new List<Tag> { Column("Product", "System.String"), Column("Quantity", "System.Int32") } };
            template.Properties.DataSourcesDefinition.DataSources.Add(new DataSourceBase { Name = "Orders", Category = "Output", Tags = new List<Tag> { orders } });
        }

        /// <summary>
        /// The condition builder opened by Add: a new rule on Annual Revenue greater than a value,
        /// the tag picked in SelectTag.
        /// </summary>
        private static Action<Form>[] NewRule(string name, string value)
        {
            Form builder = null;
            return new Action<Form>[]
            {
                form =>
                {
                    builder = form;
                    Get<TextBox>(form, "txtBusinessRuleName").Text = name;
                    Later(() => Call(form, "ExpressionTagLinkButton_LinkClicked", Get(form, "PanelExpressionTagLinkButton"), null));
                },
                selectTag =>
                {
                    PickTag(selectTag, "Annual Revenue");
                    Later(() =>
                    {
                        var criteria = Get<Control>(builder, "PanelCriteria");
                        Get<ComboBox>(builder, "PanelOperatorCombo").SelectedItem = "Greater than";
                        Get<Control>(builder, "PanelCondition").Controls.Cast<Control>().Single(c => c is TextBox && c.Location == criteria.Location).Text = value;
                        Ok(builder);
                    }, 600);
                },
            };
        }

        [Fact]
        public void BusinessRuleIsAddedAroundTheSelectionReusedEditedAndDeleted()
        {
            using (var letter = new Letter(show: true))
            {
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertCondition);
                var tree = Get<TreeView>(panel, "ConditionsTreeView");
                letter.Select("Letter to a customer");
                using (new Modal(NewRule("BigCustomer", "100000")))
                    Click(panel, "btnAddCondition_Click");

                dynamic rule = letter.Controls("WMLCondition_BigCustomer").Single();
                Assert.Equal("Letter to a customer", (string)rule.Range.Text);
                Assert.Contains("<Expression>(@@InputSPS.Revenue + 100000)</Expression>", letter.Part("LormevikTemplate"));

                letter.Select("Customer Letter");
                Click(panel, "btnReUseCondition_Click");
                Assert.Equal(2, tree.Nodes["BigCustomer"].Nodes.Count);
                tree.SelectedNode = tree.Nodes["BigCustomer"].Nodes[1];
                Assert.Equal("Letter to a customer", letter.SelectedText);

                tree.SelectedNode = tree.Nodes["BigCustomer"];
                using (new Modal(form => { Get<TextBox>(form, "txtBusinessRuleName").Text = "TopCustomer"; Ok(form); }))
                    Click(panel, "btnEditCondition_Click");
                Assert.Equal(2, letter.Controls("WMLCondition_TopCustomer").Count);
                Assert.Equal("Business rule: TopCustomer", (string)letter.Controls("WMLCondition_")[0].Title);

                tree.SelectedNode = tree.Nodes["TopCustomer"];
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(panel, "btnDeleteCondition_Click");
                Assert.Empty(letter.Controls("WMLCondition_"));
                Assert.Empty(letter.Template.Properties.ConditionDefinition.ConditionList);
                Assert.StartsWith("Customer Letter\rLetter to a customer", letter.Text);

                // A name with two underscores is shown from after the first one, and reused there.
                letter.Select("Letter to a customer");
                using (new Modal(NewRule("North_Big_Customer", "100000")))
                    Click(panel, "btnAddCondition_Click");
                letter.Select("Customer Letter");
                Click(panel, "btnReUseCondition_Click");
                Assert.Equal(2, tree.Nodes["Big_Customer"].Nodes.Count);
            }
        }
        [Fact]
        public void RuleValueMustMatchItsTagTypeAndNoRuleGoesInsideATag()
        {
            using (var letter = new Letter(show: true))
            {
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertCondition);
                letter.Select("Letter to a customer");
                using (var modal = new Modal(NewRule("BigCustomer", "many")))
                {
                    Click(panel, "btnAddCondition_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_ValidationInvalidConditionValueType") + "Annual Revenue"));
                }
                Assert.Empty(letter.Controls("WMLCondition_"));

                letter.SelectControl("Revenue");
                var said = new List<string>();
                using (new Modal(Read(said)))
                    Click(panel, "btnAddCondition_Click");
                Assert.Equal(new[] { Text("Message_ValidationRuleInTag") }, said);
            }
        }

        /// <summary>The name dialog of the locks pane: the name typed, then OK.</summary>
        private static Action<Form> Named(string name) => form =>
        {
            form.GetType().GetProperty("UserValue").SetValue(form, name);
            Ok(form);
        };

        [Fact]
        public void LockIsAddedAroundTheSelectionRenamedAndRemoved()
        {
            using (var letter = new Letter(show: true))
            {
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertLock);
                var list = Get<ListView>(panel, "lockListView");
                letter.Select("Letter to a customer");
                using (new Modal(Named("Intro")))
                    Click(panel, "btnAdd_Click");
                dynamic control = letter.Controls("WMLLock_").Single();
                Assert.Equal("Lock content: Intro", (string)control.Title);
                Assert.Equal("Letter to a customer", (string)control.Range.Text);

                letter.Select("Customer Letter");
                list.Items[0].Selected = false;
                list.Items[0].Selected = true;
                Assert.Equal("Letter to a customer", letter.SelectedText);
                using (new Modal(Named("Opening")))
                    Click(panel, "btnEdit_Click");
                Assert.Equal("Lock content: Opening", (string)letter.Controls("WMLLock_").Single().Title);

                using (new Modal(Answer(DialogResult.OK)))
                    Click(panel, "btnDelete_Click");
                Assert.Empty(letter.Controls("WMLLock_"));
                Assert.Empty(list.Items);
                Assert.StartsWith("Customer Letter\rLetter to a customer", letter.Text);
            }
        }

        [Fact]
        public void LockNameMustBeGivenUniqueAndShortAndNoLockGoesInsideATag()
        {
            using (var letter = new Letter(show: true))
            {
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertLock);
                letter.Select("Letter to a customer");
                using (new Modal(Named("Intro")))
                    Click(panel, "btnAdd_Click");
                foreach (var (name, message) in new[] { ("  ", "Message_ValidationEmptyLockName"), ("Intro", "Message_ValidationDuplicateLock"), (new string('x', 49), "Message_ValidationLongLockName") })
                {
                    letter.Select("Customer Letter");
                    using (var modal = new Modal(Named(name)))
                    {
                        Click(panel, "btnAdd_Click");
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text(message)));
                    }
                }
                Assert.Single(letter.Controls("WMLLock_"));

                letter.SelectControl("Revenue");
                var said = new List<string>();
                using (new Modal(Read(said)))
                    Click(panel, "btnAdd_Click");
                Assert.Equal(new[] { Text("Message_ValidationLockInTag") }, said);
            }
        }

        [Fact]
        public void RepeatingSectionIsBuiltOnATableTagRenamedAndDeleted()
        {
            using (var letter = new Letter(show: true))
            {
                AddOrders(letter.Template);
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertRepeatingSection);
                var list = Get<ListView>(panel, "RepeatSectionListView");
                letter.Select("Letter to a customer");
                Form builder = null;
                using (new Modal(form => Later(() => Call(builder = form, "TableTagLinkButton_LinkClicked", null, null)), form =>
                {
                    PickTag(form, "Orders");
                    Ok(builder, 600);
                }))
                    Click(panel, "btnAddSection_Click");
                Assert.Equal("Repeating section: Orders", (string)letter.Controls("WMLRSection_Orders").Single().Title);
                Assert.Equal("Orders", list.Items.Cast<ListViewItem>().Single().Text);

                // The table of a section is not taken a second time.
                letter.Select("Customer Letter");
                using (var modal = new Modal(form => Later(() => Call(builder = form, "TableTagLinkButton_LinkClicked", null, null)), form =>
                {
                    PickTag(form, "Orders");
                    Ok(builder, 600);
                }))
                {
                    Click(panel, "btnAddSection_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_ValidationUsedRepeatSection")));
                }
                Assert.Single(letter.Controls("WMLRSection_Orders"));

                list.Items[0].Selected = true;
                using (new Modal(form => { form.GetType().GetProperty("TableName").SetValue(form, "OrderLines"); Ok(form); }))
                    Click(panel, "btnEditSection_Click");
                Assert.Single(letter.Controls("WMLRSection_OrderLines"));

                list.Items[0].Selected = true;
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(panel, "btnDeleteSection_Click");
                Assert.Empty(letter.Controls("WMLRSection_"));
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void RepeatingSectionNeedsATableAndNoSectionGoesInsideATag()
        {
            using (var letter = new Letter(show: true))
            {
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertRepeatingSection);
                letter.Select("Letter to a customer");
                using (var modal = new Modal(form => Ok(form)))
                {
                    Click(panel, "btnAddSection_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_ValidationEmptyRepeatingTable")));
                }

                letter.SelectControl("Revenue");
                var said = new List<string>();
                using (new Modal(Read(said)))
                    Click(panel, "btnAddSection_Click");
                Assert.Equal(new[] { Text("Message_ValidationRepeatInTag") }, said);
                Assert.Empty(letter.Controls("WMLRSection_"));
            }
        }

        /// <summary>The dynamic style dialog: a new style on the first rule, its font set in SelectFont.</summary>
        private static Action<Form>[] NewStyle(string name)
        {
            Form dialog = null;
            return new Action<Form>[]
            {
                form =>
                {
                    dialog = form;
                    Get<TextBox>(form, "NewStyleNameTextBox").Text = name;
                    Get<RadioButton>(form, "CustomStyleRadioButton").Checked = true;
                    Later(() => Call(form, "SelectFont_LinkClicked", null, null));
                },
                font =>
                {
                    Get<ComboBox>(font, "comboBoxFont").SelectedIndex = 0;
                    Get<CheckBox>(font, "checkBoxBold").Checked = true;
                    Ok(font);
                    Ok(dialog, 600);
                },
            };
        }

        [Fact]
        public void DynamicStyleOnARuleWithItsFontIsAddedAroundTheSelectionGivenAWordStyleAndDeleted()
        {
            using (var letter = new Letter(show: true))
            {
                letter.Template.Properties.ConditionDefinition.ConditionList.Add(new Condition { Name = "BigCustomer", Expression = "(@@InputSPS.Revenue + 100000)" });
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertStyle);
                letter.Select("Letter to a customer");
                using (new Modal(NewStyle("Highlight")))
                    Click(panel, "btnAddStyle_Click");
                Assert.Equal("Letter to a customer", (string)letter.Controls("WMLStyle_Highlight").Single().Range.Text);
                string styles = letter.Part("TemplateStyleProperties");
                Assert.Contains("<Condition Name=\"BigCustomer\">", styles);
                Assert.Contains("BoldChecked=\"true\"", styles);

                var tree = Get<TreeView>(panel, "StylesTreeView");
                // An instance opens on its saved style, and OK keeps the one style.
                tree.SelectedNode = tree.Nodes["Highlight"].Nodes[0];
                using (new Modal(form =>
                {
                    Assert.True(Get<RadioButton>(form, "ExistingStyleRadioButton").Checked, "existing style");
                    Ok(form);
                }))
                    Click(panel, "btnEditStyle_Click");
                Assert.Single(Serialiser.DeserializeString<TemplateStyleProperties>(letter.Part("TemplateStyleProperties")).StyleList);

                tree.SelectedNode = tree.Nodes["Highlight"];
                using (new Modal(form =>
                {
                    Get<RadioButton>(form, "SelectStyleRadioButton").Checked = true;
                    Get<ComboBox>(form, "StylesComboBox").SelectedItem = "Heading 1";
                    Ok(form);
                }))
                    Click(panel, "btnEditStyle_Click");
                Assert.Contains("Heading 1", letter.Part("TemplateStyleProperties"));
                Assert.DoesNotContain("BoldChecked", letter.Part("TemplateStyleProperties"));

                tree.SelectedNode = tree.Nodes["Highlight"];
                using (new Modal(Answer(DialogResult.Yes)))
                    Click(panel, "btnDeleteStyle_Click");
                Assert.Empty(letter.Controls("WMLStyle_"));
                Assert.DoesNotContain("Highlight", letter.Part("TemplateStyleProperties"));
            }
        }

        [Fact]
        public void StyleNameMustBeNewAndAStylesRuleCannotBeDeleted()
        {
            using (var letter = new Letter(show: true))
            {
                letter.Template.Properties.ConditionDefinition.ConditionList.Add(new Condition { Name = "BigCustomer", Expression = "(@@InputSPS.Revenue + 100000)" });
                Control panel = letter.Pane<UserControl>(OfficeApplication.InsertStyle);
                letter.Select("Letter to a customer");
                using (new Modal(NewStyle("Highlight")))
                    Click(panel, "btnAddStyle_Click");
                letter.Select("Customer Letter");
                using (var modal = new Modal(NewStyle("Highlight")))
                {
                    Click(panel, "btnAddStyle_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_ValidationStyleName")));
                }
                Assert.Single(letter.Controls("WMLStyle_"));

                Control rules = letter.Pane<UserControl>(OfficeApplication.InsertCondition);
                var tree = Get<TreeView>(rules, "ConditionsTreeView");
                tree.SelectedNode = tree.Nodes["BigCustomer"];
                using (var modal = new Modal())
                {
                    Click(rules, "btnDeleteCondition_Click");
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(string.Format(Text("Message_ValidationDeleteCondition"), "Highlight")));
                }
                Assert.Single(letter.Template.Properties.ConditionDefinition.ConditionList);
            }
        }

        [Fact]
        public void FormatTagPutsTheFormatInTheTitleWithTheServersPreviewAndReadsItBack()
        {
            using (var letter = new Letter(show: true))
            {
                string[][] fields = null;
                OfficeApplication.GetListFields(letter.Template, ref fields);
                letter.SelectControl("Revenue");
                string preview = null;
                using (new Modal(form =>
                {
                    Get<ComboBox>(form, "comboBoxExFormatNumeric").SelectedItem = "Currency";
                    Get<TextBox>(form, "textBoxXNumericPrecision").Text = "2";
                    preview = Get<Control>(form, "textBoxXPreviewNumeric").Text;
                    Ok(form);
                }))
                    OfficeApplication.FormatTag(letter.Template, fields);
                Assert.Equal("Annual Revenue : Currency - Precision 2", (string)letter.Controls("Revenue").Single().Title);
                Assert.EndsWith("1,234.57", preview);

                string[] shown = null;
                using (new Modal(form =>
                {
                    var formats = Get<ComboBox>(form, "comboBoxExFormatNumeric");
                    shown = new[] { formats.Text, Get<TextBox>(form, "textBoxXNumericPrecision").Text };
                    formats.SelectedIndex = 0;
                    Ok(form);
                }))
                    OfficeApplication.FormatTag(letter.Template, fields);
                Assert.Equal(new[] { "Currency", "2" }, shown);
                Assert.Equal("Annual Revenue", (string)letter.Controls("Revenue").Single().Title);
            }
        }

        [Fact]
        public void FormatTagNeedsATagAndRefusesATitleOver64Characters()
        {
            using (var letter = new Letter(show: true))
            {
                string[][] fields = null;
                OfficeApplication.GetListFields(letter.Template, ref fields);
                letter.Select("Letter to a customer");
                using (var modal = new Modal())
                {
                    OfficeApplication.FormatTag(letter.Template, fields);
                    Assert.Empty(modal.Shown);
                }

                letter.SelectControl("Revenue");
                using (var modal = new Modal(form =>
                {
                    Get<ComboBox>(form, "comboBoxExFormatNumeric").SelectedItem = "Custom numeric";
                    Get<TextBox>(form, "textBoxXCustomFormatNumeric").Text = "#,##0.00 'in the currency of the customer'";
                    Ok(form);
                }))
                {
                    OfficeApplication.FormatTag(letter.Template, fields);
                    Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("BusinessExceptionTagFormatTooLong")));
                }
                Assert.Equal("Annual Revenue", (string)letter.Controls("Revenue").Single().Title);
            }
        }

        /// <summary>The find and replace window that the command shows beside the document, once however often it is given.</summary>
        private static Form FindReplace(Letter letter)
        {
            Lormevik.DocGen.Office.Dialogs.FindReplaceTag dialog = null;
            OfficeApplication.FindReplace(letter.Template, ref dialog);
            OfficeApplication.FindReplace(letter.Template, ref dialog);
            Assert.Same(dialog, Application.OpenForms.OfType<Lormevik.DocGen.Office.Dialogs.FindReplaceTag>().Single());
            return dialog;
        }

        [Fact]
        public void FindAndReplaceTurnsMatchesOutsideTagsIntoTheChosenTag()
        {
            using (var letter = new Letter(show: true))
            using (Form dialog = FindReplace(letter))
            {
                Get<TextBox>(dialog, "FindStringTextBox").Text = "customer";
                Click(dialog, "FindNextButton_Click");
                Assert.Equal("Customer", letter.SelectedText);
                Assert.True(Get<Control>(dialog, "ReplaceButton").Enabled);
                using (new Modal(form => PickTag(form, "City")))
                    Call(dialog, "SelectTagLinkButton_LinkClicked", null, null);
                Click(dialog, "ReplaceButton_Click");
                Assert.StartsWith("City Letter", letter.Text);

                var said = new List<string>();
                using (new Modal(Read(said)))
                    Click(dialog, "ReplaceAllButton_Click");
                Assert.Equal(new[] { Text("Message_SearchDone") + 5 + Text("Message_ReplacementsMade") + string.Format(Text("Message_SearchItemNotReplace"), 3) }, said);
                Assert.Equal(6, letter.Controls("InputSPS.City").Count);
            }
        }

        [Fact]
        public void FindNeedsAStringAndReplaceAllATag()
        {
            using (var letter = new Letter(show: true))
            using (Form dialog = FindReplace(letter))
            using (var modal = new Modal())
            {
                Click(dialog, "FindNextButton_Click");
                Get<TextBox>(dialog, "FindStringTextBox").Text = "customer";
                Click(dialog, "ReplaceAllButton_Click");
                Assert.Equal(2, modal.Shown.Count);
                Assert.Contains(Text("Message_ValidationSearchString"), modal.Shown[0]);
                Assert.Contains(Text("Message_ValidationReplaceString"), modal.Shown[1]);
                Assert.StartsWith("Customer Letter", letter.Text);
            }
        }
    }
}
