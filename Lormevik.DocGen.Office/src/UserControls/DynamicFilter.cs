namespace Lormevik.DocGen.Office.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Lormevik.DocGen.Contracts;
    using Lormevik.SystemFramework.Exceptions;
   
    /// <summary>
    /// Dynamic filter for custom mode
    /// </summary>
    public partial class DynamicFilter : UserControl
    {
        /// <summary>
        /// filter changed handler
        /// </summary>
        /// <param name="ContainsFilter">if set to <c>true</c> [contains filter].</param>
        public delegate void FilterChangedHandler(bool ContainsFilter);

        /// <summary>
        /// Specifies where to position focus after a change to the filter rows has been made.
        /// </summary>
        private enum FocusChangePosition
        {
            /* No change */ NoChange = 0,

            /* Focus at first row */
            First,

            /* Focus at last row */
            Last
        };

        /// <summary>
        /// custom value string
        /// </summary>
        private const string CustomValueString = "<Custom Value>";

        /// <summary>
        /// source fields
        /// </summary>
        private List<DynamicFilterField> _sourceFields;

        /// <summary>
        /// Operaters
        /// </summary>
        private List<DynamicFilterOperator> _operators;

        /// <summary>
        /// target fields
        /// </summary>
        private List<DynamicFilterField> _targetFields;

        /// <summary>
        /// filter changed event
        /// </summary>
        public event FilterChangedHandler FilterChanged;

        /// <summary>
        /// Gets or sets a value indicating whether [hot track rows].
        /// </summary>
        /// <value><c>true</c> if [hot track rows]; otherwise, <c>false</c>.</value>
        public bool HotTrackRows { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicFilter"/> class.
        /// </summary>
        public DynamicFilter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the filter.
        /// </summary>
        /// <param name="sourceFields">The source fields.</param>
        /// <param name="operators">The operators.</param>
        /// <param name="targetFields">The target fields.</param>
        /// <param name="rules">The rules.</param>
        public void InitializeFilter(List<DynamicFilterField> sourceFields, List<DynamicFilterOperator> operators, List<DynamicFilterField> targetFields, List<DynamicFilterRule> rules)
        {
            try
            {
                this._sourceFields = sourceFields;
                this.lblAddFilterRow.Enabled = this._sourceFields.Count > 0;
                this._operators = operators;
                if (targetFields != null)
                {
                    // Wraps target names in brackets, e.g. "Title" becomes "[Title]". Prefix and
                    // suffix are checked separately, so "[Title" is completed and repeated calls
                    // add nothing. The custom-value placeholder stays bare, and the caller's field
                    // objects are changed in place.
                    foreach (DynamicFilterField fld in targetFields.Where(fld => !fld.FriendlyName.StartsWith("[") && fld.FriendlyName != CustomValueString))
                    {
                        fld.FriendlyName = "[" + fld.FriendlyName;
                    }

                    foreach (DynamicFilterField fld in targetFields.Where(fld => !fld.FriendlyName.EndsWith("]") && fld.FriendlyName != CustomValueString))
                    {
                        fld.FriendlyName = fld.FriendlyName + "]";
                    }
                }

                this._targetFields = targetFields;

                // A null rule list leaves the current rows untouched, while an empty list clears
                // them in PopulateRules.
                if (rules == null)
                {
                    return;
                }

                // Each rule needs a non-null source field and operator here. A field or operator
                // missing from the current lists is dropped from the rule.
                foreach (DynamicFilterRule rule in rules.Where(rule => !sourceFields.Exists(fld => fld.FieldName == rule.SourceField.FieldName)))
                {
                    rule.SourceField = null;
                }

                foreach (DynamicFilterRule rule in rules.Where(rule => !operators.Exists(op => op.Value == rule.Operator.Value)))
                {
                    rule.Operator = null;
                }

                // A target field no longer offered falls back to an empty custom value, so the row
                // still has a target.
                foreach (DynamicFilterRule rule in rules.Where(rule => !rule.Target.UseCustomValue && rule.Target.Field != null))
                {
                    if (targetFields == null || !targetFields.Exists(fld => fld.FieldName == rule.Target.Field.FieldName))
                    {
                        rule.Target.UseCustomValue = true;
                        rule.Target.CustomValue = string.Empty;
                    }
                }

                this.PopulateRules(rules);
            }
            catch (Exception ex)
            {
                CommonFunctions.ManageException(ex);
            }
        }

        /// <summary>
        /// Gets the rules.
        /// </summary>
        /// <returns></returns>
        public List<DynamicFilterRule> GetRules()
        {
            List<DynamicFilterRule> returnValue = new List<DynamicFilterRule>();
            if (this.flowLayoutPanel.Controls.Count == 0)
            {
                return returnValue;
            }

            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                DynamicFilterRow filterRow = this.flowLayoutPanel.Controls[i] as DynamicFilterRow;
                try
                {
                    returnValue.Add(filterRow.GetRule());
                }
                catch (Exception ex)
                {
                    throw new LormevikValidationException("Invalid rule on line " + (i + 1) + ": " + ex.Message);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the caml query.
        /// </summary>
        /// <param name="disableFormatting">if set to <c>true</c> [disable formatting].</param>
        /// <returns></returns>
        public string GetCamlQuery(bool disableFormatting)
        {
            List<DynamicFilterRule> rules = this.GetRules();
            XDocument doc = new XDocument(new XElement("Where"));
            // Every query starts with two fixed conditions joined by And: file name contains
            // ".docx", and FSObjType equals 0.
            this.SimpleAdd(doc, null, "FileLeafRef", "File", "Contains", ".docx");
            this.SimpleAdd(doc, "And", "FSObjType", "Lookup", "Eq", "0");

            // A rule's stored connector joins it to the next rule. The first rule is always joined
            // with And, and the last rule's connector is never used.
            string andOr = "And";
            foreach (DynamicFilterRule rule in rules)
            {
                // A custom value is sent verbatim. Otherwise the field is referenced as "@" plus
                // its name, e.g. "@Title", so Target.Field must be set.
                string valueText = rule.Target.UseCustomValue ? rule.Target.CustomValue : "@" + rule.Target.Field.FieldName;
                this.SimpleAdd(doc, andOr, rule.SourceField.FieldName, rule.SourceField.FieldType, rule.Operator.Value, valueText);
                andOr = rule.AndOr;
            }

            return disableFormatting ? doc.ToString(SaveOptions.DisableFormatting) : doc.ToString();
        }

        /// <summary>
        /// Adds the rule.
        /// </summary>
        /// <param name="rule">The rule.</param>
        private void AddRule(DynamicFilterRule rule)
        {
            DynamicFilterRow filterRow = new DynamicFilterRow();
            filterRow.Parent = this.flowLayoutPanel;
            filterRow.Width = this.flowLayoutPanel.ClientSize.Width;
            filterRow.HotTrack = this.HotTrackRows;
            filterRow.ShowAndOr = this.flowLayoutPanel.Controls.Count == 0;

            filterRow.DeleteButtonClicked += this.DeleteButtonClicked;

            filterRow.InitializeRow(this._sourceFields, this._operators, this._targetFields, rule);

            // Notify that the filter has been modified
            if (this.FilterChanged != null)
            {
                // Raised for every added row, so PopulateRules fires it once per rule.
                this.FilterChanged(true);
            }
        }

        /// <summary>
        /// Deletes the button clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void DeleteButtonClicked(object sender)
        {
            // Dispose also removes the row from the panel, so the count below excludes it, and the
            // event reports whether any rows remain.
            DynamicFilterRow row = sender as DynamicFilterRow;
            if (row != null)
            {
                // Remove row from parents list of controls and from memory
                row.Dispose();
            }

            // Removing or adding rows may require update of AndOr for the last row
            this.SetLastRowAndOr(FocusChangePosition.Last);

            // Notify that the filter has been modified
            if (this.FilterChanged != null)
            {
                this.FilterChanged(this.flowLayoutPanel.Controls.Count > 0);
            }
        }

        /// <summary>
        /// Sets the last row and or.
        /// </summary>
        /// <param name="focusType">Type of the focus.</param>
        private void SetLastRowAndOr(FocusChangePosition focusType)
        {
            if (this.flowLayoutPanel.Controls.Count == 0)
            {
                return;
            }

            // All rows but the last show the And/Or selector. The last one hides it because its
            // connector is unused in the query. First focuses row 0 only when there are at least
            // two rows.
            for (int i = 0; i < this.flowLayoutPanel.Controls.Count; i++)
            {
                DynamicFilterRow row = this.flowLayoutPanel.Controls[i] as DynamicFilterRow;
                if (i < this.flowLayoutPanel.Controls.Count - 1)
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
        /// Handles the Click event of the lblAddFilterRow control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void lblAddFilterRow_Click(object sender, EventArgs e)
        {
            // After appending, the selectors are recomputed so the previous last row shows its
            // connector again and focus moves to the new row.
            this.AddRule(null);
            this.SetLastRowAndOr(FocusChangePosition.Last);
        }

        /// <summary>
        /// Populates the rules.
        /// </summary>
        /// <param name="rules">The rules.</param>
        private void PopulateRules(List<DynamicFilterRule> rules)
        {
            // Dispose removes the control from the collection, so disposing index 0 repeatedly
            // empties the panel without skipping rows.
            while (this.flowLayoutPanel.Controls.Count > 0)
            {
                this.flowLayoutPanel.Controls[0].Dispose();
            }

            if (rules == null || !rules.Any())
            {
                return;
            }

            foreach (DynamicFilterRule rule in rules)
            {
                this.AddRule(rule);
            }

            this.SetLastRowAndOr(FocusChangePosition.First);
        }

        /// <summary>
        /// Handles the Resize event of the flowLayoutPanel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void flowLayoutPanel_Resize(object sender, EventArgs e)
        {
            foreach (var control in this.flowLayoutPanel.Controls)
            {
                (control as Control).Width = this.flowLayoutPanel.ClientSize.Width;
            }
        }

        /// <summary>
        /// Simples the add.
        /// </summary>
        /// <param name="doc">The doc.</param>
        /// <param name="AndOr">And or.</param>
        /// <param name="sourceFieldName">Name of the source field.</param>
        /// <param name="sourceFieldType">Type of the source field.</param>
        /// <param name="operatorValue">The operator value.</param>
        /// <param name="valueText">The value text.</param>
        private void SimpleAdd(XDocument doc, string AndOr, string sourceFieldName, string sourceFieldType, string operatorValue, string valueText)
        {
            // A condition with no field name or operator is skipped, connector included.
            if (sourceFieldName == null || string.IsNullOrEmpty(operatorValue))
            {
                return;
            }

            // Where holds at most one child. A connector wraps that child and the new condition
            // into a two-child element, so the tree nests leftward. With rule A's connector Or,
            // rules A and B give Or(And(And(Contains, Eq), A), B).
            XElement parentElement = doc.Root;
            if (!string.IsNullOrEmpty(AndOr))
            {
                // LINQ to XML copies a node that already has a parent, so the original is removed
                // afterwards. Removing it first would leave FirstNode null.
                parentElement = new XElement(AndOr, doc.Root.FirstNode);
                doc.Root.RemoveAll();
                doc.Root.Add(parentElement);
            }

            XElement opElement = new XElement(operatorValue);
            XElement fldElement = new XElement("FieldRef");
            fldElement.SetAttributeValue("Name", sourceFieldName);
            XElement valElement = new XElement("Value");
            valElement.SetAttributeValue("Type", sourceFieldType);
            valElement.Value = valueText;
            opElement.Add(fldElement);
            opElement.Add(valElement);
            parentElement.Add(opElement);
        }
    }
}
