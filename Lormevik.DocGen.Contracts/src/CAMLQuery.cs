using System;
using System.Globalization;
using System.Xml;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Represents a Collaborative Application Markup Language (CAML) query structure document.
    /// </summary>
    public class CAMLQuery
    {
        /// <summary>
        /// Root of the filter tree; every clause and the final structure are built under this
        /// element, so Initialize must be called before any other member.
        /// </summary>
        private XmlElement _whereElement;

        /// <summary>
        /// Initializes an new instance of the <see cref="CAMLQuery"/> class.
        /// </summary>
        public CAMLQuery()
        {
        }

        /// <summary>
        /// Initializes the properties of the CAML query structure
        /// </summary>
        public void Initialize()
        {
            XmlDocument document = new XmlDocument();
            this.Initialize(document);
        }

        /// <summary>
        /// Initializes the  properties of the CAML query structure
        /// </summary>
        /// <param name="queryDocument"></param>
        public void Initialize(XmlDocument queryDocument)
        {
            // The Where element is created but not appended to the document; it stays detached
            // unless the caller attaches it.
            this._whereElement = queryDocument.CreateElement("Where");
        }

        /// <summary>
        /// Adds a criteria to the CAML query structure.
        /// </summary>
        /// <param name="expression">The field schema</param>
        /// <param name="expressionFieldType">The type of field schema can be passed as text,number, ...etc </param>
        /// <param name="operatorType">The type of operator </param>
        /// <param name="criteria">The criteria value which is formed as text value with @prefix.</param>        
        /// <param name="criteriaDisplayValue">The criteria display value which is the actual formed text</param>
        /// <param name="orValue1">Optional multiple criteria can be passed on</param>
        /// <param name="orValue1DisplayValue">Optional multiple criteria display value which will hold actual display value of text</param>
        /// <param name="orValue2">Optional multiple criteria can be passed on</param>
        /// <param name="orValue2DisplayValue">Optional multiple criteria display value which will hold actual display value of text</param>
        /// <param name="orValue3">Optional multiple criteria can be passed on</param>
        /// <param name="orValue3DisplayValue">Optional multiple criteria display value which will hold actual display value of text</param>
        /// <param name="criteriaOperator">The criteria operator; replaced by the operator derived from operatorType</param>
        public void AddClause(
            object expression, 
            string expressionFieldType, 
            object operatorType, 
            object criteria, 
            object criteriaDisplayValue,
            object orValue1, 
            object orValue1DisplayValue,           
            object orValue2, 
            object orValue2DisplayValue,           
            object orValue3,
            object orValue3DisplayValue,
            string criteriaOperator)
        {
            // New nodes must come from the Where element's own document so they can be appended to
            // it.
            XmlDocument document = this._whereElement.OwnerDocument;

            // For a number type of lookup or presence UI clauses, we may get values with groupseperator.
            // This is causing an issue as we can not formalize the number clause correctly with out having the normalized values with proper seperators.
            if (expressionFieldType.ToLower() == "number")
            {
                // Example: with a current culture of group "," and decimal ".", "1,234.5" becomes
                // "1234.5"; with group "." and decimal ",", "1.234,5" becomes "1234.5".
                if (criteria != null && criteria.ToString() == "~UserValue~")
                {
                    // Remove grouping seperators and use the invariant decimal seperator for the query to SharePoint
                    criteriaDisplayValue = criteriaDisplayValue.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                }

                if (orValue1 != null && orValue1.ToString() == "~UserValue~")
                {
                    // Remove grouping seperators and use the invariant decimal seperator for the query to SharePoint
                    orValue1DisplayValue = orValue1DisplayValue.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                }

                if (orValue2 != null && orValue2.ToString() == "~UserValue~")
                {
                    // Remove grouping seperators and use the invariant decimal seperator for the query to SharePoint
                    orValue2DisplayValue = orValue2DisplayValue.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                }

                if (orValue3 != null && orValue3.ToString() == "~UserValue~")
                {
                    // Remove grouping seperators and use the invariant decimal seperator for the query to SharePoint
                    orValue3DisplayValue = orValue3DisplayValue.ToString().Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, string.Empty).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator);
                }
            }

            // The clause is skipped entirely without a field, an operator and a criteria;
            // operatorType must not be null.
            if (expression != null && operatorType.ToString() != string.Empty && criteria != null)
            {
                XmlElement innerExpressionElement = document.CreateElement("Or");
                // With alternatives, the comparisons are grouped under an Or element; otherwise
                // the single comparison goes straight under Where.
                if (orValue1 != null || orValue2 != null || orValue3 != null)
                {
                    this._whereElement.AppendChild(innerExpressionElement);
                }
                else
                {
                    innerExpressionElement = this._whereElement;
                }

                if (criteria != null)
                {
                    // A criteria of "Null" turns "=" into IsNull and "!=" into IsNotNull, which
                    // take no Value element.
                    criteriaOperator = GetOperator(operatorType.ToString(), criteria.ToString() == "Null");
                    XmlElement operatorElement = document.CreateElement(criteriaOperator);
                    innerExpressionElement.AppendChild(operatorElement);
                    XmlElement fieldRefElement = document.CreateElement("FieldRef");
                    operatorElement.AppendChild(fieldRefElement);

                    XmlAttribute fieldRefAttribute = document.CreateAttribute("Name");
                    fieldRefAttribute.Value = expression.ToString();
                    fieldRefElement.Attributes.Append(fieldRefAttribute);
                    if (criteriaOperator != "IsNotNull" && criteriaOperator != "IsNull")
                    {
                        XmlElement columnValueElement = document.CreateElement("Value");
                        // A user-typed value is written XML-encoded; any other criteria is written
                        // as a parameter name prefixed with "@".
                        if (criteria.ToString() == "~UserValue~")
                        {
                            columnValueElement.InnerXml = Tools.EncodeXmlString(criteriaDisplayValue.ToString());
                        }
                        else
                        {
                            columnValueElement.InnerXml = "@" + criteria.ToString();
                        }

                        operatorElement.AppendChild(columnValueElement);
                        XmlAttribute valueAttribute = document.CreateAttribute("Type");
                        valueAttribute.Value = expressionFieldType;
                        columnValueElement.Attributes.Append(valueAttribute);
                    }
                }

                if (orValue1 != null)
                {
                    // Alternative values never use the null comparison, so "=" stays Eq here.
                    criteriaOperator = GetOperator(operatorType.ToString(), false);
                    XmlElement operatorElement = document.CreateElement(criteriaOperator);
                    innerExpressionElement.AppendChild(operatorElement);
                    XmlElement fieldRefElement = document.CreateElement("FieldRef");
                    operatorElement.AppendChild(fieldRefElement);
                    XmlAttribute fieldRefAttribute = document.CreateAttribute("Name");
                    fieldRefAttribute.Value = expression.ToString();
                    fieldRefElement.Attributes.Append(fieldRefAttribute);
                    if (criteriaOperator != "IsNotNull" && criteriaOperator != "IsNull")
                    {
                        XmlElement columnValueElement = document.CreateElement("Value");
                        if (orValue1.ToString() == "~UserValue~")
                        {
                            columnValueElement.InnerXml = Tools.EncodeXmlString(orValue1DisplayValue.ToString());
                        }
                        else
                        {
                            columnValueElement.InnerXml = "@" + orValue1.ToString();
                        }

                        operatorElement.AppendChild(columnValueElement);
                        XmlAttribute valueAttribute = document.CreateAttribute("Type");
                        valueAttribute.Value = expressionFieldType;
                        columnValueElement.Attributes.Append(valueAttribute);
                    }
                 }

                if (orValue2 != null)
                {
                    // CAML Or takes exactly two children, so the existing pair is cloned into a
                    // new Or together with the third comparison.
                    XmlElement orElement = document.CreateElement("Or");
                    orElement.AppendChild(innerExpressionElement.CloneNode(true));
                    criteriaOperator = GetOperator(operatorType.ToString(), false);

                    XmlElement operatorElement = document.CreateElement(criteriaOperator);
                    orElement.AppendChild(operatorElement);
                    XmlElement fieldRefElement = document.CreateElement("FieldRef");
                    operatorElement.AppendChild(fieldRefElement);
                    XmlAttribute fieldRefAttribute = document.CreateAttribute("Name");
                    fieldRefAttribute.Value = expression.ToString();
                    fieldRefElement.Attributes.Append(fieldRefAttribute);
                    if (criteriaOperator != "IsNotNull" && criteriaOperator != "IsNull")
                    {
                        XmlElement columnValueElement = document.CreateElement("Value");
                        if (orValue2.ToString() == "~UserValue~")
                        {
                            columnValueElement.InnerXml = Tools.EncodeXmlString(orValue2DisplayValue.ToString());
                        }
                        else
                        {
                            columnValueElement.InnerXml = "@" + orValue2.ToString();
                        }

                        operatorElement.AppendChild(columnValueElement);
                        XmlAttribute valueAttribute = document.CreateAttribute("Type");
                        valueAttribute.Value = expressionFieldType;
                        columnValueElement.Attributes.Append(valueAttribute);
                    }

                 // Replaces the last Where child, the Or just added above, with the nested Or;
                 // this relies on orValue1 having been set so that Or was appended.
                 this._whereElement.RemoveChild(this._whereElement.LastChild);
                 this._whereElement.AppendChild(orElement);
                }

                if (orValue3 != null)
                {
                    XmlElement orElement1 = document.CreateElement("Or");
                    // Nests again over the current last Where child, giving Or(Or(Or(a,b),c),d)
                    // for four values.
                    orElement1.AppendChild(this._whereElement.LastChild.CloneNode(true));
                    criteriaOperator = GetOperator(operatorType.ToString(), false);
                   
                    XmlElement operatorElement = document.CreateElement(criteriaOperator);
                    orElement1.AppendChild(operatorElement);
                    XmlElement fieldRefElement = document.CreateElement("FieldRef");
                    operatorElement.AppendChild(fieldRefElement);
                    XmlAttribute fieldRefAttribute = document.CreateAttribute("Name");
                    fieldRefAttribute.Value = expression.ToString();
                    fieldRefElement.Attributes.Append(fieldRefAttribute);
                    if (criteriaOperator != "IsNotNull" && criteriaOperator != "IsNull")
                    {
                        XmlElement columnValueElement = document.CreateElement("Value");
                        if (orValue3.ToString() == "~UserValue~")
                        {
                            columnValueElement.InnerXml = Tools.EncodeXmlString(orValue3DisplayValue.ToString());
                        }
                        else
                        {
                            columnValueElement.InnerXml = "@" + orValue3.ToString();
                        }

                        operatorElement.AppendChild(columnValueElement);
                        XmlAttribute valueAttribute = document.CreateAttribute("Type");
                        valueAttribute.Value = expressionFieldType;
                        columnValueElement.Attributes.Append(valueAttribute);
                    }

                 this._whereElement.RemoveChild(this._whereElement.LastChild);
                 this._whereElement.AppendChild(orElement1);
                }
            }
        }

        /// <summary>
        /// Structures the query based on the number of criterias added. Based on the documented folder
        /// filter has to be adjusted
        /// </summary>
        /// <param name="totalCriteriaItems">The total criteria items.</param>
        /// <param name="isExternalList">if set to <c>true</c> [is external list].</param>
        public void StructureQuery(int totalCriteriaItems, bool isExternalList)
        {
            XmlDocument doc = this._whereElement.OwnerDocument;
            XmlElement folderExpressionElement = doc.CreateElement("Eq");
            XmlElement fieldRefElement = doc.CreateElement("FieldRef");
            XmlAttribute fieldRefAttribute = doc.CreateAttribute("Name");
            // FSObjType equal to 0 keeps list items and excludes folders; external lists get no
            // such filter.
            fieldRefAttribute.Value = "FSObjType";
            fieldRefElement.Attributes.Append(fieldRefAttribute);
            folderExpressionElement.AppendChild(fieldRefElement);

            XmlElement columnValueElement = doc.CreateElement("Value");
            XmlAttribute valueAttribute = doc.CreateAttribute("Type");
            valueAttribute.Value = "Lookup";
            columnValueElement.Attributes.Append(valueAttribute);
            columnValueElement.InnerXml = "0";
            folderExpressionElement.AppendChild(columnValueElement);
            if (totalCriteriaItems > 1)
            {
                if (!isExternalList)
                {
                    this._whereElement.AppendChild(folderExpressionElement);
                }

                // CAML And is binary, so the children are folded left: a, b, c become
                // And(And(a,b),c).
                XmlElement outerElement = doc.CreateElement("Where");
                XmlElement innerElement = doc.CreateElement("And");
                outerElement.AppendChild(innerElement);
                int item = 0;
                foreach (XmlElement expression in this._whereElement.ChildNodes)
                {
                    if (item < 2)
                    {
                        innerElement.AppendChild(expression.CloneNode(true));
                    }

                    if (item >= 2)
                    {
                        // From the third child on, the tree built so far is wrapped with the next
                        // expression in a new And.
                        XmlNode newInnerElement = outerElement.FirstChild.CloneNode(true);
                        outerElement.RemoveAll();
                        XmlElement newOuterElement = doc.CreateElement("And");
                        outerElement.AppendChild(newOuterElement);
                        newOuterElement.AppendChild(newInnerElement);
                        newOuterElement.AppendChild(expression.CloneNode(true));
                    }

                    item++;
                }

                // The folded tree is copied back as the only child of Where.
                this._whereElement.RemoveAll();
                this._whereElement.AppendChild(outerElement.FirstChild.CloneNode(true));
            }
            else if (totalCriteriaItems == 1)
            {
                if (!isExternalList)
                {
                    XmlElement folderAndExpressionElement = doc.CreateElement("And");
                    this._whereElement.AppendChild(folderAndExpressionElement);
                    // A single clause is combined with the folder filter as And(clause, folder
                    // filter).
                    folderAndExpressionElement.AppendChild(this._whereElement.FirstChild.CloneNode(true));
                    folderAndExpressionElement.AppendChild(folderExpressionElement);
                    this._whereElement.RemoveAll();
                    this._whereElement.AppendChild(folderAndExpressionElement);
                }
            }
            else if (totalCriteriaItems == 0)
            {
                if (!isExternalList)
                {
                    this._whereElement.AppendChild(folderExpressionElement);
                }
                else
                {
                    // No criteria on an external list means no filter at all, so Where is removed
                    // from its parent when it has been attached to one.
                    if (this._whereElement.ParentNode != null)
                    {
                        this._whereElement.ParentNode.RemoveChild(this._whereElement);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the query structure for CAML query.
        /// </summary>
        /// <returns>The Where element of the query structure.</returns>
        public XmlElement GetWhereQuery()
        {
            return this._whereElement;
        }

        /// <summary>
        /// Maps a comparison symbol to its CAML operator name, or a CAML operator name back to its symbol.
        /// </summary>
        /// <param name="criteriaOperator">Given Criteria Operator </param>
        /// <param name="compareWithNull">Compare this criteria operator for null conditions</param>
        /// <returns>The mapped operator, or an empty string when the operator is unknown.</returns>
        public static string GetOperator(string criteriaOperator, bool compareWithNull = false)
        {
            if (criteriaOperator == "=" && !compareWithNull)
            {
                return "Eq";
            }
            else if (criteriaOperator == "=" && compareWithNull)
            {
                return "IsNull";
            }
            else if (criteriaOperator == ">")
            {
                return "Gt";
            }
            else if (criteriaOperator == "<")
            {
                return "Lt";
            }
            else if (criteriaOperator == ">=")
            {
                return "Geq";
            }
            else if (criteriaOperator == "<=")
            {
                return "Leq";
            }
            else if (criteriaOperator == "!=" && !compareWithNull)
            {
                return "Neq";
            }
            else if (criteriaOperator == "!=" && compareWithNull)
            {
                return "IsNotNull";
            }
            else if (criteriaOperator == "Eq")
            {
                return "=";
            }
            else if (criteriaOperator == "IsNull")
            {
                return "=";
            }
            else if (criteriaOperator == "Gt")
            {
                return ">";
            }
            else if (criteriaOperator == "Lt")
            {
                return "<";
            }
            else if (criteriaOperator == "Geq")
            {
                return ">=";
            }
            else if (criteriaOperator == "Leq")
            {
                return "<=";
            }
            else if (criteriaOperator == "Neq")
            {
                return "!=";
            }
            else if (criteriaOperator == "IsNotNull")
            {
                return "!=";
            }
            else
            {
                // An unknown operator yields an empty string, which makes CreateElement throw when
                // used as an element name in AddClause.
                return string.Empty;
            }
        }
    }
}
