namespace Lormevik.SlideGen.Contracts
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    using Lormevik.Generation.Common;
    using Lormevik.SystemFramework.Exceptions;
    using System.Xml.Serialization;

    /// <summary>
    /// Condition Wizard section used to enable/execute individual conditions
    /// </summary>
    [Serializable]
    [XmlRoot("Condition")]
    public class Condition
    {
        /// <summary>
        /// Value substituted for a tag that has no value
        /// </summary>
        public const string ConditionNullValue = "!~null~!";

        /// <summary>
        /// Value used in expressions for an empty criteria
        /// </summary>
        public const string ConditionEmptyValue = "string.empty";

        /// <summary>
        /// Gets or sets a name for the condition
        /// </summary>
        [XmlAttribute]
        public string Name;

        /// <summary>
        /// Gets or sets the display fields which are used to evaluate the condition value.
        /// </summary>
        [XmlElement]
        public DisplayField DisplayFields;

        /// <summary>
        /// Gets or sets the Boolean expression used to evaluate the Condition based on the evaluation of the display fields.
        /// </summary>
        public string Expression;

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Condition" /> class
        /// </summary>
        public Condition()
        {
            this.DisplayFields = new DisplayField();
        }

        #endregion

        /// <summary>
        /// The evaluate.
        /// </summary>
        /// <param name="condition">
        /// The condition.
        /// </param>
        /// <param name="allPopulatedTags">
        /// The all populated tags.
        /// </param>
        /// <param name="tableTags">
        /// The table tags.
        /// </param>
        /// <param name="resourceManager">
        /// The resource manager.
        /// </param>
        /// <returns>
        /// The evaluate.
        /// </returns>
        /// <exception cref="LormevikBusinessException">
        /// Thrown when the condition cannot be evaluated.
        /// </exception>
        public static bool Evaluate(Condition condition, List<EngineTag> allPopulatedTags, List<EngineTag> tableTags, ResourceManager resourceManager)
        {
            EngineTag tag = new EngineTag();
            string tagName = string.Empty;
            try
            {
                string expressionString = Tools.DecodeXmlString(condition.Expression);
                // A criteria left blank in the stored expression appears as "== )" or "==  ||";
                // rewriting it to the literal "string.empty" keeps the field text identical to the
                // form built below, so the later Replace(row, ...) calls can still find each field
                // inside the full expression.
                expressionString = expressionString.Replace(" == )", " == string.empty)").Replace(" ==  ||", " == string.empty ||").Replace(" ==  &&", " == string.empty &&");
                expressionString = expressionString.Replace(" != )", " != string.empty)").Replace(" !=  ||", " != string.empty ||").Replace(" !=  &&", " != string.empty &&");
                List<string> expressions = new List<string>();
                foreach (Field field in condition.DisplayFields.Field)
                {
                    if (!string.IsNullOrEmpty(field.CriteriaTag))
                    {
                        expressions.Add("@@" + field.ExpressionTag + " " + field.Operator + " @@" + field.CriteriaTag);
                    }
                    else
                    {
                        // Field text is built as "@@Tag op value" with single spaces; the string
                        // helpers split on " op ", so this spacing must match theirs exactly.
                        string criteria = " " + field.Operator + " " + field.Criteria;
                        if (string.IsNullOrEmpty(field.Criteria))
                        {
                            // Only reached when Criteria is empty, so the text ends in " == " or "
                            // != "; the first Replace then turns it into " == string.empty", and
                            // the "||" and "&&" variants have nothing left to match.
                            criteria = criteria.Replace(" == ", " == string.empty").Replace(" ==  ||", " == string.empty ||").Replace(" ==  &&", " == string.empty &&");
                            criteria = criteria.Replace(" != ", " != string.empty").Replace(" !=  ||", " != string.empty ||").Replace(" !=  &&", " != string.empty &&");
                        }

                        expressions.Add("@@" + field.ExpressionTag + criteria);
                    }
                }

                foreach (var row in expressions)
                {
                    string partToEvaluate = row;
                    // Row operators compare a table column, not a populated tag, so the "@@"
                    // prefix is stripped in both the field text and the full expression; without
                    // this the loop below would look the column up as a tag and throw.
                    if (row.Contains(" =R ")
                        || row.Contains(" !R "))
                    {
                        // row based expressions refer to a column name, so only the tag marker is removed
                        partToEvaluate = partToEvaluate.Remove(0, 2);
                        expressionString = expressionString.Replace(row, partToEvaluate);
                    }

                    // Each pass replaces one "@@" name with its value, so the loop ends once no
                    // marker is left. A field whose value itself holds "@@" would not end it.
                    while (partToEvaluate.IndexOf("@@") > -1)
                    {
                        // need to split the expression to only get the part in the row parameter
                        // e.g. @@OppOptySmallBusAppProdSrvcCd @@ 'Account Opening'
                        // This code also handles the scenario where there are mutliple enrollment fields in an 'or' collectio
                        // e.g. @@OppOptySmallBusAppProdSrvcCd = 'Account Opening' || @@OppOptySmallBusAppProdSrvcCd = 'Point of Sale'
                        int indexOfTags = partToEvaluate.IndexOf("@@");
                        string remainingString = partToEvaluate.Substring(indexOfTags);
                        // At position 0 the tag name stops at the first space, e.g. "@@Region ==
                        // 'North'" gives "@@Region". At any other position the marker came from
                        // CriteriaTag, which was added last, so the rest of the text is the name.
                        if (indexOfTags == 0)
                        {
                            int indexOfSpace = remainingString.IndexOf(" ");
                            tagName = remainingString.Substring(0, indexOfSpace);
                        }
                        else
                        {
                            tagName = remainingString;
                        }

                        // Matching is exact and case-sensitive on the name with markers removed;
                        // when several tags share a name, the first one wins.
                        IEnumerable<EngineTag> matchingTag = allPopulatedTags.Where(t => t.TagName == tagName.Replace("@@", string.Empty));
                        if (!matchingTag.Any())
                        {
                            // A tag named in the condition but missing from the populated list
                            // stops the whole evaluation; the outer catch wraps this message again
                            // with the condition name.
                            throw new LormevikBusinessException(tagName.Replace("@@", string.Empty) + resourceManager.GetResourceObject("BusinessException_TagNotFoundInTagsList"));
                        }
                        else
                        {
                            tag = matchingTag.First();
                        }

                        string tagValue = string.Empty;
                        // Null and DBNull both become the ConditionNullValue sentinel, which
                        // ValueIsNull and ValueNotNull test for. DateTimeCompare turns it into -1.
                        if (tag.TagValue == null || tag.TagValue == System.DBNull.Value)
                        {
                            tagValue = Condition.ConditionNullValue;
                        }
                        else
                        {
                            tagValue = Tools.DecodeXmlString(tag.TagValue.ToString());
                        }

                        // An empty value becomes "-1" so the text stays splittable and parseable.
                        // The string helpers read "-1" as "empty", which means a real value of -1
                        // is treated the same way.
                        if (tagValue == string.Empty)
                        {
                            tagValue = "-1";
                        }

                        // Only the tag at the found position is replaced, and the full expression
                        // is updated by swapping this field's text for its new form.
                        string previousPart = partToEvaluate;
                        partToEvaluate = partToEvaluate.Remove(indexOfTags, tagName.Length).Insert(indexOfTags, tagValue);
                        expressionString = expressionString.Replace(previousPart, partToEvaluate);
                    }

                    // "tag" holds the last tag resolved for this field. With a CriteriaTag that is
                    // the criteria tag, so its type picks the comparison.
                    if (tag.TagDataType == typeof(string) || tag.TagDataType == typeof(bool))
                    {
                        // Order matters: tests are plain substring checks, so "==" is tried before
                        // "!=" and "=*". An operator that also shows up inside a value can choose
                        // the wrong branch.
                        if (partToEvaluate.IndexOf("==") > -1)
                        {
                            expressionString = Condition.StringEqualTo(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("--") > -1)
                        {
                            expressionString = Condition.StringContains(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("!-") > -1)
                        {
                            expressionString = Condition.StringDoesNotContain(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("!=") > -1)
                        {
                            expressionString = Condition.StringNotEqualTo(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("!*") > -1)
                        {
                            expressionString = Condition.ValueNotNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=*") > -1)
                        {
                            expressionString = Condition.ValueIsNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=R") > -1)
                        {
                            expressionString = Condition.ContainsRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("!R") > -1)
                        {
                            expressionString = Condition.DoesNotContainRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }
                    }
                    else if (tag.TagDataType == typeof(System.DateTime))
                    {
                        // Can only perform equals/greaterThan/lessthan on a datetime
                        if (partToEvaluate.IndexOf("==") > -1)
                        {
                            // Date operators are passed on exactly, because DateTimeCompare splits
                            // on " op " and the "-=" and "+=" forms must be tried before plain "-"
                            // and "+".
                            expressionString = Condition.DateTimeCompare("==", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("-=") > -1)
                        {
                            expressionString = Condition.DateTimeCompare("-=", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("+=") > -1)
                        {
                            expressionString = Condition.DateTimeCompare("+=", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("!=") > -1)
                        {
                            expressionString = Condition.DateTimeCompare("!=", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf(" - ") > -1)
                        {
                            // Plain "-" and "+" later become "<" and ">"; only a spaced " - "
                            // operator reaches this branch if no earlier operator matched.
                            expressionString = Condition.DateTimeCompare("-", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf(" + ") > -1)
                        {
                            expressionString = Condition.DateTimeCompare("+", partToEvaluate, expressionString, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("!*") > -1)
                        {
                            expressionString = Condition.ValueNotNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=*") > -1)
                        {
                            expressionString = Condition.ValueIsNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=R") > -1)
                        {
                            expressionString = Condition.ContainsRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("!R") > -1)
                        {
                            expressionString = Condition.DoesNotContainRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }
                    }
                    else
                    {
                        if (partToEvaluate.IndexOf("!*") > -1)
                        {
                            expressionString = Condition.ValueNotNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=*") > -1)
                        {
                            expressionString = Condition.ValueIsNull(partToEvaluate, expressionString);
                        }
                        else if (partToEvaluate.IndexOf("=R") > -1)
                        {
                            expressionString = Condition.ContainsRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }
                        else if (partToEvaluate.IndexOf("!R") > -1)
                        {
                            expressionString = Condition.DoesNotContainRowWithValue(partToEvaluate, expressionString, tableTags, resourceManager);
                        }

                        // if we dont have a custom parsing option, then we are likely to have a numeric tag so parse the locale
                        if (resourceManager.CultureInfo.LCID == 1036 && System.Globalization.CultureInfo.CurrentCulture.LCID != 1036)
                        {
                            expressionString = expressionString.Replace(",", ".");
                        }
                    }
                }

                // get our true/false result
                expressionString = expressionString.Replace(" -= ", " <= ").Replace(" += ", " >= ").Replace(" - ", " < ").Replace(" + ", " > ");
                RPNParser parser = new RPNParser();
                ArrayList expression = parser.GetPostFixNotation(expressionString, typeof(decimal), false, resourceManager);
                // Every comparison has by now become "1==1", "0==1" or plain numbers, so the
                // parser works in decimal and yields the boolean joined through && and ||.
                return Convert.ToBoolean(parser.EvaluateRPN(expression, typeof(decimal), null, resourceManager.CultureInfo));
            }
            catch (Exception e)
            {
                // Any failure, including a missing tag or a bad date, comes out as one business
                // exception naming the condition, with the inner message appended.
                throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("ExceptionMessage_BusinessRuleEvaluate"), condition.Name) + e.Message);
            }
        }

        /// <summary>
        /// overridden method to convert object to a string
        /// </summary>
        /// <returns>
        /// string representation of the object
        /// </returns>
        public override string ToString()
        {
            string conditionName = Name;
            // The text up to and including the first underscore is dropped, so "Sales_HighValue"
            // shows as "HighValue"; a name with no underscore is returned unchanged. A null Name
            // throws here.
            if (Name.Contains("_"))
            {
                conditionName = Name.Remove(0, conditionName.IndexOf('_') + 1);
            }

            return conditionName;
        }

        /// <summary>
        /// The string equal to.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The string equal to.
        /// </returns>
        private static string StringEqualTo(string partToEvaluate, string expressionString)
        {
            // Side 0 is the tag value and side 1 the criteria. Comparison ignores case through
            // ToLower under the current culture.
            string[] expressionArray = partToEvaluate.Split(new[] { " == " }, StringSplitOptions.None);
            if (expressionArray[0].ToLower() == expressionArray[1].ToLower())
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else if (expressionArray[0].ToLower() == "-1" && expressionArray[1].ToLower() == Condition.ConditionEmptyValue)
            {
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The string contains.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The string contains.
        /// </returns>
        private static string StringContains(string partToEvaluate, string expressionString)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " -- " }, StringSplitOptions.None);
            // An empty tag value contains only an empty criteria, and an empty criteria is then
            // the only match; any other text gives false.
            if (expressionArray[0].ToLower() == "-1")
            {
                if (expressionArray[1].ToLower() == string.Empty)
                {
                    // return a true string as we are checking for an empty string
                    return expressionString.ReplaceFirst(partToEvaluate, "1==1");
                }
                else
                {
                    return expressionString.ReplaceFirst(partToEvaluate, "0==1");
                }
            }
            else if (expressionArray[0].ToLower().IndexOf(expressionArray[1].ToLower()) > -1)
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The string does not contain.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The string does not contain.
        /// </returns>
        private static string StringDoesNotContain(string partToEvaluate, string expressionString)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " !- " }, StringSplitOptions.None);
            // This mirrors StringContains: an empty tag "does not contain" any non-empty criteria
            // and fails only for an empty one.
            if (expressionArray[0].ToLower() == "-1")
            {
                if (expressionArray[1].ToLower() == string.Empty)
                {
                    // return a false string as we are checking for a non-empty value
                    return expressionString.ReplaceFirst(partToEvaluate, "0==1");
                }
                else
                {
                    return expressionString.ReplaceFirst(partToEvaluate, "1==1");
                }
            }
            else if (expressionArray[0].ToLower().IndexOf(expressionArray[1].ToLower()) == -1)
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The string not equal to.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The string not equal to.
        /// </returns>
        private static string StringNotEqualTo(string partToEvaluate, string expressionString)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " != " }, StringSplitOptions.None);
            // Checked before the general inequality, because "-1" and "string.empty" differ as
            // text but both stand for empty.
            if (expressionArray[0].ToLower() == "-1" && expressionArray[1].ToLower() == Condition.ConditionEmptyValue)
            {
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
            else if (expressionArray[0].ToLower() != expressionArray[1].ToLower())
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The value not null.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The value not null.
        /// </returns>
        private static string ValueNotNull(string partToEvaluate, string expressionString)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " !* " }, StringSplitOptions.None);
            // A "-1" value with nothing after the operator is treated as null, so a false or empty
            // value fails the not-null test.
            if (expressionArray[0].ToLower() == "-1" && string.IsNullOrEmpty(expressionArray[1]))
            {
                // custom checking added for boolean checking of tags i.e. manual entry = false is same as manual entry =* 
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
            else if (expressionArray[0].ToLower() != Condition.ConditionNullValue)
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The value is null.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <returns>
        /// The value is null.
        /// </returns>
        private static string ValueIsNull(string partToEvaluate, string expressionString)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " =* " }, StringSplitOptions.None);
            if (expressionArray[0].ToLower() == Condition.ConditionNullValue)
            {
                // return a true string
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else if (expressionArray[0].ToLower() == "-1" && string.IsNullOrEmpty(expressionArray[1]))
            {
                // custom checking added for boolean checking of tags i.e. manual entry = false is same as manual entry =*                 
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
            }
            else
            {
                // return a false string
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
            }
        }

        /// <summary>
        /// The contains row with value.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <param name="tableTags">
        /// The table tags.
        /// </param>
        /// <param name="resourceManager">
        /// The resource manager.
        /// </param>
        /// <returns>
        /// The contains row with value.
        /// </returns>
        /// <exception cref="LormevikBusinessException">
        /// Thrown when no table tag holds the column.
        /// </exception>
        private static string ContainsRowWithValue(string partToEvaluate, string expressionString, List<EngineTag> tableTags, ResourceManager resourceManager)
        {
            // Side 0 is a column name, because the "@@" was stripped, and side 1 is the value to
            // look for.
            string[] expressionArray = partToEvaluate.Split(new[] { " =R " }, StringSplitOptions.None);
            foreach (var table in tableTags)
            {
                DataTable dataSourceDataTable = null;
                // Table tag values arrive either as serialized text or as a live DataTable; any
                // other type makes the cast throw.
                if (table.TagValue is string)
                {
                    dataSourceDataTable = Serialiser.DeserializeDataTable(table.TagValue.ToString());
                }
                else
                {
                    dataSourceDataTable = (DataTable)table.TagValue;
                }

                // The first table that has the column decides the result, and later tables are
                // never checked.
                if (dataSourceDataTable != null && dataSourceDataTable.Columns[expressionArray[0]] != null)
                {
                    // Populated Row from Tag
                    DataRow[] selectedColumn = dataSourceDataTable.InvariantSelect(string.Format("{0} = '{1}'", expressionArray[0], Tools.EncodeXmlString(expressionArray[1])), null);
                    if (selectedColumn.Length > 0)
                    {
                        // return a true string
                        return expressionString.ReplaceFirst(partToEvaluate, "1==1");
                    }
                    else
                    {
                        // return a false string
                        return expressionString.ReplaceFirst(partToEvaluate, "0==1");
                    }
                }
            }

            // Reached when there are no table tags, or none holds the column; a missing column is
            // an error, not a false result.
            throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("BusinessException_BusinessRuleTableColumnNotFound"), expressionArray[0]));
        }

        /// <summary>
        /// The does not contain row with value.
        /// </summary>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <param name="tableTags">
        /// The table tags.
        /// </param>
        /// <param name="resourceManager">
        /// The resource manager.
        /// </param>
        /// <returns>
        /// The does not contain row with value.
        /// </returns>
        /// <exception cref="LormevikBusinessException">
        /// Thrown when no table tag holds the column.
        /// </exception>
        private static string DoesNotContainRowWithValue(string partToEvaluate, string expressionString, List<EngineTag> tableTags, ResourceManager resourceManager)
        {
            string[] expressionArray = partToEvaluate.Split(new[] { " !R " }, StringSplitOptions.None);
            foreach (var table in tableTags)
            {
                DataTable dataSourceDataTable = null;
                if (table.TagValue is string)
                {
                    dataSourceDataTable = Serialiser.DeserializeDataTable(table.TagValue.ToString());
                }
                else
                {
                    dataSourceDataTable = (DataTable)table.TagValue;
                }

                if (dataSourceDataTable != null && dataSourceDataTable.Columns[expressionArray[0]] != null)
                {
                    // Populated Row from Tag
                    DataRow[] selectedColumn = dataSourceDataTable.InvariantSelect(string.Format("{0} = '{1}'", expressionArray[0], Tools.EncodeXmlString(expressionArray[1])), null);
                    if (selectedColumn.Length == 0)
                    {
                        // return a true string
                        return expressionString.ReplaceFirst(partToEvaluate, "1==1");
                    }
                    else
                    {
                        // return a false string
                        return expressionString.ReplaceFirst(partToEvaluate, "0==1");
                    }
                }
            }

            throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("BusinessException_BusinessRuleTableColumnNotFound"), expressionArray[0]));
        }

        /// <summary>
        /// The date time compare.
        /// </summary>
        /// <param name="dateOperator">
        /// The date operator.
        /// </param>
        /// <param name="partToEvaluate">
        /// The part to evaluate.
        /// </param>
        /// <param name="expressionString">
        /// The expression string.
        /// </param>
        /// <param name="resourceManager">
        /// The resource manager.
        /// </param>
        /// <returns>
        /// The date time compare.
        /// </returns>
        /// <exception cref="LormevikBusinessException">
        /// Thrown when the compared value is not a date.
        /// </exception>
        private static string DateTimeCompare(string dateOperator, string partToEvaluate, string expressionString, ResourceManager resourceManager)
        {
            DateTime dateTimeCompare;
            // RemoveEmptyEntries drops empty sides, so a field with no criteria gives a single
            // element and reading index 1 throws.
            string[] expressionArray = partToEvaluate.Split(new[] { " " + dateOperator + " " }, StringSplitOptions.RemoveEmptyEntries);

            // The criteria must parse under the current culture, or the condition fails with the
            // offending text in the message.
            if (!DateTime.TryParse(expressionArray[1], out dateTimeCompare))
            {
                throw new LormevikBusinessException(resourceManager.GetResourceObject("BusinessException_TagValueIncorrectForCondition") + ": " + expressionArray[1]);
            }

            if (expressionArray[0] == Condition.ConditionNullValue)
            {
                // The null sentinel becomes -1, which is less than any tick count, so "null <
                // date" is always true.
                expressionString = expressionString.Replace(expressionArray[0].Trim(), "-1");
            }
            else
            {
                // Dates are replaced by their tick counts so the decimal parser can order them.
                // Every occurrence of the same text across the whole expression is changed, not
                // just this field.
                expressionString = expressionString.Replace(expressionArray[0].Trim(), Convert.ToDateTime(expressionArray[0]).Ticks.ToString());
            }

            expressionString = expressionString.Replace(expressionArray[1].Trim(), Convert.ToDateTime(expressionArray[1]).Ticks.ToString());

            return expressionString;
        }
    }
}
