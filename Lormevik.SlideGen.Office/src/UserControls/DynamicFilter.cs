/*
 * Hosts a vertical list of filter rows, turns them back into rule objects, and from those builds a
 * CAML Where query limited to .pptx files that are not folders. InitializeFilter must run first:
 * it stores the field and operator lists, normalises target names and rules, and rebuilds the rows
 * through PopulateRules and AddRule. Adding, deleting or repopulating rows goes through
 * SetLastRowAndOr, which keeps the And/Or selector hidden only on the final row. GetCamlQuery
 * reads the rows through GetRules and nests each rule in turn with SimpleAdd.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Lormevik.SlideGen.Contracts;
using Lormevik.SystemFramework.Exceptions;

#endregion

namespace Lormevik.SlideGen.Office.UserControls
{
    public partial class DynamicFilter : UserControl
    {
        /// <summary>
        /// The flag tells subscribers whether any filter rows are present.
        /// </summary>
        public delegate void FilterChangedHandler(bool ContainsFilter);

        public event FilterChangedHandler FilterChanged;

        /// <summary>
        /// Entry in the target list that is left without square brackets.
        /// </summary>
        private const string CustomValueString = "<Custom Value>";

        private List<DynamicFilterField> _sourceFields;
        private List<DynamicFilterOperator> _operators;
        private List<DynamicFilterField> _targetFields;

        /// <summary>
        /// Copied into each row only when it is created, so changing it later leaves existing rows
        /// as they are.
        /// </summary>
        public bool HotTrackRows { get; set; }

        private enum FocusChangePosition
        {
            NoChange,
            First,
            Last
        }

        public DynamicFilter()
        {
            InitializeComponent();
        }

        public void InitializeFilter(List<DynamicFilterField> sourceFields, List<DynamicFilterOperator> operators, List<DynamicFilterField> targetFields, List<DynamicFilterRule> rules)
        {
            try
            {
                _sourceFields = sourceFields;
                // The add-row link stays disabled until at least one source field is available.
                lblAddFilterRow.Enabled = (_sourceFields.Count > 0);

                _operators = operators;

                // The names are changed in place on the caller's field objects, so "Title" becomes
                // "[Title]" and "[Title" becomes "[Title]".
                if (targetFields != null)
                {
                    // Prefix every field (except the custom value entry) with an open square bracket
                    // unless it already starts with one

                    IEnumerable<DynamicFilterField> fieldsWithoutOpeningBracket = from fld in targetFields
                        where (!fld.FriendlyName.StartsWith("[")) && (fld.FriendlyName != CustomValueString)
                        select fld;
                    foreach (var field in fieldsWithoutOpeningBracket)
                    {
                        field.FriendlyName = "[" + field.FriendlyName;
                    }

                    // Do the same with a closing square bracket at the end

                    IEnumerable<DynamicFilterField> fieldsWithoutClosingBracket = from fld in targetFields
                        where (!fld.FriendlyName.EndsWith("]")) && (fld.FriendlyName != CustomValueString)
                        select fld;
                    foreach (var field in fieldsWithoutClosingBracket)
                    {
                        field.FriendlyName = field.FriendlyName + "]";
                    }
                }

                _targetFields = targetFields;

                // With no rules, the existing rows are left untouched and only the lists are
                // replaced.
                if (rules == null)
                {
                    return;
                }

                // Prune rules that don't reference valid DynamicFilterField and DynamicFilterOperator objects
                IEnumerable<DynamicFilterRule> rulesWithUnknownSource =
                    rules.Where(
                        rule =>
                            !sourceFields.Exists(fld => fld.FieldName == rule.SourceField.FieldName));
                // A rule whose source or operator is not in the supplied lists keeps its other
                // settings, but that reference is set to null.
                foreach (var rule in rulesWithUnknownSource)
                {
                    rule.SourceField = null;
                }

                IEnumerable<DynamicFilterRule> rulesWithUnknownOperator =
                    rules.Where(
                        rule =>
                            !operators.Exists(op => op.Value == rule.Operator.Value));
                foreach (var rule in rulesWithUnknownOperator)
                {
                    rule.Operator = null;
                }

                // For validation purposes:
                //
                // Make sure that every rule that is not using a custom value actually matches an item in targetFields.   
                // (If room for ambiguity, set 'UseCustomValue' to true so that user can edit the value.)

                foreach (var rule in rules.Where(rule => !rule.Target.UseCustomValue && (rule.Target.Field != null)))
                {
                    // A missing target list counts as no match, so every rule that refers to a
                    // field falls back to an empty custom value.
                    if (targetFields == null || !targetFields.Exists(fld => fld.FieldName == rule.Target.Field.FieldName))
                    {
                        rule.Target.UseCustomValue = true;
                        rule.Target.CustomValue = string.Empty;
                    }
                }

                // Runs only after the lists are stored, because each new row is initialised from
                // them.
                PopulateRules(rules);
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }
        public List<DynamicFilterRule> GetRules()
        {
            var settings = new List<DynamicFilterRule>();

            if (flowLayoutPanel.Controls.Count == 0)
            {
                return settings;
            }

            // Rows are read in display order, so the list index matches the row position on
            // screen.
            for (var i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                try
                {
                    var row = (DynamicFilterRow)flowLayoutPanel.Controls[i];
                    settings.Add(row.GetRule());
                }
                catch (Exception ex)
                {
                    throw new LormevikValidationException("Invalid rule on line " + (i + 1) + ": " + ex.Message);
                }
            }
            return settings;
        }
        public string GetCamlQuery(bool disableFormatting)
        {
            var rules = GetRules();

            var doc = new XDocument(new XElement("Where"));

            // Always restrict results to .pptx files (slide templates)
            SimpleAdd(doc, null, "FileLeafRef", "File", "Contains", ".pptx");

            // No folders!
            SimpleAdd(doc, "And", "FSObjType", "Lookup", "Eq", "0");

            // The connector placed before a rule is the AndOr of the rule before it, and "And" for
            // the first rule, so the final row's AndOr is never used.
            var nextAndOr = "And";
            foreach (var dynamicFilterRule in rules)
            {
                var value = (dynamicFilterRule.Target.UseCustomValue)
                    ? dynamicFilterRule.Target.CustomValue
                    : "@" + dynamicFilterRule.Target.Field.FieldName;
                // Each call wraps the whole query built so far, so rules nest to the left: with
                // rules A (Or) and B, the result is Where/Or[And[And[Contains, Eq], A], B].
                SimpleAdd(doc, nextAndOr, dynamicFilterRule.SourceField.FieldName,
                    dynamicFilterRule.SourceField.FieldType, dynamicFilterRule.Operator.Value, value);
                nextAndOr = dynamicFilterRule.AndOr;
            }

            if (disableFormatting)
            {
                return (doc.ToString(SaveOptions.DisableFormatting));
            }
            
            return (doc.ToString());
        }
        private void AddRule(DynamicFilterRule rule)
        {
            var row = new DynamicFilterRow
            {
                Parent = flowLayoutPanel,
                Width = flowLayoutPanel.ClientSize.Width,
                HotTrack = HotTrackRows,
                ShowAndOr = flowLayoutPanel.Controls.Count == 0
            };
            // The row raises this event itself, and the handler then removes it.
            row.DeleteButtonClicked += DeleteButtonClicked;
            row.InitializeRow(_sourceFields, _operators, _targetFields, rule);

            // Raised once per row, including each row rebuilt by PopulateRules.
            if (FilterChanged != null)
            {
                FilterChanged(true);
            }
        }
        private void DeleteButtonClicked(object sender)
        {
            var row = sender as DynamicFilterRow;
            if (row != null)
            {
                // Disposing the row also removes it from the panel, so the count below already
                // leaves it out.
                row.Dispose();
            }

            SetLastRowAndOr(FocusChangePosition.Last);

            if (FilterChanged != null)
            {
                FilterChanged(flowLayoutPanel.Controls.Count > 0);
            }
        }
        /// <summary>
        /// The AndOr of the last row has no following rule to join, so only that row hides it. With
        /// one row and First, nothing gets focus, because index 0 is also the last row.
        /// </summary>
        private void SetLastRowAndOr(FocusChangePosition focusType)
        {
            if (flowLayoutPanel.Controls.Count == 0)
            {
                return;
            }

            for (var i = 0; i < flowLayoutPanel.Controls.Count; i++)
            {
                var row = (DynamicFilterRow)flowLayoutPanel.Controls[i];
                if (i < flowLayoutPanel.Controls.Count - 1)
                {
                    if (focusType == FocusChangePosition.First && i == 0)
                    {
                        row.Focus();
                    }
                    row.ShowAndOr = true;
                }
                else
                {
                    if (focusType == FocusChangePosition.Last)
                    {
                        row.Focus();
                    }
                    row.ShowAndOr = false;
                }
            }
        }
        /// <summary>
        /// Calling SetLastRowAndOr after AddRule fixes the ShowAndOr flag on every row, including
        /// the one that was last before.
        /// </summary>
        private void lblAddFilterRow_Click(object sender, EventArgs e)
        {
            AddRule(null);
            SetLastRowAndOr(FocusChangePosition.Last);
        }
        private void PopulateRules(List<DynamicFilterRule> rules)
        {
            // Index 0 is always disposed, because each disposal shifts the remaining rows down.
            while (flowLayoutPanel.Controls.Count > 0)
            {
                // The Dispose method will automatically remove the control from the Controls collection
                flowLayoutPanel.Controls[0].Dispose();
            }

            // An empty list leaves the panel cleared without raising FilterChanged.
            if (rules == null || !rules.Any())
            {
                return;
            }

            foreach (var rule in rules)
            {
                AddRule(rule);
            }

            SetLastRowAndOr(FocusChangePosition.First);
        }
        /// <summary>
        /// Keeps every row as wide as the panel, matching the width set when the row was added.
        /// </summary>
        private void flowLayoutPanel_Resize(object sender, EventArgs e)
        {
            foreach (var row in flowLayoutPanel.Controls)
            {
                ((Control) row).Width = flowLayoutPanel.ClientSize.Width;
            }
        }
        /// <summary>
        /// Does nothing when there is no field name or operator, so that rule is left out of the
        /// query.
        /// </summary>
        private void SimpleAdd(XDocument doc, string AndOr, string sourceFieldName, string sourceFieldType, string operatorValue, string valueText)
        {
            if ((sourceFieldName == null) || string.IsNullOrEmpty(operatorValue))
            {
                return;
            }

            // Enables the recursive nesting of entire Or/And sets
            var root = doc.Root;
            // Moves the current single child of Where under a new And/Or element. The new
            // condition then becomes its second child. With an empty AndOr, the condition is added
            // straight under Where, next to the existing child.
            if (!string.IsNullOrEmpty(AndOr))
            {
                root = new XElement(AndOr, doc.Root.FirstNode);
                doc.Root.RemoveAll();
                doc.Root.Add(root);
            }
            
            // The operator text, for example "Eq" or "Contains", becomes the element name, with
            // FieldRef and Value as its children.
            var operatorNode = new XElement(operatorValue);
            var fieldRefNode = new XElement("FieldRef");
            fieldRefNode.SetAttributeValue("Name", sourceFieldName);

            var valueNode = new XElement("Value");
            valueNode.SetAttributeValue("Type", sourceFieldType);
            valueNode.Value = valueText;

            operatorNode.Add(fieldRefNode);
            operatorNode.Add(valueNode);

            root.Add(operatorNode);
        }
    }
}
