/*
 * Decides whether a named rule holds for a set of populated tag values by rewriting its text
 * expression into something a reverse-Polish evaluator can compute. Evaluate first decodes and
 * normalises the expression and builds one clause string per display field. It then resolves each
 * @@ reference in the clause and in the expression to the tag's value. A helper, chosen by the
 * last resolved tag's data type and the clause's operator, settles the clause: string, null and
 * table-row helpers swap the clause text for 1==1 or 0==1, and the date helper swaps dates for
 * tick counts. RPNParser then computes the rest as decimals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Lormevik.Generation.Common;
using Lormevik.SystemFramework.Exceptions;

namespace Lormevik.DocGen.Contracts
{
	[Serializable]
	public class Condition
	{
		/// <summary>
		/// Written in place of a tag whose value is null or DBNull; ValueIsNull, ValueNotNull and
		/// DateTimeCompare test for it, and ToLower leaves it unchanged, so the lower-cased
		/// comparisons still match it.
		/// </summary>
		public const string ConditionNullValue = "!~null~!";
		/// <summary>
		/// Appended as the right side of an == or != comparison that was left empty, so the clause
		/// still has two sides; StringEqualTo and StringNotEqualTo pair it with -1, which is what
		/// an empty tag value becomes.
		/// </summary>
		public const string ConditionEmptyValue = "string.empty";
		
		/// <summary>
		/// Appears in the evaluation error message, and ToString shows it with everything up to the
		/// first underscore removed.
		/// </summary>
		[System.Xml.Serialization.XmlAttribute]
		public string Name;
		/// <summary>
		/// Each field yields one clause, and that clause's text, once its tags are replaced, must
		/// also appear in Expression for a helper to swap it for a result.
		/// </summary>
		[System.Xml.Serialization.XmlElement]
		public DisplayField DisplayFields;
		/// <summary>
		/// Boolean text of clauses joined by &amp;&amp; or || with parentheses and @@ tag
		/// references; it may be XML-encoded, since Evaluate decodes it first.
		/// </summary>
		public string Expression;
		
		/// <summary>
		/// Creates the display field container so that a new condition can be handed straight to
		/// Evaluate.
		/// </summary>
		public Condition()
		{
			DisplayFields = new DisplayField();
		}

        /// <summary>
        /// Returns the truth of the condition for the given values: allPopulatedTags resolves @@
        /// references, tableTags supplies the tables for =R and !R, and resourceManager supplies
        /// messages and the culture. Any failure, a missing tag included, surfaces as a
        /// LormevikBusinessException naming the condition.
        /// </summary>
        public static bool Evaluate(Condition condition, List<EngineTag> allPopulatedTags, List<EngineTag> tableTags, ResourceManager resourceManager)
		{
			// t keeps the last tag resolved, across fields too; for a row clause with a literal
			// criterion no tag is resolved, so the type branch below is chosen by the previous
			// field's tag or by this empty instance.
			EngineTag t = new EngineTag();
			string expressionString = string.Empty;
			string tagName = string.Empty;
			string rawTagValue = string.Empty;
			try
			{
				// Ensure XML has been decoded
                expressionString = Tools.DecodeXmlString(condition.Expression);
				
				// Ensure null or empty comparison is preserved along with || and && operators
				expressionString = expressionString.Replace(" == )", " == " + ConditionEmptyValue + ")").Replace(" ==  ||", " == " + ConditionEmptyValue + " ||").Replace(" ==  &&", " == " + ConditionEmptyValue + " &&");
				// Same for !=; for example "(@@Status != )" becomes "(@@Status != string.empty)".
				expressionString = expressionString.Replace(" != )", " != " + ConditionEmptyValue + ")").Replace(" !=  ||", " != " + ConditionEmptyValue + " ||").Replace(" !=  &&", " != " + ConditionEmptyValue + " &&");

                List<string> displayFieldStrings = new List<string>();
				// Each clause is built as @@tag, operator, then criterion, separated by single
				// spaces; this text is later looked for inside the expression, so both must be
				// written the same way.
				foreach (Field f in condition.DisplayFields.Field)
				{
					// Set the expression for this field
					if (!string.IsNullOrEmpty(f.CriteriaTag))
					{
						// Use a tag value as the criteria
						displayFieldStrings.Add("@@" + f.ExpressionTag + " " + f.Operator + " @@" + f.CriteriaTag);
					}
					else
					{
						// Allow for empty string searches on the front end
						string comparison = " " + f.Operator + " " + f.Criteria;
						// An empty criterion leaves a trailing " == " or " != ", which gets
						// string.empty appended; other operators keep only the trailing space, so
						// "@@X !* " later splits into the value and an empty right side.
						if (string.IsNullOrEmpty(f.Criteria))
						{
							comparison = comparison.Replace(" == ", " == " + ConditionEmptyValue).Replace(" ==  ||", " == " + ConditionEmptyValue + " ||").Replace(" ==  &&", " == " + ConditionEmptyValue + " &&");
							comparison = comparison.Replace(" != ", " != " + ConditionEmptyValue).Replace(" !=  ||", " != " + ConditionEmptyValue + " ||").Replace(" !=  &&", " != " + ConditionEmptyValue + " &&");
						}
						
						displayFieldStrings.Add("@@" + f.ExpressionTag + comparison);
					}
				}

                // Clauses are settled one after another, and expressionString is rewritten in
                // place, so each clause sees the results of the earlier ones.
                foreach (string fieldExpression in displayFieldStrings)
				{
                    string displayFieldString = fieldExpression;
					// Special case - only execute this table tag once as the entire table will be scanned
                    if (fieldExpression.Contains(" =R ") || fieldExpression.Contains(" !R "))
					{
						// Remove indicator
                        displayFieldString = displayFieldString.Remove(0, 2);
                        // Replace original string with the one without the indicator
						expressionString = expressionString.Replace(fieldExpression, displayFieldString);
					}

					// Each pass resolves the first remaining @@ reference, so a clause with a
					// criteria tag takes two passes.
					while (displayFieldString.IndexOf("@@") > -1)
					{
						int tagStartOffset = displayFieldString.IndexOf("@@");
						string tempDataString = displayFieldString.Substring(tagStartOffset);
						// A tag at the start of the clause ends at the first space; a later one
						// runs to the end of the clause, which holds because a criteria tag is
						// always appended last.
						if (tagStartOffset == 0)
						{
							int tagEndOffset = tempDataString.IndexOf(" ");
							tagName = tempDataString.Substring(0, tagEndOffset);
						}
						else
						{
							tagName = tempDataString;
						}

						// Names match exactly and case-sensitively; when names repeat, the first
						// tag in list order wins.
						IEnumerable<EngineTag> tags = allPopulatedTags.Where(tag => tag.TagName == tagName.Replace("@@", ""));
						if (!tags.Any())
						{
							throw new LormevikBusinessException(tagName.Replace("@@", "") + resourceManager.GetResourceObject("BusinessException_TagNotFoundInTagsList"));
						}
						t = tags.First();
						
						rawTagValue = string.Empty;
						if (t.TagValue == null || t.TagValue == DBNull.Value)
						{
							rawTagValue = ConditionNullValue;
						}
						else
						{
							rawTagValue = Tools.DecodeXmlString(t.TagValue.ToString());
						}
							
						// An empty value becomes -1 so the clause keeps a token; the string
						// helpers read -1 as empty, so a tag whose real value is -1 is treated the
						// same way.
						if (rawTagValue == string.Empty)
						{
							rawTagValue = "-1";
						}
						
						displayFieldString = displayFieldString.Remove(tagStartOffset, tagName.Length).Insert(tagStartOffset, rawTagValue);
						// The lookahead only accepts a match followed by whitespace, ) or the end,
						// so @@Total is not replaced inside @@TotalTax. The MatchEvaluator inserts
						// the value literally, so a $ in it is not read as a substitution, and
						// every such reference in the expression is replaced.
						expressionString = Regex.Replace(expressionString, Regex.Escape(tagName) + @"(?![^\s)])", m => rawTagValue);
					}
					
					// The operator is found by substring tests in the order written, and the first
					// hit wins; the tag checked is the criteria tag when one was given, otherwise
					// the expression tag.
					if (t.TagDataType == typeof(string) || t.TagDataType == typeof(bool))
					{
						if (displayFieldString.IndexOf("==") > -1)
						{
							expressionString = StringEqualTo(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("--") > -1)
						{
							expressionString = StringContains(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("!-") > -1)
						{
							expressionString = StringDoesNotContain(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("!=") > -1)
						{
							expressionString = StringNotEqualTo(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("!*") > -1)
						{
							expressionString = ValueNotNull(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("=*") > -1)
						{
							expressionString = ValueIsNull(displayFieldString, expressionString);
						}
                        else if (displayFieldString.IndexOf("=R") > -1)
						{
							expressionString = ContainsRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
                        else if (displayFieldString.IndexOf("!R") > -1)
						{
                            expressionString = DoesNotContainRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
					}
					else if (t.TagDataType == typeof(DateTime))
					{
						// Date clauses are not settled here: DateTimeCompare turns both sides into
						// ticks and leaves the operator in place for the parser.
						if (displayFieldString.IndexOf("==") > -1)
						{
							expressionString = DateTimeCompare("==", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf("-=") > -1)
						{
							expressionString = DateTimeCompare("-=", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf("+=") > -1)
						{
							expressionString = DateTimeCompare("+=", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf("!=") > -1)
						{
							expressionString = DateTimeCompare("!=", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf(" - ") > -1)
						{
							expressionString = DateTimeCompare("-", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf(" + ") > -1)
						{
							expressionString = DateTimeCompare("+", displayFieldString, expressionString, resourceManager);
						}
						else if (displayFieldString.IndexOf("!*") > -1)
						{
							expressionString = ValueNotNull(displayFieldString, expressionString);
						}
						else if (displayFieldString.IndexOf("=*") > -1)
						{
							expressionString = ValueIsNull(displayFieldString, expressionString);
						}
                        else if (displayFieldString.IndexOf("=R") > -1)
						{
                            expressionString = ContainsRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
                        else if (displayFieldString.IndexOf("!R") > -1)
						{
                            expressionString = DoesNotContainRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
					}
					else
					{
                        // Numbers need no helper for plain comparisons, because the resolved
                        // values stay in the expression and the parser compares them as decimals;
                        // only null and row tests are settled here.
                        if (displayFieldString.IndexOf("!*") > -1)
						{
							expressionString = ValueNotNull(displayFieldString, expressionString);
						}
                        else if (displayFieldString.IndexOf("=*") > -1)
						{
							expressionString = ValueIsNull(displayFieldString, expressionString);
						}
                        else if (displayFieldString.IndexOf("=R") > -1)
						{
                            expressionString = ContainsRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
                        else if (displayFieldString.IndexOf("!R") > -1)
						{
                            expressionString = DoesNotContainRowWithValue(displayFieldString, expressionString, tableTags, resourceManager);
						}
						
						// Deal with decimal separator
						if (resourceManager.CultureInfo.LCID == 1036 && CultureInfo.CurrentCulture.LCID != 1036)
						{
							// Changes every comma in the whole expression into a dot, not only
							// those in this clause, and runs once for each numeric clause.
							expressionString = expressionString.Replace(",", ".");
						}
					}
				}
				
				// Handle date operators
				expressionString = expressionString
                    .Replace(" -= ", " <= ")
                    .Replace(" += ", " >= ")
                    .Replace(" - ", " < ")
                    .Replace(" + ", " > ");
			
				// The expression now holds numbers, ticks, 1==1 or 0==1 and operators, with the
				// date operators mapped just above: -= to <=, += to >=, spaced - to < and spaced +
				// to >. That mapping covers the whole expression, so a spaced + or - anywhere acts
				// as a comparison.
				RPNParser parser = new RPNParser();

                ArrayList postfix = parser.GetPostFixNotation(expressionString, typeof(decimal), false, resourceManager);
                // Parsed with decimal as the value type and evaluated under the resource culture;
                // Convert.ToBoolean turns the result into the return value.
                return Convert.ToBoolean(parser.EvaluateRPN(postfix, typeof(decimal), null, resourceManager.CultureInfo));
                
            }
			catch (Exception ex)
			{
				// Every failure, the business exceptions thrown above included, is rethrown as a
				// new exception whose message starts with the condition's name; only the original
				// message text is carried over.
				throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("ExceptionMessage_BusinessRuleEvaluate"), condition.Name) + ex.Message);
			}
		}

		/// <summary>
		/// Strips everything up to and including the first underscore: "12_Approved" gives
		/// "Approved" and "a_b_c" gives "b_c". Name must not be null, because Contains is called on
		/// it directly.
		/// </summary>
		public override string ToString()
		{
			string name = Name;
			if (Name.Contains("_"))
			{
				name = Name.Remove(0, name.IndexOf('_') + 1);
			}

			return name;
		}
		
		/// <summary>
		/// Case-insensitive through ToLower on both sides, and text after a second " == " is
		/// ignored. Example: an empty tag value gives -1 and an empty criterion gives string.empty,
		/// and that pair counts as equal.
		/// </summary>
		private static string StringEqualTo(string partToEvaluate, string expressionString)
		{
			string[] resolvedString = partToEvaluate.Split(new string[] { " == " }, StringSplitOptions.None);

			if (resolvedString[0].ToLower() == resolvedString[1].ToLower())
			{
				return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            if (resolvedString[0].ToLower() == "-1" && resolvedString[1].ToLower() == ConditionEmptyValue)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}
			
            return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}
		
		/// <summary>
		/// A -1 value contains only an empty criterion. Otherwise this is a lower-cased substring
		/// search: "North Region" -- "region" is true. A non-empty value with an empty criterion is
		/// also true, because IndexOf of an empty string returns 0.
		/// </summary>
		private static string StringContains(string partToEvaluate, string expressionString)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " -- " }, StringSplitOptions.None);

            if (resolvedString[0].ToLower() == "-1")
			{
				if (resolvedString[1].ToLower() == string.Empty)
				{
                    return expressionString.ReplaceFirst(partToEvaluate, "1==1");
				}
				else
				{
                    return expressionString.ReplaceFirst(partToEvaluate, "0==1");
				}
			}

            if (resolvedString[0].ToLower().IndexOf(resolvedString[1].ToLower()) > -1)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}
		
		/// <summary>
		/// Mirror of StringContains: a -1 value fails only against an empty criterion, and
		/// otherwise the result is true when the lower-cased criterion is absent.
		/// </summary>
		private static string StringDoesNotContain(string partToEvaluate, string expressionString)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " !- " }, StringSplitOptions.None);

            if (resolvedString[0].ToLower() == "-1")
			{
				if (resolvedString[1].ToLower() == string.Empty)
				{
                    return expressionString.ReplaceFirst(partToEvaluate, "0==1");
				}
				else
				{
                    return expressionString.ReplaceFirst(partToEvaluate, "1==1");
				}
			}

            if (resolvedString[0].ToLower().IndexOf(resolvedString[1].ToLower()) == -1)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}
		
		/// <summary>
		/// -1 against string.empty is false because both sides mean empty; otherwise this is
		/// case-insensitive inequality.
		/// </summary>
		private static string StringNotEqualTo(string partToEvaluate, string expressionString)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " != " }, StringSplitOptions.None);

            if (resolvedString[0].ToLower() == "-1" && resolvedString[1].ToLower() == ConditionEmptyValue)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
			}

            if (resolvedString[0].ToLower() != resolvedString[1].ToLower())
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

			return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}
		
		/// <summary>
		/// False for the null marker and for an empty value with no criterion (-1 with an empty
		/// right side); any other value counts as present.
		/// </summary>
		private static string ValueNotNull(string partToEvaluate, string expressionString)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " !* " }, StringSplitOptions.None);

            if (resolvedString[0].ToLower() == "-1" && string.IsNullOrEmpty(resolvedString[1]))
			{
                return expressionString.ReplaceFirst(partToEvaluate, "0==1");
			}

            if (resolvedString[0].ToLower() != ConditionNullValue)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}
		
		/// <summary>
		/// True for the null marker and for an empty value with no criterion, which makes it the
		/// exact inverse of ValueNotNull.
		/// </summary>
		private static string ValueIsNull(string partToEvaluate, string expressionString)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " =* " }, StringSplitOptions.None);

            if (resolvedString[0].ToLower() == ConditionNullValue)
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            if (resolvedString[0].ToLower() == "-1" && string.IsNullOrEmpty(resolvedString[1]))
			{
                return expressionString.ReplaceFirst(partToEvaluate, "1==1");
			}

            return expressionString.ReplaceFirst(partToEvaluate, "0==1");
		}

        /// <summary>
        /// The left side is a column name and the right side a value. Tables are tried in tableTags
        /// order, and the first one that has the column decides alone. A string TagValue is read as
        /// serialised DataTable XML, and anything else is cast. If no table has the column, the
        /// method throws.
        /// </summary>
        private static string ContainsRowWithValue(string partToEvaluate, string expressionString, List<EngineTag> tableTags, ResourceManager resourceManager)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " =R " }, StringSplitOptions.None);

            foreach (EngineTag t in tableTags)
			{
				DataTable dt = null;
				// Check for embedded XML DataTable serialisation - do this until newer templates are used everywhere
				if (t.TagValue is string)
				{
					dt = Serialiser.DeserializeDataTable(t.TagValue.ToString());
				}
				else
				{
					dt = (DataTable)t.TagValue;
				}
				
                // The Columns indexer returns null for an unknown name, so tables without the
                // column are skipped.
                if (dt != null && dt.Columns[resolvedString[0]] != null)
				{
                    // Builds a filter such as Region = 'North', with the value XML-encoded inside
                    // the quotes, and the result is true when any row matches.
                    DataRow[] foundRows = dt.InvariantSelect(string.Format("{0} = '{1}'", resolvedString[0], Tools.EncodeXmlString(resolvedString[1])), null);
					if (foundRows.Length > 0)
					{
                        return expressionString.ReplaceFirst(partToEvaluate, "1==1");
					}
					else
					{
                        return expressionString.ReplaceFirst(partToEvaluate, "0==1");
					}
				}
			}
			
            throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("BusinessException_BusinessRuleTableColumnNotFound"), resolvedString[0]));
		}

        /// <summary>
        /// Inverse of ContainsRowWithValue, using the same rule for choosing the table: true when
        /// the first table with the column has no matching row.
        /// </summary>
        private static string DoesNotContainRowWithValue(string partToEvaluate, string expressionString, List<EngineTag> tableTags, ResourceManager resourceManager)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " !R " }, StringSplitOptions.None);

            foreach (EngineTag t in tableTags)
			{
				DataTable dt = null;
				// Check for embedded XML DataTable serialisation - do this until newer templates are used everywhere
				if (t.TagValue is string)
				{
					dt = Serialiser.DeserializeDataTable(t.TagValue.ToString());
				}
				else
				{
					dt = (DataTable)t.TagValue;
				}
				
				if (dt != null && dt.Columns[resolvedString[0]] != null)
				{
					DataRow[] foundRows = dt.InvariantSelect(string.Format("{0} = '{1}'", resolvedString[0], Tools.EncodeXmlString(resolvedString[1])), null);
					if (foundRows.Length == 0)
					{
                        return expressionString.ReplaceFirst(partToEvaluate, "1==1");
					}
					else
					{
                        return expressionString.ReplaceFirst(partToEvaluate, "0==1");
					}
				}
			}
			
            throw new LormevikBusinessException(string.Format(resourceManager.GetResourceObject("BusinessException_BusinessRuleTableColumnNotFound"), resolvedString[0]));
		}

        /// <summary>
        /// The right side must parse as a date, or a business exception names it. The left side
        /// becomes its ticks, or -1 for the null marker, so a null date is less than any real date.
        /// Replace changes every occurrence of each date text in the expression. Example: "A - B"
        /// becomes "ticksA - ticksB" and later "ticksA &lt; ticksB".
        /// </summary>
        private static string DateTimeCompare(string dateOperator, string partToEvaluate, string expressionString, ResourceManager resourceManager)
		{
            string[] resolvedString = partToEvaluate.Split(new string[] { " " + dateOperator + " " }, StringSplitOptions.RemoveEmptyEntries);
			DateTime testDate;
			if (!DateTime.TryParse(resolvedString[1], out testDate))
			{
				throw new LormevikBusinessException(resourceManager.GetResourceObject("BusinessException_TagValueIncorrectForCondition") + ": " + resolvedString[1]);
			}

            if (resolvedString[0] == ConditionNullValue)
            {
                expressionString = expressionString.Replace(resolvedString[0].Trim(), "-1");
            }
            else
            {
                expressionString = expressionString.Replace(resolvedString[0].Trim(), Convert.ToDateTime(resolvedString[0]).Ticks.ToString());
            }
            expressionString = expressionString.Replace(resolvedString[1].Trim(), Convert.ToDateTime(resolvedString[1]).Ticks.ToString());
			return expressionString;
		}
	}
}
