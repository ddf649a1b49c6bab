/*
 * A row that shows a tag's name read-only and its data type, takes a value typed by the user and
 * builds an EngineTag from them. InitializeRow has to run before GetEngineTag, because the full
 * type name is read back from the label's Tag. Hover highlighting works as in the filter row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;
using Lormevik.Generation.Common;

namespace Lormevik.DocGen.Office.UserControls
{
    public partial class UserDefinedDataRow : UserControl
    {
        public UserDefinedDataRow()
        {
            InitializeComponent();
        }

        private void RestoreRowColor(object sender, EventArgs e)
        {
            if (!HotTrack)
                return;

            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// Only a row still at the default Control colour is highlighted, and only while HotTrack
        /// is on.
        /// </summary>
        private void HighlightRow(object sender, EventArgs e)
        {
            if(!HotTrack)
                return;

            if (BackColor != SystemColors.Control)
                return;

            BackColor = Color.FromArgb(254, 238, 209);
        }

        public bool HotTrack
        {
            get;
            set;
        }

        /// <summary>
        /// The full type name is kept in the label's Tag while only its short name is shown, so
        /// "System.DateTime" displays as "DateTime".
        /// </summary>
        public void InitializeRow(Tag tag)
        {
            txtTagName.Text = tag.Name;
            lblDataType.Text = Type.GetType(tag.Type).Name;
            lblDataType.Tag = tag.Type;
        }

        public void Focus()
        {
        }

        /// <summary>
        /// DateTime and Boolean tags are checked before the tag is returned. A value that does not
        /// parse raises a validation exception whose message includes both the value and the tag
        /// name.
        /// </summary>
        public EngineTag GetEngineTag()
        {
            var tag = new EngineTag();
            tag.TagName = txtTagName.Text;
            tag.DataType = lblDataType.Tag.ToString();

            if(tag.DataType == "System.DateTime")
            {
                // special case 

                var val = Tools.DecodeXmlString(txtValue.Text).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");

                // Before parsing, the text is XML-decoded and its line breaks normalised: "\n"
                // becomes "\r\n", and the "\r\r\n" this makes from an existing "\r\n" is folded
                // back. Parsing uses the current culture.
                DateTime dt = DateTime.MinValue;
                if(DateTime.TryParse(val, out dt))
                {
                    tag.TagValue = val;
                }
                else
                {
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidDateTime", System.Globalization.CultureInfo.CurrentCulture), val, tag.TagName));
                }

            }

            if (tag.DataType == "System.Boolean")
            {
                // special case 

                var val = Tools.DecodeXmlString(txtValue.Text).Replace("\n", "\r\n").Replace("\r\r\n", "\r\n");

                bool b = false;
                // Boolean.TryParse accepts only "true" or "false" in any letter case, so "1" or
                // "yes" fail.
                if (Boolean.TryParse(val, out b))
                {
                    tag.TagValue = val;
                }
                else
                {
                    throw new Lormevik.SystemFramework.Exceptions.LormevikValidationException(Environment.NewLine + string.Format(ResourceManager.GetGlobalResourceObject("Message_ValidationInvalidBoolean", System.Globalization.CultureInfo.CurrentCulture), val, tag.TagName));
                }

            }


            tag.TagValue = txtValue.Text;
            
            return tag;
        }

    }
}
