/*
 * Finds, creates and updates Word content controls, mostly through UtilWordContainer. A container
 * list is built from the document or a range and filtered by tag, then either reduced to its
 * deepest child or turned into a list of controls. Overloads that take one tag or none wrap it in
 * a one-item list and call the list-based versions. Inserts add a rich text control over a range,
 * colour and underline any new text, and set its language. Updates unlock the control and its
 * nested controls, edit it, and then apply the requested locks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Office.Interop.Word;
using Lormevik.SystemFramework.Exceptions;
using Word = Microsoft.Office.Interop.Word;
using Msword = Microsoft.Office.Interop.Word;

namespace Lormevik.DocGen.Office {
    public static partial class UtilContentControl {

        public const WdColor DefaultColor = WdColor.wdColorBlue;
        public const WdUnderline DefaultUnderline = WdUnderline.wdUnderlineSingle;

        public static Word.ContentControl GetFirstParentContentControl(Msword.Document document) {
            var tagFilter = new List<string>() { string.Empty };
            return GetFirstParentContentControl(document, tagFilter);
        }

        public static Word.ContentControl GetFirstParentContentControl(Msword.Document document, string tagFilter) {
            var tagFilters = new List<string>() { tagFilter };
            return GetFirstParentContentControl(document, tagFilters);
        }

        /// <summary>
        /// The result of FilterWordContainers is not assigned, so the deepest child is taken from
        /// the same list object after that call; a null list gives null.
        /// </summary>
        public static Word.ContentControl GetFirstParentContentControl(UtilWordContainer utilWordContainer, List<WordContainer> wordContainers, List<string> tagFilters) {
            if (wordContainers != null) {
                utilWordContainer.FilterWordContainers(wordContainers, tagFilters);
                WordContainer childWordContainer = utilWordContainer.GetDeepestChild(wordContainers);
                if (childWordContainer != null)
                    return childWordContainer.Self;
            }

            return null;
        }

        /// <summary>
        /// Builds the containers for the whole document, filters them by tag and returns the
        /// control of the deepest one left, or null if none is left.
        /// </summary>
        public static Word.ContentControl GetFirstParentContentControl(Msword.Document document, List<string> tagFilters) {

            UtilWordContainer utilWC = new UtilWordContainer(document);
            List<WordContainer> wordContainers = utilWC.GetWordContainersInDocument();
            utilWC.FilterWordContainers(wordContainers, tagFilters);
            WordContainer childWordContainer = utilWC.GetDeepestChild(wordContainers);
            if (childWordContainer != null)
                return childWordContainer.Self;

            return null;
        }

        public static Word.ContentControl GetFirstParentContentControl(Msword.Document document, List<WordContainer> wordContainers, List<string> tagFilters) {
            UtilWordContainer utilWC = new UtilWordContainer(document);
            utilWC.FilterWordContainers(wordContainers, tagFilters);
            WordContainer childWordContainer = utilWC.GetDeepestChild(wordContainers);
            if (childWordContainer != null)
                return childWordContainer.Self;

            return null;
        }

        /// <summary>
        /// Climbs from the deepest tag-matched control through GetParent, so the result is the
        /// outermost ancestor or the nearest section-tagged one, not necessarily the direct
        /// grandparent.
        /// </summary>
        public static Microsoft.Office.Interop.Word.ContentControl GetGrandParentContentControl(Msword.Document document, List<string> tagFilters) {

            var parentCC = GetFirstParentContentControl(document, tagFilters);

            parentCC = GetParent(parentCC);

            if (parentCC != null) {
                return parentCC;
            }

            return null;
        }

        /// <summary>
        /// Recurses up ParentContentControl and stops at a control with no parent or with a tag
        /// starting with WMLRSection_. Example: for C inside B inside section-tagged A inside D,
        /// starting at C returns A; if A had no section tag, it would return D.
        /// </summary>
        private static Microsoft.Office.Interop.Word.ContentControl GetParent(Microsoft.Office.Interop.Word.ContentControl contentControl) {
            if (contentControl!=null && contentControl.ParentContentControl != null && !contentControl.Tag.StartsWith("WMLRSection_")) {
                return GetParent(contentControl.ParentContentControl);
            } else if (contentControl != null) {
                return contentControl;
            }

            return null;
        
        }

        public static List<Word.ContentControl> GetContentControls(Msword.Document document, bool inRange) {
            return GetContentControls(document, string.Empty, inRange);
        }

        public static List<Word.ContentControl> GetContentControls(Msword.Document document, string tagFilter, bool inRange) {

            // A null tag becomes an empty string, so the one-item filter list never holds null.
            if (String.IsNullOrEmpty(tagFilter)) {
                tagFilter = string.Empty;
            }

            var tagFilters = new List<string>() { tagFilter };
            return GetContentControls(document, tagFilters, inRange);
        }

        public static List<Word.ContentControl> GetContentControls(Msword.Document document, List<string> tagFilters, bool inRange) {

            UtilWordContainer utilWC = new UtilWordContainer(document);

            List<WordContainer> wordContainers = utilWC.GetWordContainersInDocument();
            if (inRange)
                wordContainers = utilWC.GetContainersInRange(wordContainers);

            utilWC.FilterWordContainers(wordContainers, tagFilters);

            // Controls sharing an ID collapse to the first one, and GroupBy keeps the order in
            // which each ID first appears.
            return utilWC.GetContentControls(wordContainers, tagFilters)
                            .GroupBy(t => t.ID)
                            .Select(g => g.First())
                            .ToList();
        }

        public static void UpdateContentControl(Msword.Document document, Word.ContentControl contentControl, string title, string tag, string text, bool addCurrentCulture, bool defaultFontColor, bool defaultUnderline, bool lockControl, bool lockContents) {

            // Non-empty title, tag and text replace the current values; empty ones leave them
            // unchanged. Any exception is caught and ignored, so the method returns normally
            // whichever step fails.
            try {
                // Both lock flags are cleared first on the control and its nested containers,
                // because Word does not let text inside locked contents be replaced.
                UpdateNestedControls(document, contentControl, false, false);

                if (!String.IsNullOrEmpty(title)) {
                    contentControl.Title = title;
                }

                if (!string.IsNullOrEmpty(tag)) {
                    contentControl.Tag = tag;
                }

                if (!string.IsNullOrEmpty(text)) {
                    contentControl.Range.Text = text;
                }

                if(defaultFontColor)
                    contentControl.Range.Font.Color = WdColor.wdColorBlue;
                
                if (defaultUnderline)
                    contentControl.Range.Font.Underline = WdUnderline.wdUnderlineSingle;

                // The caller's locks are applied last, after every edit, in the order
                // UpdateNestedControls expects: contents, then control.
                UpdateNestedControls(document, contentControl, lockContents, lockControl);

            } catch (Exception) {
            }
        }

        /// <summary>
        /// The short form used by the content sections: fonts keep their colour and underline, and
        /// the control and its contents are locked.
        /// </summary>
        public static void UpdateContentControl(Msword.Document document, Word.ContentControl contentControl, string title, string tag, string text, bool addCurrentCulture) {
            UpdateContentControl(document, contentControl, title, tag, text, addCurrentCulture, false, false, true, true);
        }

        public static Word.ContentControl InsertContentControl(TemplateMetadata templateMetadata, Msword.Range insertRange, string text, string tag, string title, bool trim) {
            return InsertContentControl(templateMetadata, insertRange, text, tag, title, trim, null);
        }

        /// <summary>
        /// Wraps the range in a rich text control. Non-empty text replaces the range's text and is
        /// shown in the tag colours; trim leaves trailing spaces and paragraph marks outside the
        /// control. Null when Word refuses the control there.
        /// </summary>
        public static Word.ContentControl InsertContentControl(TemplateMetadata templateMetadata, Msword.Range insertRange, string text, string tag, string title, bool trim, Msword.Font rangeFont) {
            try {
                if (trim) {
                    // Moves End back one character while the range ends in whitespace, and stops
                    // when the range is empty. Example: a range over "Total: \r" loses the
                    // paragraph mark and the space and ends after the colon.
                    while (insertRange.End > insertRange.Start && char.IsWhiteSpace(insertRange.Text[insertRange.Text.Length - 1])) {
                        insertRange.End = insertRange.End - 1;
                    }
                }

                object range = insertRange;
                // ContentControls.Add takes the range as a ref object, which is why it is held in
                // an object variable first.
                Word.ContentControl contentControl = templateMetadata.OwnerDocument.ContentControls.Add(WdContentControlType.wdContentControlRichText, ref range);
                contentControl.Tag = tag;
                if (!string.IsNullOrEmpty(title)) {
                    contentControl.Title = title;
                }

                if (!string.IsNullOrEmpty(text)) {
                    contentControl.Range.Text = text;
                    if (rangeFont != null) {
                        // The font is copied before colour and underline are set, so those two
                        // override the copied font.
                        contentControl.Range.Font = rangeFont;
                    }
                    contentControl.Range.Font.Color = DefaultColor;
                    contentControl.Range.Font.Underline = DefaultUnderline;
                }

                return contentControl;
            } catch (System.Runtime.InteropServices.COMException) {
                // Only COM errors give null; any other exception reaches the caller.
                return null;
            }
        }

        /// <summary>
        /// Sets both flags on the control, then passes them to the children of the first container
        /// found for it; with no container, only the control changes.
        /// </summary>
        public static void UpdateNestedControls(Word.Document document, ContentControl contentControl, bool lockContents, bool lockControl) {

            contentControl.LockContentControl = lockControl;
            contentControl.LockContents = lockContents;
            UtilWordContainer utilW = new UtilWordContainer(document);
            List<WordContainer> wc = utilW.GetWordContainersInControl(contentControl);
            if (wc.Count > 0) {
                UtilWordContainer.UpdateNestedWordContainers(wc[0].Children, lockContents, lockControl);
            }
        }

        public static void InsertContentControl(TemplateMetadata templateMetadata, Msword.Range insertRange, string tagTitle, string tagName, Msword.Font rangeFont = null) {

            // Colons are removed only from the title. Example: "Client name:" is written unchanged
            // as the coloured text, and the title becomes "Client name".
            string tagText = tagTitle.Replace(":", string.Empty);

            Word.ContentControl newControl = InsertContentControl(templateMetadata, insertRange, tagTitle, tagName, tagText, false, rangeFont);
            if (newControl != null) {
                // Runs only when the insert succeeded; the language ID is the LCID of the thread's
                // current culture, e.g. en-US gives 1033.
                string currentCulture = Thread.CurrentThread.CurrentCulture.Name;
                var cultureInfo = new CultureInfo(currentCulture);
                newControl.Range.LanguageID = (WdLanguageID)cultureInfo.LCID;
            }
        }
    }
}
