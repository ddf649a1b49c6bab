/*
 * A single row of a filter builder, holding a source-field drop-down, an operator label that opens
 * a menu of operators, a value box that takes either a listed field or free text, an And/Or toggle
 * and a delete icon. InitializeRow fills the lists and, for an existing rule, selects that rule's
 * parts. GetRule reads the controls back into a new DynamicFilterRule. The chosen operator is kept
 * in lblOperator.Tag and is set only through SetOperatorLabel, so GetRule depends on InitializeRow
 * having run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lormevik.DocGen.Contracts;

namespace Lormevik.DocGen.Office.UserControls
{
    public partial class DynamicFilterRow : UserControl
    {
        /// <summary>
        /// Backing value for ShowAndOr; it stays in step with lblAndOr.Visible only because the
        /// setter updates both.
        /// </summary>
        bool _showAndOr;

        public bool ShowAndOr
        {
            get
            {
                return _showAndOr;
            }
            set
            {
                _showAndOr = value;
                lblAndOr.Visible = _showAndOr;
            }
        }

        /// <summary>
        /// Raised with the row itself as sender; the row does not remove itself, so a subscriber
        /// has to do that.
        /// </summary>
        public delegate void DeleteButtonClickedHandler(object sender);

        public event DeleteButtonClickedHandler DeleteButtonClicked; 

        public DynamicFilterRow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items are appended, not replaced, so calling this twice on one row lists every field and
        /// operator twice. Source fields and operators are required, but target fields may be null,
        /// which leaves the value box as free text only.
        /// </summary>
        public void InitializeRow(List<DynamicFilterField> sourceFields, List<DynamicFilterOperator> operators, List<DynamicFilterField> targetFields, DynamicFilterRule rule)
        {
            if(sourceFields == null || sourceFields.Count == 0 || operators == null || operators.Count == 0)
            {
                throw new Exception("Cannot add a row without fields and operators");
            }

            sourceFields.ForEach(x => cmbSourceField.Items.Add(x));

            foreach(var oper in operators)
            {
                var item = new ToolStripMenuItem(oper.DisplayText);
                item.Tag = oper;
                OperatorContextMenu.Items.Add(item);
            }

            if(targetFields != null)
                targetFields.ForEach(x => cmbValue.Items.Add(x));

            // A new row starts with the first operator shown and focus on the source field.
            if(rule == null)
            {
                SetOperatorLabel(operators.First());

                
                cmbSourceField.Focus();
                
                return;
            }

            // this is an existing rule, initialize the row from the rule

                if(rule.SourceField != null)
                    cmbSourceField.SelectedIndex = cmbSourceField.Items.IndexOf(rule.SourceField);

                // The operator is matched by Value rather than by reference, so a rule built
                // elsewhere still maps to this menu's instance; First throws if no listed operator
                // has that Value.
                if(rule.Operator != null)
                {
                    var selectedOperator = operators.First(op => op.Value == rule.Operator.Value);
                    SetOperatorLabel(selectedOperator);

                }
                else
                {
                    SetOperatorLabel(operators.First());
                    
                }


                // A custom value is inserted as the first list item and selected, so it shows as
                // the box text. A field target is selected by IndexOf, which gives -1 and so
                // clears the selection when the field is not in the list.
                if(rule.Target != null)
                {
                    if (rule.Target.UseCustomValue)
                    {
                        cmbValue.Items.Insert(0, rule.Target.CustomValue);
                        cmbValue.SelectedIndex = 0;
                    }
                    else
                        cmbValue.SelectedIndex = cmbValue.Items.IndexOf(rule.Target.Field);
                }

                lblAndOr.Text = rule.AndOr;
            
        }

        public void Focus()
        {
            cmbValue.Focus();
        }

        /// <summary>
        /// The value text decides the target kind. Text in square brackets must equal, ignoring
        /// case, the FriendlyName of a listed field, so "[customer]" matches a field named
        /// "[Customer]". Anything else becomes a custom value with outer spaces trimmed, so "  42 "
        /// is stored as "42".
        /// </summary>
        public DynamicFilterRule GetRule()
        {
            if(string.IsNullOrEmpty(cmbSourceField.Text) || cmbSourceField.SelectedItem == null)
            {
                throw new Exception("Please select a source field");
            }

            var targetField = new DynamicFilterTargetField();
            if(cmbValue.Text.StartsWith("[") && cmbValue.Text.EndsWith("]"))
            {
                var matchingField = cmbValue.Items.OfType<DynamicFilterField>().FirstOrDefault(item => string.Equals(cmbValue.Text, item.FriendlyName, StringComparison.CurrentCultureIgnoreCase));

                if(matchingField == null)
                {
                    throw new Exception("Field " + cmbValue.Text + " is not a valid selection");
                }

                targetField.UseCustomValue = false;
                targetField.Field = matchingField;
            }
            else
            {
                targetField.UseCustomValue = true;
                targetField.CustomValue = cmbValue.Text.Trim();
            }

            // Operator comes from the label's Tag, so it is null if SetOperatorLabel has never
            // run.
            return new DynamicFilterRule()
            {
                SourceField = cmbSourceField.SelectedItem as DynamicFilterField,
                Operator = lblOperator.Tag as DynamicFilterOperator,
                Target = targetField,
                AndOr = lblAndOr.Text
            };

        }
       

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens at the screen cursor position on any mouse button, not only the right one.
            OperatorContextMenu.Show(Cursor.Position);
        }

        private void OperatorContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            var item = e.ClickedItem as ToolStripMenuItem;
            if(item != null)
            {
                SetOperatorLabel(item.Tag as DynamicFilterOperator);
            }
        }

        /// <summary>
        /// Text and Tag are set together so the label shows the same operator it stores for
        /// GetRule.
        /// </summary>
        private void SetOperatorLabel(DynamicFilterOperator oper)
        {
            lblOperator.Text = oper.DisplayText;
            lblOperator.Tag = oper;
        }

        private void lblAndOr_Click(object sender, EventArgs e)
        {
            // Any text other than "And", such as a value copied from a rule, becomes "And" on the
            // next click.
            if (lblAndOr.Text == "And")
            {
                lblAndOr.Text = "Or";
            }
            else
            {
                lblAndOr.Text = "And";
            }
        }

        private void DeletePicture_Click(object sender, EventArgs e)
        {
            if (DeleteButtonClicked != null)
                DeleteButtonClicked(this);
        }


        /// <summary>
        /// Resets to the Control colour whenever HotTrack is on, whatever colour the row had
        /// before.
        /// </summary>
        private void RestoreRowColor(object sender, EventArgs e)
        {
            if(!HotTrack)
                return;

            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// The row and each child control route MouseEnter and MouseHover here, so moving between
        /// children keeps the row lit. A row whose BackColor is not the default Control colour is
        /// left unchanged.
        /// </summary>
        private void HighlightRow(object sender, EventArgs e)
        {
            if (!HotTrack)
                return;

            if (BackColor != SystemColors.Control)
                return;

            BackColor = Color.FromArgb(254, 238, 209);
        }

        /// <summary>
        /// False by default; while it is false, neither hover handler touches BackColor.
        /// </summary>
        public bool HotTrack
        {
            get;
            set;
        }
    }
}
