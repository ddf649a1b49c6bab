using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Lormevik.DocGen.Office;
using Lormevik.DocGen.Office.Authentication;
using Lormevik.DocGen.Office.Panels;
using Lormevik.Generation.Common;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Xunit;
using static Lormevik.Tests.Forms;

namespace Lormevik.Tests
{
    /// <summary>The Word add-in's start, sign-in, Insert Tags pane and About, from the host window.</summary>
    public class WordStartAndTagsTests
    {
        private const string CustomersList = "5a0c1d6e-7b2f-4c61-9a8e-1f0000001001";
        private const string OrdersList = "5a0c1d6e-7b2f-4c61-9a8e-1f0000001002";
        private const string ImagesList = "5a0c1d6e-7b2f-4c61-9a8e-1f0000001005";

        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

        /// <summary>Runs a control's event handler as its event would.</summary>
        private static void Handle(Control control, string handler, object sender = null, EventArgs e = null) =>
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { sender, e ?? EventArgs.Empty });

        /// <summary>Clicks once the answering timer has returned, so the windows it opens are answered too.</summary>
        private static void ClickLater(Control button) => button.BeginInvoke(new Action(((Button)button).PerformClick));

        private static void Select(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            typeof(TreeView).GetMethod("OnAfterSelect", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        private static TreeView Tags(TagsPanel panel) => Find<TreeView>(panel, "TagTreeViewControl");

        private static TreeNode Node(TagsPanel panel, string name) => Tags(panel).Nodes.Find(name, true).First();

        /// <summary>Drags a node of the tag tree and lets go outside the pane, where the selection is.</summary>
        private static void Drag(TagsPanel panel, string node)
        {
            var pane = panel.RectangleToScreen(panel.ClientRectangle);
            Cursor.Position = new System.Drawing.Point(pane.Right, pane.Top);
            Handle(panel, "TagsTreeView_ItemDrag", Tags(panel), new ItemDragEventArgs(MouseButtons.Left, Node(panel, node)));
        }

        /// <summary>
        /// The answers to Add source: a SharePoint list source using every field of the list (a table
        /// tag when asked), its test run on the first item of the template's list, and its results.
        /// </summary>
        private static Action<Form>[] SharePointSource(string name, string listId, bool table)
        {
            Action<Form> build = f =>
            {
                Find<TextBox>(f, "txtDatasourceName").Text = name;
                var sites = Find<TreeView>(f, "SharePointTreeViewControl");
                sites.Nodes[0].Expand();
                Select(sites, sites.Nodes.Find(listId, true).First());
                var builder = Find<Control>(f, "SharePointBuilderPanel");
                foreach (DataGridViewRow field in Find<DataGridView>(f, "FieldGridView").Rows)
                    Handle(builder, "FieldGridView_CellContentClick", null, new DataGridViewCellEventArgs(0, field.Index));
                Find<CheckBox>(f, "TableTagCheckBox").Checked = table;
                Find<TextBox>(f, "TableNameTextBox").Text = name + "Table";
                ClickLater(Find<Control>(f, "OKButton"));
            };
            return new[] { build, f => ClickLater(Find<Control>(f, "OKButton")), Modal.Close };
        }

        private static void AddSource(TagsPanel panel, string name, string listId, bool table)
        {
            using (new Modal(SharePointSource(name, listId, table)))
                Handle(panel, "btnAddSource_Click");
        }

        /// <summary>The tags of the document's content controls, in document order.</summary>
        private static List<string> ControlTags(Letter s) => s.Controls("").Select(c => (string)c.Tag).ToList();

        private static List<Lormevik.DocGen.Contracts.DataSourceBase> Sources(Letter s) => s.Template.Properties.DataSourcesDefinition.DataSources;

        /// <summary>The settings as the next start reads them from the user's settings file.</summary>
        private static UserSecurity Saved()
        {
            var settings = typeof(UserSecurity).Assembly.GetType("Lormevik.DocGen.Office.SecuritySettings").GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            settings.GetType().GetMethod("Reload").Invoke(settings, null);
            return (UserSecurity)Activator.CreateInstance(typeof(UserSecurity), true);
        }

        private static Action<Form> SignIn(UserSecurity.AuthenticationType type, string password, string user = "alice") => f =>
        {
            Handle(f, "linkLabelSignIn_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
            Find<ComboBox>(f, "AuthenticationComboBox").SelectedIndex = (int)type;
            Find<TextBox>(f, "LoginTextBox").Text = @"LORMEVIK\" + user;
            Find<TextBox>(f, "PasswordTextBox").Text = password;
            ClickLater(Find<Control>(f, "OKButton"));
        };

        /// <summary>Back to Windows sign-in without a proxy, as the other tests expect.</summary>
        private static void SignOut()
        {
            var security = UserSecurity.GetInstance();
            security.Username = security.Password = security.Domain = security.ProxyUsername = security.ProxyPassword = security.ProxyDomain = string.Empty;
            security.UserAuthenticationType = UserSecurity.AuthenticationType.Windows;
            security.UseProxySettings = false;
            security.Save();
            ServiceManager.Clear();
        }

        private static void Yes(Form messageBox) => messageBox.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();

        [Fact]
        public void StartReadsTheTemplateAndThePreCheckEndsInTheLicenceError()
        {
            using (var s = new Letter())
            {
                Assert.Contains(s.Shown, f => f.StartsWith("ErrorDialog") && f.Contains("No licence is installed"));
                s.Window.Show();
                Application.DoEvents();
                var buttons = s.Window.Ribbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>().ToDictionary(b => b.Label, b => b.Enabled);
                Assert.False(buttons["Insert Tags"]);
                Assert.True(buttons["About"]);

                Assert.True(s.Template.SkipPreChecks);
                Assert.False(OfficeApplication.IsToolbarAllowed(s.Template));
                Assert.Equal(new Guid(CustomersList), s.Template.ListId);
                Assert.Equal(new Guid("5a0c1d6e-7b2f-4c61-9a8e-1f0000030001"), s.Template.Properties.UniqueID);
                Assert.Equal(Enumerations.TemplatePermission.All, s.Template.Permissions.TemplatePermission);
                Assert.Contains("LormevikTemplate", ((IEnumerable)s.Document.CustomXMLParts).Cast<dynamic>().Select(p => (string)p.DocumentElement.BaseName));
            }
        }

        [Fact]
        public void TagsPaneInsertsATextTagAndATableTagFromANewSharePointSource()
        {
            using (var s = new Letter())
            {
                var panel = s.InsertTags();
                AddSource(panel, "Orders", OrdersList, true);
                var columns = Sources(s).Single(d => d.Name == "Orders").Tags.Single().ChildTags.Select(t => t.Name).ToList();
                Assert.Contains("OrdersSPS.Amount", columns);

                Drag(panel, "InputSPS.Title");
                using (new Modal(f =>
                {
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(f, "btnAllColumnsRight"), new object[] { EventArgs.Empty });
                    ClickLater(Find<Control>(f, "OKButton"));
                }))
                    Drag(panel, "OrdersSPS.OrdersTable");

                var tags = ControlTags(s);
                Assert.Equal("InputSPS.Title", tags[0]);
                Assert.StartsWith("WMLTable_", tags[1]);
                Assert.Equal(columns, tags.Skip(2).Take(columns.Count));
            }
        }

        [Fact]
        public void ImageTagsGoInAsPicturesAndTheUsedTagsListGoesToAndDeletesThem()
        {
            using (var s = new Letter())
            {
                var panel = s.InsertTags();
                AddSource(panel, "Pictures", ImagesList, false);
                Assert.Equal(9, Node(panel, "PicturesSPS.FileLeafRef").ImageIndex);
                Drag(panel, "PicturesSPS.FileLeafRef");
                string picture = ((IEnumerable)s.Document.InlineShapes).Cast<dynamic>().Select(p => (string)p.AlternativeText).First();
                Assert.StartsWith("PicturesSPS.FileLeafRef_", picture);

                Handle(panel, "UsedTagsTabItem_Click");
                var used = Find<ListView>(panel, "DocListView");
                Assert.NotEqual(IntPtr.Zero, used.Handle);
                Assert.Contains(used.Items.Cast<ListViewItem>(), i => i.Text == "Name" && i.SubItems[1].Text == picture);
                Assert.StartsWith(used.Items.Count + " ", Find<Control>(panel, "CountLabel").Text);

                var country = used.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == "Country");
                country.Selected = true;
                Handle(panel, "GotoLinkLabel_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                Assert.Equal("Country", s.SelectedText);

                country.Selected = false;
                used.Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == picture).Selected = true;
                Handle(panel, "DeleteLinkLabel_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                Assert.DoesNotContain(picture, ((IEnumerable)s.Document.InlineShapes).Cast<dynamic>().Select(p => (string)p.AlternativeText));
                Assert.DoesNotContain(used.Items.Cast<ListViewItem>(), i => i.SubItems[1].Text == picture);
            }
        }

        [Fact]
        public void ASourceInUseStaysAndCalculatedTagsNeedNewNamesAndOutliveAnEdit()
        {
            using (var s = new Letter())
            {
                var panel = s.InsertTags();
                AddSource(panel, "Orders", OrdersList, true);
                Drag(panel, "InputSPS.Title");

                Select(Tags(panel), Node(panel, "Input"));
                using (var modal = new Modal())
                {
                    Handle(panel, "btnDeleteSource_Click");
                    Assert.Contains(Text("Caption_FailDeleteDataSource"), modal.Shown.Single());
                }
                Assert.Contains(Sources(s), d => d.Name == "Input");

                Action<Form> total = f =>
                {
                    Find<TextBox>(f, "txtAggregateCalculationName").Text = "Total";
                    ClickLater(Find<Control>(f, "OKButton"));
                };
                Select(Tags(panel), Node(panel, "OrdersSPS.OrdersTable"));
                using (new Modal(total))
                    Handle(panel, "btnAddTag_Click");
                Assert.Equal(12, Node(panel, "OrdersSPS.Total").ImageIndex);
                Assert.Equal("Sum", Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Total").Calculation.AggregateFunction);

                Form again = null;
                Select(Tags(panel), Node(panel, "OrdersSPS.OrdersTable"));
                using (var modal = new Modal(f => total(again = f), f => { f.Close(); again.BeginInvoke(new Action(again.Close)); }))
                {
                    Handle(panel, "btnAddTag_Click");
                    Assert.StartsWith("ErrorDialog: " + Text("LormevikValidationException"), modal.Shown[1]);
                }
                Assert.Single(Tags(panel).Nodes.Find("OrdersSPS.Total", true));

                // An edit whose OK is refused and then cancelled keeps the calculated tag.
                Form edit = null;
                Select(Tags(panel), Node(panel, "Orders"));
                using (var modal = new Modal(f =>
                {
                    edit = f;
                    Find<TextBox>(f, "txtDatasourceName").Text = string.Empty;
                    ClickLater(Find<Control>(f, "OKButton"));
                }, f => { f.Close(); edit.BeginInvoke(new Action(edit.Close)); }))
                {
                    Handle(panel, "btnEditSource_Click");
                    Assert.StartsWith("ErrorDialog", modal.Shown[1]);
                }
                Assert.NotNull(Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Total"));

                Select(Tags(panel), Node(panel, "Orders"));
                using (new Modal(f => ClickLater(Find<Control>(f, "OKButton")), f => ClickLater(Find<Control>(f, "OKButton")), Modal.Close))
                    Handle(panel, "btnEditSource_Click");
                Assert.NotNull(Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Total"));

                Select(Tags(panel), Node(panel, "OrdersSPS.Total"));
                using (new Modal(f =>
                {
                    Find<TextBox>(f, "txtAggregateCalculationName").Text = "Average";
                    Find<ComboBox>(f, "comboBoxAggregatedFunction").SelectedItem = Text("Calculation_TotalAverage");
                    var fields = Find<ComboBox>(f, "comboBoxAggregatedFields");
                    fields.SelectedIndex = fields.Items.Count - 1;
                    ClickLater(Find<Control>(f, "OKButton"));
                }))
                    Handle(panel, "btnEditTag_Click");
                var average = Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Average").Calculation;
                Assert.Equal(Text("Calculation_TotalAverage"), average.AggregateFunction);
                Assert.Equal("OrdersSPS.Amount", average.AggregateField);

                // Opened again, the average keeps its field.
                Select(Tags(panel), Node(panel, "OrdersSPS.Average"));
                using (new Modal(f => ClickLater(Find<Control>(f, "OKButton"))))
                    Handle(panel, "btnEditTag_Click");
                Assert.Equal("OrdersSPS.Amount", Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Average").Calculation.AggregateField);

                Select(Tags(panel), Node(panel, "OrdersSPS.Average"));
                using (new Modal(Yes))
                    Handle(panel, "btnDeleteTag_Click");
                Assert.Null(Sources(s).Single(d => d.Name == "Orders").FindTagByName("OrdersSPS.Average"));

                Select(Tags(panel), Node(panel, "Orders"));
                using (new Modal(Yes))
                    Handle(panel, "btnDeleteSource_Click");
                Assert.DoesNotContain(Sources(s), d => d.Name == "Orders");
            }
        }

        [Fact]
        public void RefreshRebuildsTheInputSourceFromTheList()
        {
            using (var s = new Letter())
            {
                var panel = s.InsertTags();
                var fields = Sources(s).Single(d => d.Category == "Input").Tags;
                var names = fields.Select(t => t.Name).ToList();
                fields.RemoveAt(0);
                Handle(panel, "RefreshLinkLabel_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                Assert.Equal(names, Sources(s).Single(d => d.Category == "Input").Tags.Select(t => t.Name));
                Assert.Equal(names, Node(panel, "Input").Nodes.Cast<TreeNode>().Select(n => n.Name));
            }
        }

        [Fact]
        public void SignInSavesTheCredentialsAndTheServerKnowsTheUserByFormsOrSiteMinder()
        {
            try
            {
                using (var s = new Letter())
                {
                    // Claims sign-in takes a token from the token service for the user, signs in with it at
                    // the server's trust endpoint and keeps the FedAuth cookie in the browser's store, where
                    // federated sign-in finds it. The cookie is secure, so over http the server knows the
                    // Windows user.
                    string server = s.Template.ServerUrl;
                    InternetSetCookie(server, "FedAuth", "; expires=Thu, 01-Jan-1970 00:00:00 GMT");
                    Action<Form> tokenService = f => Find<TextBox>(f, "TokenServiceTextBox").Text = server + "/_sts/trust";
                    using (var modal = new Modal(tokenService + SignIn(UserSecurity.AuthenticationType.Claimsbased, "wrong")))
                    {
                        s.AddIn.SignIn();
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog"));
                    }
                    Assert.Null(PingFederatedAuthentication.GetGlobalCookies(server));
                    foreach (var type in new[] { UserSecurity.AuthenticationType.Claimsbased, UserSecurity.AuthenticationType.Federated })
                    {
                        using (new Modal(tokenService + SignIn(type, "Alice123")))
                            s.AddIn.SignIn();
                        Assert.Equal("Site Administrator", s.AddIn.GetTemplateMetadata().Permissions.User.Name);
                        Assert.Matches("^FedAuth=.+", PingFederatedAuthentication.GetGlobalCookies(server));
                    }

                    // A login with a backslash and no domain is the user name alone.
                    using (new Modal(SignIn(UserSecurity.AuthenticationType.Formsbased, "Alice123") + (f => Find<TextBox>(f, "LoginTextBox").Text = @"\alice")))
                        s.AddIn.SignIn();
                    Assert.Equal(new[] { "alice", string.Empty }, new[] { Saved().Username, Saved().Domain });

                    foreach (var type in new[] { UserSecurity.AuthenticationType.Formsbased, UserSecurity.AuthenticationType.SiteMinder })
                    {
                        using (new Modal(SignIn(type, "Alice123")))
                            s.AddIn.SignIn();
                        var signedIn = s.AddIn.GetTemplateMetadata().Permissions;
                        Assert.Equal("Alice Andersen", signedIn.User.Name);
                        Assert.Equal(Enumerations.TemplatePermission.Edit, signedIn.TemplatePermission);
                        var saved = Saved();
                        Assert.Equal(new[] { "alice", "LORMEVIK", type.ToString() }, new[] { saved.Username, saved.Domain, saved.UserAuthenticationType.ToString() });
                    }

                    using (var modal = new Modal())
                    {
                        s.AddIn.SignIn();
                        Assert.Contains("Alice Andersen", modal.Shown.Single());
                        // The dialog holds the saved sign-in.
                        Assert.Contains(@"LORMEVIK\alice", modal.Shown.Single());
                        Assert.Contains(UserSecurity.AuthenticationType.SiteMinder.Display(CultureInfo.CurrentCulture), modal.Shown.Single());
                    }

                    Form credentials = null;
                    using (new Modal(f => (credentials = f).BeginInvoke(new Action(() => Handle(f, "linkLabelEditProxySettings_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null)))),
                        f =>
                        {
                            Find<CheckBox>(f, "checkBoxUseProxySettings").Checked = true;
                            Find<TextBox>(f, "txtLogin").Text = @"LORMEVIK\proxy";
                            Find<TextBox>(f, "txtPassword").Text = "secret";
                            ClickLater(Find<Control>(f, "OKButton"));
                            credentials.BeginInvoke(new Action(credentials.Close));
                        }))
                        s.AddIn.SignIn();
                    var proxy = Saved();
                    Assert.Equal(new object[] { true, "proxy", "LORMEVIK", "secret" }, new object[] { proxy.UseProxySettings, proxy.ProxyUsername, proxy.ProxyDomain, proxy.ProxyPassword });
                }
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void TheSignInViewFollowsTheAuthenticationTypeAndAWrongPasswordIsRefused()
        {
            try
            {
                using (var s = new Letter())
                {
                    bool claimsAsksForTheTokenService = false, federatedAsksForNoLogin = false;
                    using (var modal = new Modal(f =>
                    {
                        Handle(f, "linkLabelSignIn_LinkClicked", null, new LinkLabelLinkClickedEventArgs(null));
                        Find<ComboBox>(f, "AuthenticationComboBox").SelectedIndex = (int)UserSecurity.AuthenticationType.Claimsbased;
                        claimsAsksForTheTokenService = Find<Control>(f, "ClaimsBasedPanel").Visible;
                        Find<ComboBox>(f, "AuthenticationComboBox").SelectedIndex = (int)UserSecurity.AuthenticationType.Federated;
                        federatedAsksForNoLogin = !Find<Control>(f, "LoginTextBox").Visible && !Find<Control>(f, "PasswordTextBox").Visible;
                        SignIn(UserSecurity.AuthenticationType.Formsbased, "wrong")(f);
                    }))
                    {
                        s.AddIn.SignIn();
                        Assert.Contains(modal.Shown, f => f.StartsWith("ErrorDialog") && f.Contains(Text("Message_FormsBasedLogonFail")));
                    }
                    Assert.True(claimsAsksForTheTokenService);
                    Assert.True(federatedAsksForNoLogin);
                }
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void InsertTagsIsRefusedOnATemplateCheckedOutToAnotherUserAndToAUserWithoutRights()
        {
            try
            {
                using (var s = new Letter("Order Confirmation.docx"))
                using (var modal = new Modal())
                {
                    CustomTaskPane pane = null;
                    OfficeApplication.InsertTags(s.Template, s.AddIn.CustomTaskPanes, ref pane);
                    Assert.Null(pane);
                    Assert.Contains(Text("Caption_TemplateReadOnly"), modal.Shown.Single());
                }
                using (var s = new Letter())
                {
                    using (new Modal(SignIn(UserSecurity.AuthenticationType.Formsbased, "Bob123", "bob")))
                        s.AddIn.SignIn();
                    var bob = s.AddIn.GetTemplateMetadata();
                    Assert.Equal(Enumerations.TemplatePermission.None, bob.Permissions.TemplatePermission);
                    using (var modal = new Modal())
                    {
                        CustomTaskPane pane = null;
                        OfficeApplication.InsertTags(bob, s.AddIn.CustomTaskPanes, ref pane);
                        Assert.Null(pane);
                        Assert.Contains(Text("Caption_TemplatePermissions"), modal.Shown.Single());
                    }
                }
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void AboutShowsTheVersionAndTheTemplateXmlIsWrittenOutForViewing()
        {
            using (var modal = new Modal())
            {
                OfficeApplication.ShowAbout();
                Assert.Contains("Version " + typeof(ThisAddIn).Assembly.GetName().Version, modal.Shown.Single());
            }
            using (var s = new Letter())
            using (new Modal())
            {
                OfficeApplication.ShowTemplateProperties(s.Template);
                var xml = XDocument.Load(Path.Combine(Path.GetTempPath(), "LormevikTempFile-TemplateProperties.xml")).Root;
                Assert.Equal(s.Template.Properties.UniqueID.ToString(), xml.Element("UniqueID").Value);
                Assert.Equal("Input", xml.Element("DataSourcesDefinition").Element("DataSource").Attribute("Name").Value);
            }
        }
    }
}
