using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Office;
using Xunit;
using static Lormevik.Tests.Forms;

namespace Lormevik.Tests
{
    /// <summary>
    /// The Word add-in's content sections pane: each section builder run from the pane's Add,
    /// behind the licence check, on the sample letter.
    /// </summary>
    public class WordContentTests
    {
        /// <summary>Runs the action once the current modal step has returned to the message loop.</summary>
        private static void Later(Action action, int delay = 300)
        {
            var timer = new Timer { Interval = delay };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                action();
            };
            timer.Start();
        }

        /// <summary>OK on the dialog, as a click; a dialog that refuses is closed.</summary>
        private static void Ok(Form dialog) => Later(() =>
        {
            Call(dialog, "OKButton_Click", null, EventArgs.Empty);
            if (dialog.DialogResult == DialogResult.None)
                dialog.Close();
        });

        /// <summary>Runs the pane's Add with the builder answered by the given steps, in the letter.</summary>
        private static void Add(Action<Letter, Control> run, params Action<Form>[] answers) => Add(template => { }, run, answers);

        private static void Add(Action<TemplateMetadata> prepare, Action<Letter, Control> run, params Action<Form>[] answers)
        {
            using (var letter = new Letter(show: true))
            {
                prepare(letter.Template);
                var pane = letter.Pane<UserControl>(OfficeApplication.InsertContentSections);
                using (new Modal(answers))
                    Call(pane, "btnAddContent_Click", null, EventArgs.Empty);
                run(letter, pane);
            }
        }

        /// <summary>The builder of the chosen section type, shown in the dialog.</summary>
        private static Control Builder(Form dialog, string type)
        {
            var types = Get<ComboBox>(dialog, "TypeComboBox");
            types.SelectedItem = types.Items.Cast<object>().Single(item => (string)item.GetType().GetProperty("Name").GetValue(item) == type);
            return Get<Control>(dialog, "BuilderPanel").Controls.Cast<Control>().SingleOrDefault();
        }

        [Fact]
        public void WordContentFromTheLibraryIsInsertedAndSaved()
        {
            Add((letter, pane) =>
            {
                dynamic control = letter.Controls("CCSDOC_").Single();
                Assert.Equal(Text("Label_WordContent") + "Terms and Conditions", (string)control.Title);
                Assert.Contains("Terms and Conditions.docx", letter.Part("LormevikTemplate"));
                Assert.Contains("Terms and Conditions", Get<ListView>(pane, "ContentListView").Items.Cast<ListViewItem>().Select(i => i.Text));
            }, dialog =>
            {
                dynamic browser = Get(Builder(dialog, "CCSDOC"), "SPFileBrowser"); object b = browser;
                browser.SelectFolderNodeByPath("Lormevik Sample Site\\Documents");
                browser.SelectFileItemByText("Terms and Conditions");
                Ok(dialog);
            });
        }

        [Fact]
        public void TemplateContentFromTheSiteIsInsertedAndSaved()
        {
            Add((letter, pane) =>
            {
                dynamic control = letter.Controls("CCSTEMPLATE_").Single();
                Assert.Equal(Text("Label_TemplateContent") + "Order Confirmation", (string)control.Title);
                Assert.Contains("<FullName>Order Confirmation.docx</FullName>", letter.Part("LormevikTemplate"));
            }, dialog =>
            {
                Control builder = Builder(dialog, "CCSTEMPLATE");
                dynamic webs = Get(builder, "WebsTreeView");
                webs.SelectNodeByFullPath("Lormevik Sample Site");
                Call(builder, "LoadListTemplates", (TreeNode)webs.SelectedNode);
                Get<ListView>(builder, "TemplatesListView").FindItemWithText("Order Confirmation").Selected = true;
                Ok(dialog);
            });
        }

        [Fact]
        public void MultipleDocumentsStitchIsInsertedAndSaved()
        {
            Add((letter, pane) =>
            {
                Assert.Single(letter.Controls("STID_Annexes"));
                Assert.Contains("<LookupFieldName>", letter.Part("LormevikTemplate"));
                Assert.Contains("<Name>Annexes</Name>", letter.Part("LormevikTemplate"));
            }, dialog =>
            {
                Control builder = Builder(dialog, "CCSMULTIPLE");
                var lookups = Get<ComboBox>(builder, "LookupFieldComboBox");
                lookups.SelectedIndex = 0;
                Get<TextBox>(builder, "StitchNameTextBox").Text = "Annexes";
                Ok(dialog);
            });
        }

