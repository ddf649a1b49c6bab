/*
 * A Word add-in dialog that finds text in the owner document and replaces it with a tagged content
 * control. The search walks the document story by story, starting with the main text story. Find
 * Next selects the next match where a tag may be dropped. Replace turns the current window
 * selection into the chosen tag. Replace All repeats find-and-replace from the start of the main
 * story. The search position lives in _searchRange and _currentStoryType, so it carries over
 * between clicks, while the counters and word-container lists are rebuilt or reset for each
 * operation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Lormevik.DocGen.Office.Panels;
using Lormevik.Generation.Common;
using DevComponents.DotNetBar;

namespace Lormevik.DocGen.Office.Dialogs
{
    public class FindReplaceTag : Lormevik.DocGen.Dialogs.DialogParent
    {
        #region Fields
        /// <summary>
        /// Raised at the start of every Replace All click, before validation, so listeners are told
        /// even when validation then fails.
        /// </summary>
        public delegate void OnBeginReplaceAllHandler();
        public event OnBeginReplaceAllHandler BeginReplaceAll;
        /// <summary>
        /// Raised from the finally block of Replace All, so it follows every BeginReplaceAll,
        /// including after an exception.
        /// </summary>
        public delegate void OnEndReplaceAllHandler();
        public event OnEndReplaceAllHandler EndReplaceAll;
        private TemplateMetadata _templateMetadata;
        private Document _document;
        /// <summary>
        /// Where the next search starts. FindInStoryRange sets it to the last match it selected,
        /// and it returns to the main text story once a search runs out or Replace All finishes
        /// with replacements.
        /// </summary>
        private Range _searchRange;
        /// <summary>
        /// End position of the last inserted title. ReplaceAll uses it to skip matches that fall
        /// inside text it has just written.
        /// </summary>
        private int _endRange;
        /// <summary>
        /// Counts replacements whose title contains the search text; while it is zero, the
        /// _endRange guard in ReplaceAll is not applied.
        /// </summary>
        private int _titleMatchReplaceCount;
        private String _range;
        /// <summary>
        /// Story type being searched. GotoNextAvailableStoryRange advances it by adding one to the
        /// enum value.
        /// </summary>
        private WdStoryType _currentStoryType;
        /// <summary>
        /// View type captured when the dialog opens and put back whenever a search finishes.
        /// </summary>
        private WdViewType _currentViewType;
        /// <summary>
        /// Built by GetWordContainersInDocument and set back to null in the finally blocks of
        /// Replace and Replace All.
        /// </summary>
        private UtilWordContainer _utilWordContainer;
        private System.Collections.Generic.List<WordContainer> _wordContainers;
        private int _replaceCount;
        /// <summary>
        /// Matches that were found but skipped because CanDropTag refused them. It appears in the
        /// end-of-search message and is reset after it is shown.
        /// </summary>
        private int _findCount;
        #endregion

        #region Constructors
        /// <summary>
        /// Searches start in the main story; Replace follows the window's text selection.
        /// </summary>
        public FindReplaceTag(TemplateMetadata templateMetadata)
        {
            // Must run before ToggleReplaceButton below, which needs ReplaceButton to exist.
            this.InitializeComponent();
            _templateMetadata = templateMetadata;
            _document = templateMetadata.OwnerDocument;
            _currentStoryType = WdStoryType.wdMainTextStory;
            _searchRange = _document.StoryRanges[_currentStoryType];
            _currentViewType = _document.ActiveWindow.View.Type;
            _document.Application.WindowSelectionChange += Application_WindowSelectionChange;
            // Detaches the Word event on close, so Word stops calling into the closed form.
            this.FormClosed += (sender, e) => _document.Application.WindowSelectionChange -= Application_WindowSelectionChange;
            ToggleReplaceButton(_document.ActiveWindow.Selection);
        }
        #endregion

       #region IDialog Implementation
        /// <summary>
        /// Only closes the dialog; each button has already applied its changes to the document.
        /// </summary>
        public override bool Okay()
        {
        
            this.Close();
            return true;
        }
        #endregion

        #region SelectTag Methods

        /// <summary>
        /// Shows the tag picker on top. On OK the label shows the tag's value and keeps its key in
        /// Tag, and Replace and Replace All check that key before they run.
        /// </summary>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SelectTag selectTag = new SelectTag(_templateMetadata))
            {
                selectTag.LoadTags();
                selectTag.TopMost = true;

                if (selectTag.ShowDialog() == DialogResult.OK)
                {
                    this.ReplacementTagLabel.Text = selectTag.SelectedTag.Value;
                    this.ReplacementTagLabel.Tag = selectTag.SelectedTag.Key;
                }
            }
        }
        #endregion

        /// <summary>
        /// Takes a fresh snapshot of the document's word containers. Every operation and each
        /// CanDropTag check calls this again, so edits made in between are seen.
        /// </summary>
        private void GetWordContainersInDocument()
        {
            _utilWordContainer = new UtilWordContainer(_document);
            _wordContainers = _utilWordContainer.GetWordContainersInDocument();
        }

        #region Replace Button

        /// <summary>
        /// Replaces the current selection, which ToggleReplaceButton requires to be non-empty text.
        /// A null range is passed, so CanDropTag looks up the parent control from the containers.
        /// </summary>
        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            try
            {
                GetWordContainersInDocument();

                if (this.ReplacementTagLabel.Tag == null || this.ReplacementTagLabel.Tag.ToString() == string.Empty)
                    CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationReplaceString"));
                else
                    Replace(ReplacementTagLabel.Text, ReplacementTagLabel.Tag.ToString(), null);
            }
            finally
            {
                _utilWordContainer = null;
                _wordContainers = null;
            }
        }

        #endregion

        #region Replace All Button

        private void ReplaceAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (BeginReplaceAll != null)
                    BeginReplaceAll();

                GetWordContainersInDocument();

                if (FindStringTextBox.Text == string.Empty)
                    CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationSearchString"));
                else if (this.ReplacementTagLabel.Tag == null || this.ReplacementTagLabel.Tag.ToString() == string.Empty)
                    CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationReplaceString"));
                else
                {
                    // Replace All always restarts at the main text story, whatever position an
                    // earlier Find Next left behind.
                    _searchRange = _templateMetadata.OwnerDocument.StoryRanges[WdStoryType.wdMainTextStory];
                    _currentStoryType = WdStoryType.wdMainTextStory;

                    MsoTriState _matchCase = MsoTriState.msoFalse;
                    MsoTriState _matchWholeWord = MsoTriState.msoFalse;

                    if (this.MatchCaseCheckBox.Checked) _matchCase = MsoTriState.msoTrue;
                    if (this.MatchWholeWordCheckBox.Checked) _matchWholeWord = MsoTriState.msoTrue;

                    // The first match has to be found and selected before ReplaceAll runs, because
                    // Replace works on the window selection.
                    if (FindNext(_searchRange, FindStringTextBox.Text, _matchCase, _matchWholeWord))
                    {
                        // Seeds _endRange; the first call to ReplaceAll replaces anyway because
                        // _titleMatchReplaceCount is still zero.
                        _endRange = _searchRange.End;

                        ReplaceAll(_searchRange, FindStringTextBox.Text, ReplacementTagLabel.Text, ReplacementTagLabel.Tag.ToString(), _matchCase, _matchWholeWord);

                        // ReplaceAll raised _replaceCount once for each match it passed to
                        // Replace; its return value is not used.
                        var replacementCount = _replaceCount; 
                        if (replacementCount == 0)
                        {
                            _document.ActiveWindow.View.Type = _currentViewType;
                            MessageBox.Show(this, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchDone") + (_findCount > 0 ? string.Format(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotReplace"), _findCount) : Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound")), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            _searchRange = _document.StoryRanges[WdStoryType.wdMainTextStory];
                            _currentStoryType = WdStoryType.wdMainTextStory; 
                            _document.ActiveWindow.View.Type = _currentViewType;
                            MessageBox.Show(this, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchDone") + replacementCount + Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ReplacementsMade") + (_findCount > 0 ? string.Format(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotReplace"), _findCount) : string.Empty), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        _document.ActiveWindow.View.Type = _currentViewType;
                        MessageBox.Show(this, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchDone") + (_findCount > 0 ? string.Format(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotReplace"), _findCount) : Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound")), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            finally
            {
                if (EndReplaceAll != null)
                    EndReplaceAll();

                _utilWordContainer = null;
                _wordContainers = null;
                // Clearing the counters here lets the next Replace All start from zero.
                _replaceCount = 0;
                _findCount = 0;
                _titleMatchReplaceCount = 0;
            }
        }

        #endregion

        #region Find Next Button

        private void FindNextButton_Click(object sender, EventArgs e)
        {
            if (FindStringTextBox.Text == string.Empty)
            {
                CommonFunctions.ShowError("LormevikValidationException", Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_ValidationSearchString"));
                return;
            }

            MsoTriState _matchCase = MsoTriState.msoFalse;
            MsoTriState _matchWholeWord = MsoTriState.msoFalse;

            if (this.MatchCaseCheckBox.Checked) _matchCase = MsoTriState.msoTrue;
            if (this.MatchWholeWordCheckBox.Checked) _matchWholeWord = MsoTriState.msoTrue;

            // On a hit, the match stays selected and _searchRange points at it, so the next click
            // continues from there. On a miss in every story, the position and view are reset and
            // the counts are reported.
            if (!FindNext(_searchRange, FindStringTextBox.Text, _matchCase, _matchWholeWord))
            {
                _searchRange = _templateMetadata.OwnerDocument.StoryRanges[WdStoryType.wdMainTextStory];
                _currentStoryType = WdStoryType.wdMainTextStory;
                _templateMetadata.OwnerDocument.ActiveWindow.View.Type = _currentViewType;
                MessageBox.Show(this, Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchDone") + (_findCount > 0 ? string.Format(Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotReplace"),_findCount ) : Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound")), Lormevik.Generation.Common.ResourceManager.GetGlobalResourceObject("Message_SearchCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                _findCount = 0;
            }
        }

        #endregion

        private void Application_WindowSelectionChange(Microsoft.Office.Interop.Word.Selection target)
        {
            ToggleReplaceButton(target);
        }

        /// <summary>
        /// Builds the containers, finds the first parent content control and lets TagsPanel decide.
        /// The lookup runs when no range is given or the range sits inside a content control;
        /// otherwise a null parent is passed.
        /// </summary>
        private bool CanDropTag(Document document, Range storyRange = null)
        {
            ContentControl _parentContentControl = null;
              
            GetWordContainersInDocument();
           
            if (storyRange == null)
                _parentContentControl = UtilContentControl.GetFirstParentContentControl(_utilWordContainer,_wordContainers, new System.Collections.Generic.List<string> { string.Empty });
            else if (storyRange.ParentContentControl != null)
                _parentContentControl = UtilContentControl.GetFirstParentContentControl(_utilWordContainer, _wordContainers, new System.Collections.Generic.List<string> { string.Empty });

            return TagsPanel.CanDropTag(document,false, false, _parentContentControl);
        }

        /// <summary>
        /// Repeats Find.Execute on storyRange while nothing acceptable is found and the range is
        /// still of storyType. A match redefines storyRange to the found text, which is selected
        /// and stored in _searchRange. A miss follows NextStoryRange to the next linked story, so
        /// the loop ends when that is null or of another type. Example: two matches in the main
        /// story where the first is refused by CanDropTag leaves _findCount at 1 and returns true
        /// with the second selected.
        /// </summary>
        private bool FindInStoryRange(ref Range storyRange, WdStoryType storyType, string userValue, MsoTriState matchCase, MsoTriState matchWholeWord)
        {
            object _userValue = userValue;
            object _matchCase = matchCase;
            object _matchWholeWord = matchWholeWord;
            object _missing = System.Type.Missing;
            // Passed as the Wrap argument of Find.Execute.
            object _wrapAround = true;

            bool _isFound = false;

            while (_isFound == false && storyRange != null && storyRange.StoryType == storyType)
            {
                _isFound = storyRange.Find.Execute(
                        ref _userValue, ref _matchCase, ref _matchWholeWord,
                        ref _missing, ref _missing, ref _missing,
                        ref _wrapAround, ref _missing, ref _missing,
                        ref _missing, ref _missing, ref _missing,
                        ref _missing, ref _missing, ref _missing);

                if (_isFound)
                {
                    storyRange.Select();

                    _searchRange = storyRange;

                    if (this.CanDropTag(_templateMetadata.OwnerDocument, storyRange))
                        return _isFound;
                    else
                    {
                        // If we can't replace the found item, we continue searching
                        _findCount++;
                        // Clearing the flag keeps the loop going from the same range.
                        _isFound = false;

                        // Make sure the selection is not in the range itself otherwise we might find the same place
                        Microsoft.Office.Interop.Word.Selection _objectSelection = _templateMetadata.OwnerDocument.Application.Selection;
                        object _missing2 = System.Reflection.Missing.Value; _objectSelection.Collapse(ref _missing2);
                    }
                }
                else
                {
                    // Becomes null after the last linked story, which ends the loop and tells
                    // FindNext to move on.
                    storyRange = storyRange.NextStoryRange;
                }
            }
            return _isFound;
        }

        /// <summary>
        /// Moves _currentStoryType to the next value and selects that story. If the lookup or the
        /// selection throws, for a story the document lacks, it recurses to the value after it.
        /// Past the limit it returns and leaves targetRange as it was.
        /// </summary>
        private void GotoNextAvailableStoryRange(ref Range targetRange)
        {
            _currentStoryType = _currentStoryType + 1;

            // The limit compares the integer value of the story type with the number of names in
            // WdStoryType.
            if ((int)this._currentStoryType > Enum.GetNames(typeof(WdStoryType)).Length)
                return;

            try 
            { 
                targetRange = _templateMetadata.OwnerDocument.StoryRanges[_currentStoryType];
                targetRange.Select();
            } 
            catch { GotoNextAvailableStoryRange(ref targetRange); }
        }

        /// <summary>
        /// Searches the current story chain. When FindInStoryRange exhausts the chain and leaves
        /// targetRange null, it advances to the next available story and recurses. It returns false
        /// once _currentStoryType passes the enum limit.
        /// </summary>
        private bool FindNext(Range targetRange, string userValue, MsoTriState matchCase, MsoTriState matchWholeWord)
        {
            if ((int)_currentStoryType > Enum.GetNames(typeof(WdStoryType)).Length)
                return false;

            if (FindInStoryRange(ref targetRange, _currentStoryType, userValue, matchCase, matchWholeWord))
                return true;
           
            if (targetRange == null)
                GotoNextAvailableStoryRange(ref targetRange);
         
            // On a null range, each recursion first advances the story type, which bounds the
            // depth by the enum limit.
            return FindNext(targetRange, userValue, matchCase, matchWholeWord);
        }

        /// <summary>
        /// targetRange only feeds the CanDropTag check; the text that is cleared and replaced is
        /// always the active window's selection.
        /// </summary>
        private void Replace(string replaceTitle, string replaceTagName, Range targetRange)
        {
            if (this.CanDropTag(_templateMetadata.OwnerDocument, targetRange))
            {
                // Copies the font before the text is cleared, so the new content control keeps the
                // formatting of the text it replaces.
                Font _font = _templateMetadata.OwnerDocument.Application.ActiveWindow.Selection.Range.Font.Duplicate;
                _templateMetadata.OwnerDocument.Application.ActiveWindow.Selection.Range.Text = string.Empty;

                UtilContentControl.InsertContentControl(_templateMetadata, _templateMetadata.OwnerDocument.Application.ActiveWindow.Selection.Range, replaceTitle, replaceTagName, _font);
            }
        }

        /// <summary>
        /// Replaces the match now selected, looks for the next one and recurses once per match. The
        /// count it returns is not used by the caller, which reads _replaceCount instead.
        /// </summary>
        private int ReplaceAll(Range targetRange, string userValue, string replaceTitle, string replaceTagName, MsoTriState matchCase, MsoTriState matchWholeWord)
        {
            // When the title contains the search text, the inserted title would be found again.
            // _endRange then skips any match that starts inside it.
            if (IsTagNameContainsUserValue(userValue, replaceTitle))
            {
                // After the first replacement (_titleMatchReplaceCount > 0), a match is replaced only if it starts
                // past _endRange, which is the end of the last inserted title.
                if (_titleMatchReplaceCount == 0 || _endRange < targetRange.Start)
                {
                    // Example: search "Name", title "CustomerName", match at 100–104. This gives
                    // _endRange = 104 + (12 − 4) = 112. A later hit at 108 inside the title is
                    // skipped, because 112 < 108 is false.
                    _endRange = targetRange.End + (replaceTitle.Length - userValue.Length);
                    Replace(replaceTitle, replaceTagName, targetRange);
                    _titleMatchReplaceCount++;
                    _replaceCount++;
                }
            }
            else
            {
                Replace(replaceTitle, replaceTagName, targetRange);
                _replaceCount++;
            }

            if(!FindNext(targetRange, userValue, matchCase, matchWholeWord))
                return 1;

            // _searchRange now holds the match FindNext just selected.
            return 1 +  ReplaceAll(_searchRange, userValue, replaceTitle, replaceTagName, matchCase, matchWholeWord);
        }

        /// <summary>
        /// Case-insensitive containment via ToLower. An empty userValue would match any title, but
        /// Replace All rejects empty search text first.
        /// </summary>
        private bool IsTagNameContainsUserValue(string userValue, string tagName)
        {
            if (tagName.ToLower().Contains(userValue.ToLower()))
                return true;

            return false;
        }

        /// <summary>
        /// Replace is enabled only for a normal selection with text, because Replace clears and
        /// replaces the selection.
        /// </summary>
        private void ToggleReplaceButton(Selection target)
        {
            if (target.Type == WdSelectionType.wdSelectionNormal && !String.IsNullOrEmpty(target.Text))
                this.ReplaceButton.Enabled = true;
            else
                this.ReplaceButton.Enabled = false;
        }

        #region Generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes layout and text from the form's resources, moves each new control to the front of
        /// ContentPanel, and wires the link and the three buttons to their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceTag));
            this.FindStringTextBox = new System.Windows.Forms.TextBox();
            this.labelX8 = new System.Windows.Forms.Label();
            this.labelX7 = new System.Windows.Forms.Label();
            this.MatchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.MatchWholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.ReplaceButton = new DevComponents.DotNetBar.ButtonX();
            this.ReplaceAllButton = new DevComponents.DotNetBar.ButtonX();
            this.FindNextButton = new DevComponents.DotNetBar.ButtonX();
            this.ReplacementTagLabel = new System.Windows.Forms.Label();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).BeginInit();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ReplacementTagLabel);
            this.ContentPanel.Controls.Add(this.FindNextButton);
            this.ContentPanel.Controls.Add(this.ReplaceAllButton);
            this.ContentPanel.Controls.Add(this.ReplaceButton);
            this.ContentPanel.Controls.Add(this.SelectTagLinkButton);
            this.ContentPanel.Controls.Add(this.MatchWholeWordCheckBox);
            this.ContentPanel.Controls.Add(this.MatchCaseCheckBox);
            this.ContentPanel.Controls.Add(this.FindStringTextBox);
            this.ContentPanel.Controls.Add(this.labelX8);
            this.ContentPanel.Controls.Add(this.labelX7);
            resources.ApplyResources(this.ContentPanel, "ContentPanel");
            this.ContentPanel.Controls.SetChildIndex(this.BannerPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.HeaderPictureBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX7, 0);
            this.ContentPanel.Controls.SetChildIndex(this.labelX8, 0);
            this.ContentPanel.Controls.SetChildIndex(this.FindStringTextBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.MatchCaseCheckBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.MatchWholeWordCheckBox, 0);
            this.ContentPanel.Controls.SetChildIndex(this.SelectTagLinkButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ReplaceButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ReplaceAllButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.FindNextButton, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ReplacementTagLabel, 0);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = global::Lormevik.DocGen.Office.Properties.Resources.Replace_With_Tag_64;
            resources.ApplyResources(this.HeaderPictureBox, "HeaderPictureBox");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            // 
            // BannerPictureBox
            // 
            this.BannerPictureBox.BackgroundImage = global::Lormevik.DocGen.Office.Properties.Resources.Ribbon_57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            // 
            // FindStringTextBox
            // 
            resources.ApplyResources(this.FindStringTextBox, "FindStringTextBox");
            this.FindStringTextBox.Name = "FindStringTextBox";
            // 
            // labelX8
            // 
            resources.ApplyResources(this.labelX8, "labelX8");
            this.labelX8.Name = "labelX8";
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            // 
            // MatchCaseCheckBox
            // 
            resources.ApplyResources(this.MatchCaseCheckBox, "MatchCaseCheckBox");
            this.MatchCaseCheckBox.Name = "MatchCaseCheckBox";
            // 
            // MatchWholeWordCheckBox
            // 
            resources.ApplyResources(this.MatchWholeWordCheckBox, "MatchWholeWordCheckBox");
            this.MatchWholeWordCheckBox.Name = "MatchWholeWordCheckBox";
            // 
            // SelectTagLinkButton
            // 
            resources.ApplyResources(this.SelectTagLinkButton, "SelectTagLinkButton");
            this.SelectTagLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.SelectTagLinkButton.Name = "SelectTagLinkButton";
            this.SelectTagLinkButton.TabStop = true;
            this.SelectTagLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SelectTagLinkButton_LinkClicked);
            // 
            // ReplaceButton
            // 
            this.ReplaceButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ReplaceButton, "ReplaceButton");
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // ReplaceAllButton
            // 
            this.ReplaceAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ReplaceAllButton, "ReplaceAllButton");
            this.ReplaceAllButton.Name = "ReplaceAllButton";
            this.ReplaceAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ReplaceAllButton.Click += new System.EventHandler(this.ReplaceAllButton_Click);
            // 
            // FindNextButton
            // 
            this.FindNextButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FindNextButton, "FindNextButton");
            this.FindNextButton.Name = "FindNextButton";
            this.FindNextButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.FindNextButton.Click += new System.EventHandler(this.FindNextButton_Click);
            // 
            // ReplacementTagLabel
            // 
            this.ReplacementTagLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ReplacementTagLabel, "ReplacementTagLabel");
            this.ReplacementTagLabel.Name = "ReplacementTagLabel";
            // 
            // FindReplaceTag
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FindReplaceTag";
            this.TopMost = true;
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeaderPictureBox)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BannerPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Controls created in InitializeComponent; the header, banner, panels and OK and Cancel
        /// buttons it also configures come from DialogParent.
        /// </summary>
        private TextBox FindStringTextBox;
		private Label labelX8;
		private Label labelX7;
		private CheckBox MatchWholeWordCheckBox;
		private CheckBox MatchCaseCheckBox;
		private LinkLabel SelectTagLinkButton;
        private ButtonX FindNextButton;
        private DevComponents.DotNetBar.ButtonX ReplaceAllButton;
        private ButtonX ReplaceButton;
		/// <summary>
		/// Released in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

        /// <summary>
        /// Shows the chosen tag's display value; its Tag holds the tag key.
        /// </summary>
        private Label ReplacementTagLabel;

    }
}
