/*
 * One row for editing the value of one tag. InitializeRow shows the tag's name and short type name
 * and keeps the full type name, and GetEngineTag turns the row back into an EngineTag. For
 * DateTime and Boolean tags the text is checked, and a value that does not parse raises a
 * validation exception. When HotTrack is on, the row is tinted while the mouse is over it or its
 * label and delete icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

//Add the references.
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;

namespace Lormevik.SlideGen.Office.UserControls
{
    public partial class UserDefinedDataRow : UserControl
    {
        #region Constructor
        public UserDefinedDataRow()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Shows the short type name, for example "DateTime" for "System.DateTime", and keeps the
        /// full name in lblDataType.Tag for GetEngineTag. A type name that Type.GetType cannot
        /// resolve returns null and makes .Name throw.
        /// </summary>
        public void InitializeRow(Tag tag)
        {
            this.txtTagName.Text = tag.Name;
            this.lblDataType.Text = Type.GetType(tag.Type).Name;
            this.lblDataType.Tag = tag.Type;
        }

        /// <summary>
        /// InitializeRow must run first, because lblDataType.Tag is read here.
        /// </summary>
        public EngineTag GetEngineTag()
        {            
            EngineTag engineTag = new EngineTag();
            engineTag.TagName = this.txtTagName.Text;
            engineTag.DataType = lblDataType.Tag.ToString();
            if (engineTag.DataType == "System.DateTime")
            {
                DateTime value;
                // Decodes XML escapes, then turns each "\n" into "\r\n" and folds the resulting
                // "\r\r\n" back to "\r\n", so both line-ending styles end as "\r\n".
                string dateTimeString = Tools.DecodeXmlString(this.txtValue.Text).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
                if (DateTime.TryParse(dateTimeString, out value))
                {
                    engineTag.TagValue = dateTimeString;
                }
                else
                {
                    // The message names both the text that was rejected and the tag, so a caller
                    // can show it for the row that failed.
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(
                        Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDateTime", System.Globalization.CultureInfo.CurrentCulture), dateTimeString, engineTag.TagName));
                }
            }
            if (engineTag.DataType == "System.Boolean")
            {
                bool value;
                string booleanString = Tools.DecodeXmlString(this.txtValue.Text).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");
                if (Boolean.TryParse(booleanString, out value))
                {
                    engineTag.TagValue = booleanString;
                }
                else
                {
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(
                       Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidBoolean", System.Globalization.CultureInfo.CurrentCulture), booleanString, engineTag.TagName));
                }
            }
            // Whatever the typed branches set, TagValue ends as the raw box text; those branches
            // only decide whether an exception is thrown.
            engineTag.TagValue = this.txtValue.Text;
            return engineTag;
        }
        #endregion

        public bool HotTrack { get; set; }

        #region Event Handlers
        private void RestoreRowColor(object sender, EventArgs e)
        {
            if (!HotTrack)
                return;

            this.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Tints the row only from the default Control color, and RestoreRowColor sets it back;
        /// nothing happens while HotTrack is false.
        /// </summary>
        private void HighlightRow(object sender, EventArgs e)
        {
            if (!HotTrack)
                return;

            if (this.BackColor != SystemColors.Control)
                return;

            this.BackColor = Color.FromArgb(254, 238, 209);
        }
        #endregion
    }
}
