/*
 * A topmost Windows Forms dialog that searches a PowerPoint presentation for user text and
 * replaces matches with a template tag chosen from the template metadata. A cursor made of slide,
 * shape, table cell and text position is kept in fields. FindNext moves that cursor shape by shape
 * and slide by slide, selects each match in the active window, and wraps to the start when nothing
 * is left. Replace works on whatever text the window has selected, so Replace All needs FindNext
 * to select a match first. Matches between tag markers, and shapes that carry a TAG tag, are
 * skipped, and the Replace button is enabled only while there is a text selection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Dialogs;
using Lormevik.SlideGen.Office.UtilPowerPoint;
using OfficeCore = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Lormevik.Generation.Common;

namespace Lormevik.SlideGen.Office.Dialogs
{
    /// <summary>
    /// Represents a Find dialog.
    /// </summary>
    public class FindReplaceTag : DialogParent
    {
        /// <summary>
        /// Supplies the tag list shown by SelectTag and the presentation that is searched.
        /// </summary>
        private TemplateMetadata _templateMetadata = null;

        /// <summary>
        /// Reference to the active presentation.
        /// </summary>
        private PowerPoint.Presentation _presentation = null;

        /// <summary>
        /// Slide selected by the user to start search from.
        /// </summary>
        private int _currentSlide = 0;

        /// <summary>
        /// Shape selected by the user to start search from.
        /// </summary>
        private int _currentShape = 0;

        /// <summary>
        /// Represents the prev table cell location on which the search has been made.
        /// </summary>
        private CellLocation _currentTableCell = new CellLocation();

        /// <summary>
        /// Position to start next search.
        /// </summary>
        private int _currentTextPosition = 0;

        /// <summary>
        /// Delegate for Begin replace all.
        /// </summary>
        public delegate void OnBeginReplaceAllHandler();
        /// <summary>
        /// Event triggered before the replace begins.
        /// </summary>
        public event OnBeginReplaceAllHandler BeginReplaceAll;

        /// <summary>
        /// Delegate for End replace all.
        /// </summary>
        public delegate void OnEndReplaceAllHandler();
        /// <summary>
        /// Event triggered after the replace end.
        /// </summary>
        public event OnEndReplaceAllHandler EndReplaceAll;

        /// <summary>
        /// Searches start at slide 1, shape 1; Replace follows the window's text selection.
        /// </summary>
        public FindReplaceTag(TemplateMetadata templateMetadata)
        {
            // InitializeComponent must run first, because ToggleReplaceButton below uses
            // ReplaceButton, which is created there.
            this.InitializeComponent();
            _templateMetadata = templateMetadata;
            _presentation = templateMetadata.OwnerPresentation;
            // Slide and shape indexes are 1-based in the PowerPoint object model, so the cursor
            // starts at the first shape of the first slide.
            _currentSlide = 1;
            _currentShape = 1;
            _presentation.Application.WindowSelectionChange += Application_WindowSelectionChange;
            // Unsubscribing on close stops the application from calling into a closed form when
            // the selection changes later.
            this.FormClosed += (sender, e) => _presentation.Application.WindowSelectionChange -= Application_WindowSelectionChange;
            // Sets the first Replace button state from the selection already present, since the
            // event only fires on later changes.
            ToggleReplaceButton(_presentation.Application.ActiveWindow.Selection);
        }

        /// <summary>
        /// Fired when the user clicked the OK button.
        /// </summary>
        /// <returns><c>True</c> if the form should close, false if it should stay open.</returns> 
        public override bool Okay()
        {
            // Closes without applying anything; all edits are made directly by the button
            // handlers.
            base.Close();
            return true;
        }

        /// <summary>
        /// SelectTagLinkButton click event handler.  Show the tag selection dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectTagLinkButton_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (SelectTag dialog = new SelectTag(_templateMetadata))
            {
                dialog.LoadTags();
                // Matches this form, which InitializeComponent makes TopMost, so the tag picker is
                // not hidden behind it.
                dialog.TopMost = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The label shows the tag's display value while its Tag property keeps the
                    // key; the key is what Replace and Replace All insert.
                    this.ReplacementTagLabel.Text = dialog.SelectedTag.Value;
                    this.ReplacementTagLabel.Tag = dialog.SelectedTag.Key;
                }
            }
        }

        /// <summary>
        /// ReplaceButton click event handler.  Replace the current
        /// selection with the replacement tag.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReplaceButton_Click(object sender, EventArgs e)
        {
            // Only a chosen tag is required; the find text is not checked because Replace acts on
            // the window's current selection, not on a search result.
            if (this.ReplacementTagLabel.Tag == null || this.ReplacementTagLabel.Tag.ToString() == string.Empty)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationReplaceString", CultureInfo.CurrentCulture));
                return;
            }
            Replace(this.ReplacementTagLabel.Tag.ToString());
        }

        /// <summary>
        /// Checks both inputs, restarts the search at the start of the presentation, replaces every
        /// match and reports how many were made.
        /// </summary>
        private void ReplaceAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Raised before validation; the finally block pairs it with EndReplaceAll on every
                // exit path, including the early returns and any exception.
                if (BeginReplaceAll != null)
                    BeginReplaceAll();

                if (this.FindStringTextBox.Text == string.Empty)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationSearchString", CultureInfo.CurrentCulture));
                    return;
                }

                if (this.ReplacementTagLabel.Tag == null || this.ReplacementTagLabel.Tag.ToString() == string.Empty)
                {
                    CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationReplaceString", CultureInfo.CurrentCulture));
                    return;
                }

                // Rewinds the cursor so Replace All covers the whole presentation wherever Find
                // Next left off.
                this._currentSlide = 1;
                this._currentShape = 1;
                this._currentTextPosition = 0;

                OfficeCore.MsoTriState matchCase = OfficeCore.MsoTriState.msoFalse;
                OfficeCore.MsoTriState matchWholeWord = OfficeCore.MsoTriState.msoFalse;
                if (this.MatchCaseCheckBox.Checked)
                    matchCase = OfficeCore.MsoTriState.msoTrue;

                if (this.MatchWholeWordCheckBox.Checked)
                    matchWholeWord = OfficeCore.MsoTriState.msoTrue;
                //First pass
                if (FindNext(this.FindStringTextBox.Text,matchCase,matchWholeWord))
                {
                    // The FindNext above has already selected the first match, and ReplaceAll
                    // replaces it before searching on; the count is one per replaced match.
                    int replacementCount = ReplaceAll(this.FindStringTextBox.Text, this.ReplacementTagLabel.Tag.ToString(), matchCase, matchWholeWord);
                    if (replacementCount == 0)
                    {
                        MessageBox.Show(this, ResourceManager.GetGlobalResourceObject("Message_SearchDone", CultureInfo.CurrentCulture) + ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound", CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject("Message_SearchCaption", CultureInfo.CurrentCulture),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(this, ResourceManager.GetGlobalResourceObject("Message_SearchDone", CultureInfo.CurrentCulture) + replacementCount.ToString() + ResourceManager.GetGlobalResourceObject("Message_ReplacementsMade", CultureInfo.CurrentCulture),
                            ResourceManager.GetGlobalResourceObject("Message_SearchCaption", CultureInfo.CurrentCulture),
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
                else
                {
                    // Reached when no match exists anywhere; by then FindNext has already wrapped
                    // the cursor back to slide 1.
                    MessageBox.Show(this, ResourceManager.GetGlobalResourceObject("Message_SearchDone", CultureInfo.CurrentCulture) + ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound", CultureInfo.CurrentCulture),
                        ResourceManager.GetGlobalResourceObject("Message_SearchCaption", CultureInfo.CurrentCulture),
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                if (EndReplaceAll != null)
                    EndReplaceAll();
            }
        }

        /// <summary>
        /// FindNextButton click event handler.  Find the next instance of
        /// the text entered by the user, announcing when none is left.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindNextButton_Click(object sender, EventArgs e)
        {
            if (this.FindStringTextBox.Text == string.Empty)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("Message_ValidationSearchString", CultureInfo.CurrentCulture));
                return;
            }

            OfficeCore.MsoTriState matchCase = OfficeCore.MsoTriState.msoFalse;
            OfficeCore.MsoTriState matchWholeWord = OfficeCore.MsoTriState.msoFalse;
            if (this.MatchCaseCheckBox.Checked)
                matchCase = OfficeCore.MsoTriState.msoTrue;

            if (this.MatchWholeWordCheckBox.Checked)
                matchWholeWord = OfficeCore.MsoTriState.msoTrue;

            // False means the search ran past the last slide; the cursor has wrapped, so the next
            // click searches from the beginning again.
            if (!FindNext(this.FindStringTextBox.Text, matchCase, matchWholeWord))
                MessageBox.Show(this, ResourceManager.GetGlobalResourceObject("Message_SearchDone", CultureInfo.CurrentCulture) + ResourceManager.GetGlobalResourceObject("Message_SearchItemNotFound", CultureInfo.CurrentCulture),
                    ResourceManager.GetGlobalResourceObject("Message_SearchCaption", CultureInfo.CurrentCulture),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Keeps the Replace button state in step with the user's selection while the dialog is
        /// open.
        /// </summary>
        private void Application_WindowSelectionChange(PowerPoint.Selection target)
        {
            ToggleReplaceButton(target);
        }

        /// <summary>
        /// Searches one text frame after _currentTextPosition and returns the first match not
        /// inside a tag, or null.
        /// </summary>
        private PowerPoint.TextRange FindInTextFrame(PowerPoint.TextFrame textFrame,string userValue, 
            OfficeCore.MsoTriState matchCase, OfficeCore.MsoTriState matchWholeWord)
        {
            PowerPoint.TextRange foundObject = null;

            // Shapes whose TAG tag is set are not searched and yield null. For table cells this
            // reads the table shape's tags, so a tagged table is skipped as a whole.
            if (string.IsNullOrEmpty(_presentation.Slides[_currentSlide].Shapes[_currentShape].Tags["TAG"]))
            {
                //Find on TextRange
                foundObject = textFrame.TextRange.Find(userValue, _currentTextPosition, matchCase, matchWholeWord);
                
                //If user value found, validate
                if (foundObject != null)
                {
                    string textBeforeFound = textFrame.TextRange.Text;
                    // Start is 1-based, so for a frame's whole text range this takes the
                    // characters before the match: a match starting at position 4 yields the first
                    // three characters.
                    string prevTextBeforeFound = textBeforeFound.Substring(textFrame.TextRange.Start - 1, foundObject.Start - 1);
                    // An opening marker after the last closing marker before the match means the
                    // match sits inside a tag, so it is skipped.
                    if (prevTextBeforeFound.LastIndexOf("╞") > prevTextBeforeFound.LastIndexOf("╡"))
                    {
                        //If found user value is a text with in tag just ignore
                        //Find next from the position of found object end position
                        _currentTextPosition = foundObject.Start + foundObject.Length;
                        // Tries again past the skipped match. For example, with "ab", an opening
                        // marker, then "x", a match of "x" at position 4 leaves a prefix whose
                        // last opening marker is at index 2 and which has no closing marker (-1),
                        // so the position becomes 4 + 1 = 5.
                        return FindInTextFrame(textFrame, userValue,matchCase, matchWholeWord);
                    }
                }
            }
            // Null when the shape is tagged or no untagged match remains after the current
            // position.
            return foundObject;
        }

        /// <summary>
        /// Moves the shared cursor to the next match and selects it, returning false once every
        /// shape of every slide has been searched; each miss recurses onto the next shape.
        /// </summary>
        private bool FindNext(string userValue, OfficeCore.MsoTriState matchCase, OfficeCore.MsoTriState matchWholeWord)
        {
            PowerPoint.TextRange foundObject = null;
            // A slide with no shapes matches neither branch and moves straight on to the next
            // slide below.
            if (_presentation.Slides[_currentSlide].Shapes.Count > 0 &&
                _presentation.Slides[_currentSlide].Shapes[_currentShape].HasTextFrame == OfficeCore.MsoTriState.msoTrue)
            {
                //Get text frame
                PowerPoint.TextFrame textFrame = _presentation.Slides[_currentSlide].Shapes[_currentShape].TextFrame;
                foundObject = FindInTextFrame(textFrame, userValue, matchCase, matchWholeWord);
            }
            else if (_presentation.Slides[_currentSlide].Shapes.Count > 0 &&
                    _presentation.Slides[_currentSlide].Shapes[_currentShape].HasTable == OfficeCore.MsoTriState.msoTrue)
            {
                // Table search resumes at the saved cell, so repeated calls continue within the
                // same cell after a match.
                PowerPoint.Table table = _presentation.Slides[_currentSlide].Shapes[_currentShape].Table;
                //For each row in table start from current row 
                for (int row = _currentTableCell.Row; row <= table.Rows.Count; row++)
                {
                    //For each col in table start from current col
                    for (int col = _currentTableCell.Column; col <= table.Columns.Count; col++)
                    {
                        // Table.Cell is 1-based, matching CellLocation's defaults.
                        PowerPoint.Shape shape = table.Cell(row, col).Shape;
                        if (shape.HasTextFrame == OfficeCore.MsoTriState.msoTrue)
                        {
                            foundObject = FindInTextFrame(shape.TextFrame, userValue, matchCase, matchWholeWord);
                            if (foundObject != null)
                            {
                                // Saving the column lets the next call resume in this cell, with
                                // _currentTextPosition at the match start.
                                _currentTableCell.Column = col;
                                break;
                            }
                            else
                            {
                                // Each further cell is searched from its beginning.
                                _currentTextPosition = 0;
                            }

                        }
                    }

                    // Only the row holding the saved cell starts from its saved column; later rows
                    // start at column 1.
                    if (foundObject == null)
                        _currentTableCell.Column = 1;
                    else
                    {
                        _currentTableCell.Row = row;
                        break;
                    }
                }
            }

            //If any found object then update current position and return
            if (foundObject == null)
            {
                //Go to Next Shape
                _currentShape++;
                // Resets the cell cursor so the next table shape starts at its first cell.
                _currentTableCell = new CellLocation(1,1);
                // A shape index past the count moves on to the next slide.
                if (_currentShape > _presentation.Slides[_currentSlide].Shapes.Count)
                {
                    //Go to Next Slide
                    _currentShape = 1;
                    _currentSlide++;

                    //Check if last slide
                    if (_currentSlide > _presentation.Slides.Count)
                    {
                        //Restore to initial position
                        _currentSlide = 1;
                        // Wraps to slide 1 (the shape is already 1) so the next search starts
                        // over.
                        _currentTextPosition = 0;

                        //End of find return false;
                        return false;
                    }
                }

                //Restore to initial position
                _currentTextPosition = 0;

                //Find Next
                return FindNext(userValue,matchCase,matchWholeWord);
            }
            else
            {
                // Keeping the match start as the position makes the next Find search after it, so
                // a repeated Find Next moves past this match.
                _currentTextPosition = foundObject.Start;
                // The slide is shown and the shape selected before the text, so the match becomes
                // the window's text selection that Replace reads.
                _presentation.Application.ActiveWindow.View.GotoSlide(_currentSlide);
                _presentation.Slides[_currentSlide].Shapes[_currentShape].Select(OfficeCore.MsoTriState.msoTrue);
                foundObject.Select();
                return true;
            }
        }

        /// <summary>
        /// Overwrites the window's current text selection with the tag for the given key, then
        /// clears the selection.
        /// </summary>
        private void Replace(string replaceValue)
        {
            //Clear and insert tag
            _presentation.Application.ActiveWindow.Selection.TextRange.Text = string.Empty;
            // Inserts at the selection's range, which is now empty where the cleared text was.
            UtilTextBox.InsertTextTag(_presentation, _presentation.Application.ActiveWindow.Selection.TextRange, replaceValue);

            //Unselect 
            _presentation.Application.ActiveWindow.Selection.Unselect();
        }

        /// <summary>
        /// Replaces the match FindNext last selected, then searches on; each call adds one to the
        /// count and one level of recursion, so three matches give 1 + (1 + 1) = 3.
        /// </summary>
        private int ReplaceAll(string userValue, string replaceValue,
            OfficeCore.MsoTriState matchCase, OfficeCore.MsoTriState matchWholeWord)
        {
            Replace(replaceValue);

            //Find next
            bool findSucceded = FindNext(userValue, matchCase, matchWholeWord);
            // Once the search runs past the last slide, only the match just replaced is counted.
            if (!findSucceded)
                return 1;

            return 1 + ReplaceAll(userValue, replaceValue, matchCase, matchWholeWord);
        }

        /// <summary>
        /// Enables Replace only for a text selection whose TextRange Count is above zero; any
        /// exception while reading the selection leaves it disabled.
        /// </summary>
        private void ToggleReplaceButton(PowerPoint.Selection target)
        {
            try
            {
                // TextRange is read only when the selection type is text, because &&
                // short-circuits.
                if (target.Type == PowerPoint.PpSelectionType.ppSelectionText &&
                    target.TextRange.Count > 0)
                {
                    this.ReplaceButton.Enabled = true;
                }
                else
                {
                    this.ReplaceButton.Enabled = false;
                }
            }
            catch
            {
                this.ReplaceButton.Enabled = false;
            }
        }

        //Position on table
        private class CellLocation
        {
            /// <summary>
            /// Default constructor
            /// </summary>
            public CellLocation()
            {
                // Defaults to the first cell, since PowerPoint table indexes start at 1.
                Row = 1;
                Column = 1;
            }

            /// <summary>
            /// Second constructor
            /// </summary>
            /// <param name="row"></param>
            /// <param name="col"></param>
            public CellLocation(int row, int col)
            {
                // Used to reset the table cursor when FindNext leaves a shape.
                Row = row;
                Column = col;
            }

            /// <summary>
            /// Represent cell row
            /// </summary>
            public int Row { get; set; }

            /// <summary>
            /// Represent cell column
            /// </summary>
            public int Column { get; set; }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, if any, before the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceTag));
            this.FindStringTextBox = new System.Windows.Forms.TextBox();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.MatchCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.MatchWholeWordCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectTagLinkButton = new System.Windows.Forms.LinkLabel();
            this.ReplaceButton = new DevComponents.DotNetBar.ButtonX();
            this.ReplaceAllButton = new DevComponents.DotNetBar.ButtonX();
            this.FindNextButton = new DevComponents.DotNetBar.ButtonX();
            this.ReplacementTagLabel = new DevComponents.DotNetBar.LabelX();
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
            this.HeaderPictureBox.Image = global::Lormevik.SlideGen.Office.Properties.Resources.ReplaceWithTag_64;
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
            this.BannerPictureBox.BackgroundImage = global::Lormevik.SlideGen.Office.Properties.Resources.Ribbon57x395;
            resources.ApplyResources(this.BannerPictureBox, "BannerPictureBox");
            // 
            // OKButton
            // 
            resources.ApplyResources(this.OKButton, "OKButton");
            // 
            // CancelButton
            // 
            resources.ApplyResources(this.CancelButton, "CancelButton");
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
            this.labelX8.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            // 
            // labelX7
            // 
            resources.ApplyResources(this.labelX7, "labelX7");
            this.labelX7.Name = "labelX7";
            this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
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
            this.ReplaceButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // ReplaceAllButton
            // 
            this.ReplaceAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.ReplaceAllButton, "ReplaceAllButton");
            this.ReplaceAllButton.Name = "ReplaceAllButton";
            this.ReplaceAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.ReplaceAllButton.Click += new System.EventHandler(this.ReplaceAllButton_Click);
            // 
            // FindNextButton
            // 
            this.FindNextButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.FindNextButton, "FindNextButton");
            this.FindNextButton.Name = "FindNextButton";
            this.FindNextButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            this.FindNextButton.Click += new System.EventHandler(this.FindNextButton_Click);
            // 
            // ReplacementTagLabel
            // 
            this.ReplacementTagLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            resources.ApplyResources(this.ReplacementTagLabel, "ReplacementTagLabel");
            this.ReplacementTagLabel.Name = "ReplacementTagLabel";
            this.ReplacementTagLabel.SingleLineColor = System.Drawing.Color.Black;
            this.ReplacementTagLabel.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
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

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the search string for Find Next and Replace All; an empty value is rejected before
        /// any search.
        /// </summary>
        private System.Windows.Forms.TextBox FindStringTextBox;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private System.Windows.Forms.CheckBox MatchWholeWordCheckBox;
        /// <summary>
        /// When checked, the Find call's match-case argument is msoTrue instead of msoFalse.
        /// </summary>
        private System.Windows.Forms.CheckBox MatchCaseCheckBox;
        private System.Windows.Forms.LinkLabel SelectTagLinkButton;
        private DevComponents.DotNetBar.ButtonX FindNextButton;

        private DevComponents.DotNetBar.ButtonX ReplaceAllButton;
        /// <summary>
        /// Its Enabled state is set by ToggleReplaceButton from the current selection.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX ReplaceButton;
        /// <summary>
        /// Text shows the chosen tag's display value; Tag holds the key that both replace handlers
        /// check and insert.
        /// </summary>
        private DevComponents.DotNetBar.LabelX ReplacementTagLabel;
    }
}
