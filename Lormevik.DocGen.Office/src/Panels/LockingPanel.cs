/*
 * A Word task-pane user control that lists the lock content controls of the template's document
 * and lets the user add, rename and delete them. The constructor takes the owner document from the
 * template metadata and builds the list from content controls found under the "WMLLock_" tag
 * prefix. Each list item's Tag holds its ContentControl, and its text is the control's title with
 * the localized lock label removed. Adding checks where the Word selection sits, asks for a name,
 * validates it, and then wraps the selection in a new control. Selecting an item moves the Word
 * selection to that control's range. Each button and selection handler catches its own exceptions
 * and shows them as error dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Lormevik.DocGen.Office.Dialogs;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;
using Microsoft.Office.Interop.Word;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;
using Font = Microsoft.Office.Interop.Word.Font;

namespace Lormevik.DocGen.Office.Panels
{
    /// <summary>
    /// Hosts one tab whose panel holds the lock list and the Add, Edit and Delete buttons; the list
    /// and the document's lock controls are kept in step by the methods below.
    /// </summary>
    public class LockingPanel : UserControl
    {
        /// <summary>
        /// Passed to the editability check and to content control insertion.
        /// </summary>
        private TemplateMetadata _templateMetadata;
        /// <summary>
        /// Document whose content controls are listed and whose active window selection is used for
        /// inserting and selecting locks.
        /// </summary>
        private Microsoft.Office.Interop.Word.Document _document;
        /// <summary>
        /// Designer container; it owns the image list and tab item and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private ButtonX btnEdit;
        private TabControlPanel tabControlPanel;
        private ListView lockListView;
        private ImageList imageList;
        private ButtonX btnDelete;
        private ButtonX btnAdd;
        private TabItem tabItem;
        private Panel panel;
        private ColumnHeader columnLock;
        private DevComponents.DotNetBar.TabControl tabControl;

        /// <summary>
        /// InitializeComponent must run before LoadLocks, because LoadLocks fills lockListView and
        /// uses its "LockGroup" group, which the designer code creates.
        /// </summary>
        public LockingPanel(TemplateMetadata templateMetadata)
        {
            InitializeComponent();

            _templateMetadata = templateMetadata;
            _document = templateMetadata.OwnerDocument;
            LoadLocks();
        }

        /// <summary>
        /// Accepts a full control title or a bare name and strips the lock label before comparing.
        /// A matching item is selected and then opened in the rename dialog.
        /// </summary>
        public void SelectLock(string lockName)
        {
            foreach (ListViewItem item in lockListView.Items)
            {
                // Applies the same stripping as LoadLocks, so a title made of the label followed
                // by "Intro" matches the item whose text is "Intro".
                if (item.Text == lockName.Replace(ResourceManager.GetGlobalResourceObject("Label_LockContent", CultureInfo.CurrentCulture), ""))
                {
                    item.Selected = true;
                    // The item must be selected first, because btnEdit_Click finds its target
                    // through GetSelectedLock and not through its arguments.
                    btnEdit_Click(null, null);
                }
            }
        }

        #region Private methods

        /// <summary>
        /// Rebuilds the whole list from the document, so list items never outlive the controls
        /// behind them.
        /// </summary>
        private void LoadLocks()
        {
            lockListView.Items.Clear();
            
            // Uses the same tag prefix that AddLock and EditLock write onto lock controls.
            List<ContentControl> locks = UtilContentControl.GetContentControls(_document, "WMLLock_", false);

            foreach (ContentControl control in locks)
            {
               string itemText = control.Title.Replace(ResourceManager.GetGlobalResourceObject("Label_LockContent", CultureInfo.CurrentCulture), "");
                // Image index 0 is the single lock icon loaded into imageList.
                var item = new ListViewItem(itemText, 0, lockListView.Groups["LockGroup"])
                               {
                                   Tag = control
                               };
                lockListView.Items.Add(item);
            }
        }

        /// <summary>
        /// Wraps the current Word selection range in a new content control with the lock tag prefix
        /// and a title made of the lock label followed by the name. If the insert returns null, the
        /// list is left unchanged.
        /// </summary>
        private void AddLock(string lockName)
        {
            ContentControl contentControl = UtilContentControl.InsertContentControl(_templateMetadata,
                                                                                    _document.ActiveWindow.Selection.
                                                                                        Range,
                                                                                    string.Empty,
                                                                                    "WMLLock_",
                                                                                    ResourceManager.GetGlobalResourceObject("Label_LockContent", CultureInfo.CurrentCulture) + lockName,
                                                                                    false, (Font)null);
            if (contentControl != null)
            {
                var item = new ListViewItem(lockName, 0, lockListView.Groups["LockGroup"])
                    {
                        Tag = contentControl
                    };

                lockListView.Items.Add(item);
                // Selecting the new item raises SelectedIndexChanged, which enables Edit and
                // Delete and selects the control's range in Word.
                SelectLockItem(lockName);
            }
        }

        /// <summary>
        /// Renames the lock in the document and in the list. It does not validate; btnEdit_Click
        /// validates the name before calling it.
        /// </summary>
        private void EditLock(ListViewItem selectedLock, string newName)
        {
            var contentControl = (ContentControl)selectedLock.Tag;

            if (contentControl != null)
            {
                // Keeps the label-plus-name title format that LoadLocks and SelectLock strip back
                // to the bare name.
                contentControl.Title = ResourceManager.GetGlobalResourceObject("Label_LockContent", CultureInfo.CurrentCulture) + newName;
                contentControl.Tag = "WMLLock_";
                selectedLock.Text = newName;
                selectedLock.Tag = contentControl;
            }
        }

        /// <summary>
        /// Returns false when the template is not editable, or when the selection is inside a
        /// content control whose tag is set but starts with none of the permitted prefixes. The
        /// validation exception thrown here is caught below and shown as a message box, so it never
        /// reaches btnAdd_Click's handlers.
        /// </summary>
        private bool CanAddLock()
        {
            try
            {
                if(!CommonFunctions.IsDocumentEditable(_templateMetadata))
                    throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_TemplateNotEditable", CultureInfo.CurrentCulture));

                // A null result (no surrounding control) lets the add go ahead.
                ContentControl surroundingControl = UtilContentControl.GetFirstParentContentControl(_document);

                // A lock may be nested inside style, condition, lock, repeat and section-table
                // controls. A control with no tag is also accepted.
                if (surroundingControl != null &&
                    surroundingControl.Tag != null && 
                    !surroundingControl.Tag.StartsWith("WMLStyle_") && 
                    !surroundingControl.Tag.StartsWith("WMLRStyle_") && 
                    !surroundingControl.Tag.StartsWith("WMLCondition_") && 
                    !surroundingControl.Tag.StartsWith("WMLRCond_") &&
                    !surroundingControl.Tag.StartsWith("WMLLock_") && 
                    !surroundingControl.Tag.StartsWith("WMLRepeat_") &&
                    !surroundingControl.Tag.StartsWith("WMLRepeatH_") &&
                    !surroundingControl.Tag.StartsWith("WMLRSectionTable_") &&
                    !surroundingControl.Tag.StartsWith("WMLRSectionTableH_"))
                {
                    return ShowAppropriateMessage(surroundingControl);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture), 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Chooses an error message from the tag prefix and returns false after showing it. Only a
        /// null tag returns true, with no message.
        /// </summary>
        private static bool ShowAppropriateMessage(ContentControl control)
        {
            if(control.Tag == null)
                return true;

            if(control.Tag.StartsWith("WMLChart_"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationLockInChart", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (control.Tag.StartsWith("WMLRSection_"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationLockInRepeat", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            } 
            else if (control.Tag.StartsWith("STID_"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationLockInStitch", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (control.Tag.StartsWith("DCCSDOC") ||
                     control.Tag.StartsWith("CCSTEMPLATE") ||
                     control.Tag.StartsWith("CCSDOC"))
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationLockInContent", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_ValidationLockInTag", CultureInfo.CurrentCulture), ResourceManager.GetGlobalResourceObject("Caption_Error", CultureInfo.CurrentCulture),
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return false;
        }

        /// <summary>
        /// Removes the lock control from the document while keeping its contents, then rebuilds the
        /// list and refreshes the buttons.
        /// </summary>
        private void DeleteLock(ListViewItem selectedLock)
        {
            var contentControl = (ContentControl) selectedLock.Tag;

            if (contentControl != null)
            {
                // Both locks are cleared before Delete, because Word will not delete a content
                // control that is locked against deletion.
                contentControl.LockContents = false;
                contentControl.LockContentControl = false;
                // Passing false to Delete removes only the control and leaves its text in the
                // document.
                contentControl.Delete(false);
                selectedLock.Tag = null;
            }

            // Reloading from the document, instead of removing the single item, keeps the list
            // matched to what Word actually holds.
            LoadLocks();
            listView_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns the first selected item, or null when nothing is selected. Because MultiSelect
        /// is false, at most one item can be selected.
        /// </summary>
        private ListViewItem GetSelectedLock()
        {
            foreach (ListViewItem selectedLock in lockListView.SelectedItems)
            {
                return selectedLock;
            }

            return null;
        }

        private void ToggleButtonEnabling(ListViewItem selectedLock)
        {
            btnEdit.Enabled = selectedLock != null;
            btnDelete.Enabled = selectedLock != null;
        }

        /// <summary>
        /// Uses a case-sensitive exact match and stops at the first hit.
        /// </summary>
        private void SelectLockItem(string lockName)
        {
            foreach (ListViewItem item in lockListView.Items)
            {
                if (lockName.Equals(item.Text))
                {
                    item.Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the Word selection to the lock's range so the user can see it in the document.
        /// Items with a cleared Tag are skipped.
        /// </summary>
        private void SelectLockControl(ListViewItem selectedLock)
        {
            var contentControl = (ContentControl) selectedLock.Tag;

            if (contentControl != null)
            {
                contentControl.Range.Select();
            }
        }

        /// <summary>
        /// Uses ordinal, case-sensitive string equality, so "Intro" and "intro" count as different
        /// names.
        /// </summary>
        private bool DoesValueExist(string newValue)
        {
            foreach (ListViewItem selectedLock in lockListView.Items)
            {
                if (selectedLock.Text == newValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks run in this order: empty, duplicate, longer than 48 characters, then
        /// friendly-name rules. The first failure throws a validation exception. For example, a
        /// 48-character name passes the length check and a 49-character name fails it.
        /// </summary>
        private void ValidateLockValue(string lockValue)
        {
            if (string.IsNullOrEmpty(lockValue))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyLockName", CultureInfo.CurrentCulture));
            }

            if (DoesValueExist(lockValue))
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateLock", CultureInfo.CurrentCulture));
            }

            if (lockValue.Length > 48)
            {
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationLongLockName", CultureInfo.CurrentCulture));
            }

            ValidationResult validationResult = Validation.ValidateFriendlyName(lockValue);

            if (validationResult.Messages.Count > 0)
            {
                // The friendly-name result is appended as text after the message, on a new line.
                throw new LormevikValidationException(ResourceManager.GetGlobalResourceObject("Message_ValidationIllegalLockName", CultureInfo.CurrentCulture) + Environment.NewLine + validationResult);
            }
        }

        #endregion

        /// <summary>
        /// Checks placement first, so the name dialog only opens where a lock may be added. The
        /// wait cursor is set only after OK, and the finally block always restores the default
        /// cursor.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (CanAddLock())
                {
                    var enterValueDialog = new EnterValueDialog();
                    DialogResult diagResult = enterValueDialog.ShowDialog();

                    if (diagResult == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;

                        // Trimming comes before validation, so "  Intro " is stored as "Intro" and
                        // a name of only spaces fails the empty check.
                        string lockName = enterValueDialog.UserValue.Trim();

                        ValidateLockValue(lockName);
                        AddLock(lockName);
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens the name dialog prefilled with the current name. Cancelling or keeping the same
        /// name leaves the document unchanged.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ListViewItem selectedLock = GetSelectedLock();

                if (selectedLock != null)
                {
                    var enterValueDialog = new EnterValueDialog {UserValue = selectedLock.Text};
                    DialogResult diagResult = enterValueDialog.ShowDialog();

                    if (diagResult == DialogResult.OK)
                    {
                        Cursor = Cursors.WaitCursor;

                        string newValue = enterValueDialog.UserValue.Trim();

                        // This early return is needed because the item's own text is already in
                        // the list, and ValidateLockValue would otherwise reject an unchanged name
                        // as a duplicate. The finally block still resets the cursor.
                        if (newValue == selectedLock.Text)
                        {
                            return;
                        }

                        ValidateLockValue(newValue);
                        EditLock(selectedLock, newValue);
                    }
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation before checking the selection, so the prompt appears even when no
        /// item is selected. Items with empty text are never deleted.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show(ResourceManager.GetGlobalResourceObject("Message_DeleteLock", CultureInfo.CurrentCulture),
                    ResourceManager.GetGlobalResourceObject("Caption_DeleteLock", CultureInfo.CurrentCulture), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                if (result == DialogResult.OK)
                {
                    ListViewItem selectedLock = GetSelectedLock();

                    if (selectedLock != null && !string.IsNullOrEmpty(selectedLock.Text))
                        DeleteLock(selectedLock);
                }
            }
            catch (SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Also called directly by DeleteLock with null arguments after the list is rebuilt. It
        /// updates the Edit and Delete buttons and follows the list selection into the document.
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ListViewItem selectedResource = GetSelectedLock();
                ToggleButtonEnabling(selectedResource);

                if (selectedResource != null)
                {
                    btnEdit.Enabled = true;
                    btnDelete.Enabled = true;

                    // Only a selected item moves the Word selection. Clearing the selection leaves
                    // the document selection where it is.
                    SelectLockControl(selectedResource);
                }
                else
                {
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }
            catch(SoapException ex)
            {
                CommonFunctions.ShowSoapError(ex);
            }
            catch (LormevikBusinessException ex)
            {
                CommonFunctions.ShowError("LormevikBusinessException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Business", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikSystemException ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (LormevikValidationException ex)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_Validation", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
            catch (Exception ex)
            {
                CommonFunctions.ShowError("LormevikSystemException", ResourceManager.GetGlobalResourceObject("ExceptionMessage_System", CultureInfo.CurrentCulture) + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Disposes the designer container, and with it the image list and tab item, before the
        /// base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The list group, column text and icon image are loaded from the
        /// resource file. The three button Click handlers and the list's SelectedIndexChanged
        /// handler are attached here, and MultiSelect is set to false so the list allows a single
        /// selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LockingPanel));
            this.btnEdit = new DevComponents.DotNetBar.ButtonX();
            this.tabControl = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel = new DevComponents.DotNetBar.TabControlPanel();
            this.lockListView = new System.Windows.Forms.ListView();
            this.columnLock = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.tabItem = new DevComponents.DotNetBar.TabItem(this.components);
            this.panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabControlPanel.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEdit
            // 
            this.btnEdit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // tabControl
            // 
            this.tabControl.BackColor = System.Drawing.Color.White;
            this.tabControl.CanReorderTabs = true;
            this.tabControl.ColorScheme.TabBackground = System.Drawing.Color.White;
            this.tabControl.ColorScheme.TabBackground2 = System.Drawing.Color.White;
            this.tabControl.ColorScheme.TabItemBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(249))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(220)))), ((int)(((byte)(248))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(208)))), ((int)(((byte)(245))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(229)))), ((int)(((byte)(247))))), 1F)});
            this.tabControl.ColorScheme.TabItemHotBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(253)))), ((int)(((byte)(235))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(168))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(218)))), ((int)(((byte)(89))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(141))))), 1F)});
            this.tabControl.ColorScheme.TabItemSelectedBackgroundColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(210)))), ((int)(((byte)(155))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(187)))), ((int)(((byte)(110))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(68))))), 0.45F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(220)))), ((int)(((byte)(117))))), 1F)});
            this.tabControl.Controls.Add(this.tabControlPanel);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl.SelectedTabIndex = 0;
            this.tabControl.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
            this.tabControl.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl.Tabs.Add(this.tabItem);
            this.tabControl.Tag = "";
            // 
            // tabControlPanel
            // 
            this.tabControlPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.tabControlPanel.Controls.Add(this.lockListView);
            this.tabControlPanel.Controls.Add(this.btnAdd);
            this.tabControlPanel.Controls.Add(this.btnEdit);
            this.tabControlPanel.Controls.Add(this.btnDelete);
            resources.ApplyResources(this.tabControlPanel, "tabControlPanel");
            this.tabControlPanel.Name = "tabControlPanel";
            this.tabControlPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(242)))), ((int)(((byte)(232)))));
            this.tabControlPanel.Style.BackColor2.Color = System.Drawing.Color.White;
            this.tabControlPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(168)))), ((int)(((byte)(153)))));
            this.tabControlPanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right)
                        | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel.Style.GradientAngle = 90;
            this.tabControlPanel.TabItem = this.tabItem;
            // 
            // lockListView
            // 
            resources.ApplyResources(this.lockListView, "lockListView");
            this.lockListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnLock});
            this.lockListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("lockListView.Groups")))});
            this.lockListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lockListView.LargeImageList = this.imageList;
            this.lockListView.MultiSelect = false;
            this.lockListView.Name = "lockListView";
            this.lockListView.SmallImageList = this.imageList;
            this.lockListView.StateImageList = this.imageList;
            this.lockListView.UseCompatibleStateImageBehavior = false;
            this.lockListView.View = System.Windows.Forms.View.Details;
            this.lockListView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            resources.ApplyResources(this.columnLock, "columnLock");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Lock-Sections_16.png");
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // tabItem
            // 
            this.tabItem.AttachedControl = this.tabControlPanel;
            this.tabItem.Name = "tabItem";
            resources.ApplyResources(this.tabItem, "tabItem");
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // LockingPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel);
            this.Name = "LockingPanel";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabControlPanel.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
