/*
 * Models one row of a filter editor: a source field list, an operator label that opens a menu, a
 * value box, an And/Or toggle and a delete icon. InitializeRow fills the lists and, given a rule,
 * restores the selections; GetRule reads the controls back into a new rule. The chosen operator is
 * kept in lblOperator.Tag, written only by SetOperatorLabel and read by GetRule. The delete icon
 * raises DeleteButtonClicked for the owner to handle, and hover highlighting runs only while
 * HotTrack is true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Office.Properties;

namespace Lormevik.SlideGen.Office.UserControls
{
    public partial class DynamicFilterRow : UserControl
    {
       
        /// <summary>
        /// Backs ShowAndOr; setting the property also shows or hides the And/Or label.
        /// </summary>
        private bool _showAndOr;
        public event DeleteButtonClickedHandler DeleteButtonClicked;

        public bool ShowAndOr
        {
            get { return _showAndOr; }
            set
            {
                _showAndOr = value;
                lblAndOr.Visible = _showAndOr;
            }

        }

        /// <summary>
        /// When false, HighlightRow and RestoreRowColor return without touching BackColor.
        /// </summary>
        public bool HotTrack { get; set; }


        #region Constructors

        public DynamicFilterRow()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Items are appended, not replaced, so calling this twice duplicates them. Throws when
        /// source fields or operators are null or empty; targetFields may be null.
        /// </summary>
        public void InitializeRow(List<DynamicFilterField> sourceFields, List<DynamicFilterOperator> operators, List<DynamicFilterField> targetFields, DynamicFilterRule rule)
        {

            if (sourceFields == null || sourceFields.Count == 0 || operators == null || operators.Count ==0)
            {
                throw new Exception("Cannot add a row without fields and operators");
            }
            sourceFields.ForEach(x => cmbSourceField.Items.Add(x));
            foreach (DynamicFilterOperator o in operators)
            {
                var menuItem = new ToolStripMenuItem(o.DisplayText) {Tag = o};
                OperatorContextMenu.Items.Add(menuItem);
            }
            if(targetFields!=null) targetFields.ForEach(x=>cmbValue.Items.Add(x));

            if (rule == null)
            {
                // With no rule the first operator is preselected and the And/Or label keeps its
                // current text.
                SetOperatorLabel(operators.First());
                cmbSourceField.Focus();
                return; // no rules? Don't continue;
            }
            
            // IndexOf depends on the field's equality; when no item matches, the index is -1 and
            // the selection is cleared.
            if (rule.SourceField != null) cmbSourceField.SelectedIndex = cmbSourceField.Items.IndexOf(rule.SourceField);

            if (rule.Operator != null)
            {
                // Operators are matched by Value rather than by reference; First throws if no
                // operator has the rule's value.
                DynamicFilterOperator anOperator = operators.First(op => op.Value == rule.Operator.Value);
                SetOperatorLabel(anOperator);
            }
            else
            {
                SetOperatorLabel(operators.First());
            }

            if (rule.Target != null)
            {
                if (rule.Target.UseCustomValue)
                {
                    // A custom value is inserted at the top so it can be selected as an ordinary
                    // item.
                    cmbValue.Items.Insert(0, rule.Target.CustomValue);
                    cmbValue.SelectedIndex = 0;
                }else
                {
                    cmbValue.SelectedIndex = cmbValue.Items.IndexOf(rule.Target.Field);
                }
            }

            lblAndOr.Text = rule.AndOr;

        }
        #endregion Methods

        /// <summary>
        /// Hides Control.Focus so focusing the row puts the caret in the value box; a call through
        /// a Control reference still reaches the base Focus.
        /// </summary>
        public new void Focus()
        {
            cmbValue.Focus();
        }

        public DynamicFilterRule GetRule()
        {
            if (string.IsNullOrEmpty(cmbSourceField.Text) || cmbSourceField.SelectedItem == null)
            {
                throw new Exception("Please select a source field");
            }

            var target = new DynamicFilterTargetField();
            // Bracketed text is read as a field reference and must equal a field's FriendlyName
            // ignoring case, so "[Total]" matches a field named "[total]"; any other text becomes
            // a trimmed custom value.
            if (cmbValue.Text.StartsWith("[") && cmbValue.Text.EndsWith("]"))
            {
                var field = cmbValue.Items.OfType<DynamicFilterField>().FirstOrDefault(item => string.Equals(cmbValue.Text, item.FriendlyName, StringComparison.CurrentCultureIgnoreCase));
                if (field == null)
                {
                    throw new Exception("Field "+ cmbValue.Text + " is not a valid selection");
                }
                target.UseCustomValue = false;
                target.Field = field;
            }
            else
            {
                target.UseCustomValue = true;
                target.CustomValue = cmbValue.Text.Trim();
            }

            return new DynamicFilterRule
                   {
                       SourceField = cmbSourceField.SelectedItem as DynamicFilterField,
                       Operator = lblOperator.Tag as DynamicFilterOperator,
                       Target = target,
                       AndOr = lblAndOr.Text
                       
                   };
        }

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu opens at the screen cursor position on any mouse button press.
            OperatorContextMenu.Show(Cursor.Position);
        }

        private void OperatorContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var item = e.ClickedItem as ToolStripMenuItem;
            if (item != null)
            {
                SetOperatorLabel(item.Tag as DynamicFilterOperator);
            }
        }

        /// <summary>
        /// Keeps the shown text and the operator object together; a null oper throws when
        /// DisplayText is read.
        /// </summary>
        private void SetOperatorLabel(DynamicFilterOperator oper)
        {
            lblOperator.Text = oper.DisplayText;
            lblOperator.Tag = oper;
        }

        private void lblAndOr_Click(object sender, EventArgs e)
        {
            // Any text other than "And", such as one restored from a rule, becomes "And".
            lblAndOr.Text = lblAndOr.Text == "And" ? "Or" : "And";
        }

        private void DeletePicture_Click(object sender, EventArgs e)
        {
            // The row passes itself so the owner knows which row to remove.
            if (DeleteButtonClicked != null) DeleteButtonClicked(this);
        }

        private void RestoreRowColor(object sender, EventArgs e)
        {
            if (!HotTrack) return;
            BackColor = SystemColors.Control;
        }

        private void HighlightRow(object sender, EventArgs e)
        {
            if (!HotTrack) return;
            // Skips rows already highlighted or given another color; RestoreRowColor always resets
            // to SystemColors.Control on leave.
            if (BackColor != SystemColors.Control) return;
            BackColor = System.Drawing.Color.FromArgb(254, 238, 209);
        }


        #region Delegates

        public delegate void DeleteButtonClickedHandler(object sender);

        #endregion Delegates
    }
}