        [Fact]
        public void FilteredWizardOnALibraryIsInsertedAndSaved()
        {
            Form builderDialog = null;
            Add((letter, pane) =>
            {
                dynamic control = letter.Controls("STID_Contract Pick").Single();
                Assert.Equal(Text("Label_WizardFiltered") + "Contract Pick", (string)control.Title);
                Assert.Contains("<SourceLibraryTitle>Documents</SourceLibraryTitle>", letter.Part("LormevikTemplate"));

                // A second filtered wizard of that name is refused; the section itself is edited under its own name.
                var said = new List<string>();
                Action<Form> error = form => { said.Add(string.Join(" ", Texts(form))); form.Close(); };
                letter.Select("Customer Letter");
                using (new Modal(dialog => { Get<Control>(Builder(dialog, "CCSWIZFIL"), "SectionNameTextBox").Text = "Contract Pick"; Ok(dialog); }, error))
                    Call(pane, "btnAddContent_Click", null, EventArgs.Empty);
                Assert.Contains(Text("Message_ValidationDuplicateContentSection"), said.Single());
                Get<ListView>(pane, "ContentListView").Items.Cast<ListViewItem>().Single(i => i.Text.Contains("Contract Pick")).Selected = true;
                using (new Modal(Ok, error))
                    Call(pane, "btnEditContent_Click", null, EventArgs.Empty);
                Assert.Single(said);
                Assert.Single(letter.Controls("STID_Contract Pick"));
            }, dialog =>
            {
                builderDialog = dialog;
                Control builder = Builder(dialog, "CCSWIZFIL");
                Get<Control>(builder, "SectionNameTextBox").Text = "Contract Pick";
                Later(() => Call(builder, "BrowseButton_Click", null, EventArgs.Empty));
            }, selectList =>
            {
                ((dynamic)Get(selectList, "SharePointTreeView")).SelectNodeByFullPath("Lormevik Sample Site\\Documents");
                Ok(selectList);
                Later(() => Ok(builderDialog), 600);
            });
        }

        [Fact]
        public void GuidedCartWithABreezeSearchIsInsertedAndSaved()
        {
            int organisations = 0;
            // A document whose library content type carries the template XML allows guided carts.
            Add(template => template.IsGuidedCartAllowed = true, (letter, pane) =>
            {
                Assert.NotEqual(0, organisations);
                dynamic control = letter.Controls("STID_").Single();
                Assert.Equal(Text("Label_GuidedCart") + "Reading", (string)control.Title);
                Assert.Contains("<FreeSearchText>contract</FreeSearchText>", letter.Part("LormevikTemplate"));
            }, dialog =>
            {
                Control builder = Builder(dialog, "CCSGUIDEDCART");
                Get<ComboBox>(builder, "SectionTypeComboBox").SelectedItem = Get(builder, "GuidedSearchComboItem");
                var search = Get<Control>(builder, "BreezeSearchPanel");
                organisations = ((System.Collections.ICollection)((dynamic)Get(search, "OrganisationsTree")).Nodes).Count;
                Get<Control>(search, "FreeTextBox").Text = "contract";
                Get<Control>(builder, "SectionNameTextBox").Text = "Reading";
                Ok(dialog);
            });
        }

        [Fact]
        public void GuidedCartIsNotOfferedUnlessAllowedAndAnUnnamedSectionIsRefused()
        {
            var types = new List<string>();
            var said = new List<string>();
            Add((letter, pane) =>
            {
                Assert.DoesNotContain("CCSGUIDEDCART", types);
                Assert.Contains(Text("Message_ValidationEmptyContentSectionName"), said.Single());
                Assert.Empty(letter.Controls("STID_"));
                Assert.DoesNotContain("CCSWIZSTA", letter.Part("LormevikTemplate"));
            }, dialog =>
            {
                types.AddRange(Get<ComboBox>(dialog, "TypeComboBox").Items.Cast<object>().Select(item => (string)item.GetType().GetProperty("Name").GetValue(item)));
                Builder(dialog, "CCSWIZSTA");
                Ok(dialog);
            }, error =>
            {
                said.Add(string.Join(" ", Texts(error)));
                error.Close();
            });
        }

        private static IEnumerable<string> Texts(Control control) => control.Controls.Cast<Control>().SelectMany(c => Texts(c).Prepend(c.Text));
    }
}
