using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Lormevik.Generation.Common;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A value in an expression.
    /// </summary>
    public interface IOperand
    {
        object Value { get; }
    }

    /// <summary>
    /// A number or a boolean. Numbers take arithmetic and ordering, booleans the logical
    /// operators, and both take equality.
    /// </summary>
    internal class Operand : IOperand, ILogicalOperations, IComparisonOperations, IArithmeticOperations
    {
        public Operand(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }

        public IOperand OR(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToBoolean(this, cultureInfo) || ToBoolean(rhs, cultureInfo));
        }

        public IOperand AND(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToBoolean(this, cultureInfo) && ToBoolean(rhs, cultureInfo));
        }

        public IOperand EqualTo(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(Value is bool && rhs.Value is bool ? (bool)Value == (bool)rhs.Value : Compare(rhs, cultureInfo) == 0);
        }

        public IOperand NotEqualTo(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(!(bool)EqualTo(rhs, cultureInfo).Value);
        }

        public IOperand LessThan(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(Compare(rhs, cultureInfo) < 0);
        }

        public IOperand LessThanOrEqualTo(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(Compare(rhs, cultureInfo) <= 0);
        }

        public IOperand GreaterThan(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(Compare(rhs, cultureInfo) > 0);
        }

        public IOperand GreaterThanOrEqualTo(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(Compare(rhs, cultureInfo) >= 0);
        }

        public IOperand Plus(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToDecimal(this, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo) + ToDecimal(rhs, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
        }

        public IOperand Minus(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToDecimal(this, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo) - ToDecimal(rhs, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
        }

        public IOperand Multiply(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToDecimal(this, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo) * ToDecimal(rhs, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
        }

        public IOperand Divide(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToDecimal(this, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo) / ToDecimal(rhs, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
        }

        public IOperand Modulo(IOperand rhs, CultureInfo cultureInfo)
        {
            return new Operand(ToDecimal(this, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo) % ToDecimal(rhs, "SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
        }

        private int Compare(IOperand rhs, CultureInfo cultureInfo)
        {
            return ToDecimal(this, "SystemException_RPNParser_UnsupportedComparison", cultureInfo).CompareTo(ToDecimal(rhs, "SystemException_RPNParser_UnsupportedComparison", cultureInfo));
        }

        private static bool ToBoolean(IOperand operand, CultureInfo cultureInfo)
        {
            if (operand.Value is bool)
            {
                return (bool)operand.Value;
            }

            throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_UnsupportedLogical", cultureInfo));
        }

        private static decimal ToDecimal(IOperand operand, string messageKey, CultureInfo cultureInfo)
        {
            if (operand.Value == null || operand.Value is bool)
            {
                throw new ArgumentException(ResourceManager.GetGlobalResourceObject(messageKey, cultureInfo));
            }

            return Convert.ToDecimal(operand.Value, cultureInfo);
        }
    }

    /// <summary>
    /// A binary operator; the expression type picks the operations it asks of the left operand.
    /// </summary>
    internal class Operator : IOperator
    {
        public Operator(string symbol, ExpressionType expressionType, int precedence)
        {
            Symbol = symbol;
            ExpressionType = expressionType;
            Precedence = precedence;
        }

        public string Symbol { get; private set; }

        public ExpressionType ExpressionType { get; private set; }

        /// <summary>
        /// Higher binds tighter.
        /// </summary>
        public int Precedence { get; private set; }

        public IOperand Eval(IOperand lhs, IOperand rhs, CultureInfo cultureInfo)
        {
            switch (ExpressionType)
            {
                case ExpressionType.ET_LOGICAL:
                    ILogicalOperations logical = lhs as ILogicalOperations;
                    if (logical == null)
                    {
                        throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_UnsupportedLogical", cultureInfo));
                    }

                    return Symbol == "&&" ? logical.AND(rhs, cultureInfo) : logical.OR(rhs, cultureInfo);

                case ExpressionType.ET_COMPARISON:
                    IComparisonOperations comparison = lhs as IComparisonOperations;
                    if (comparison == null)
                    {
                        throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_UnsupportedComparison", cultureInfo));
                    }

                    switch (Symbol)
                    {
                        case "==": return comparison.EqualTo(rhs, cultureInfo);
                        case "!=": return comparison.NotEqualTo(rhs, cultureInfo);
                        case "<": return comparison.LessThan(rhs, cultureInfo);
                        case "<=": return comparison.LessThanOrEqualTo(rhs, cultureInfo);
                        case ">": return comparison.GreaterThan(rhs, cultureInfo);
                        default: return comparison.GreaterThanOrEqualTo(rhs, cultureInfo);
                    }

                case ExpressionType.ET_ARITHMETIC:
                    IArithmeticOperations arithmetic = lhs as IArithmeticOperations;
                    if (arithmetic == null)
                    {
                        throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_UnsupportedArithmetic", cultureInfo));
                    }

                    switch (Symbol)
                    {
                        case "+": return arithmetic.Plus(rhs, cultureInfo);
                        case "-": return arithmetic.Minus(rhs, cultureInfo);
                        case "*": return arithmetic.Multiply(rhs, cultureInfo);
                        case "/": return arithmetic.Divide(rhs, cultureInfo);
                        default: return arithmetic.Modulo(rhs, cultureInfo);
                    }

                default:
                    throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_InvalidCombination", cultureInfo));
            }
        }
    }

    /// <summary>
    /// Parses an infix expression such as "(1==1 &amp;&amp; 2 &lt; 3) || 0==1" into reverse Polish
    /// notation and evaluates it. Operators, loosest first: ||, &amp;&amp;, == !=, &lt; &lt;= &gt; &gt;=,
    /// + -, * / %.
    /// </summary>
    public class RPNParser
    {
        private static readonly Dictionary<string, Operator> Operators = new Dictionary<string, Operator>
        {
            { "||", new Operator("||", ExpressionType.ET_LOGICAL, 1) },
            { "&&", new Operator("&&", ExpressionType.ET_LOGICAL, 2) },
            { "==", new Operator("==", ExpressionType.ET_COMPARISON, 3) },
            { "!=", new Operator("!=", ExpressionType.ET_COMPARISON, 3) },
            { "<", new Operator("<", ExpressionType.ET_COMPARISON, 4) },
            { "<=", new Operator("<=", ExpressionType.ET_COMPARISON, 4) },
            { ">", new Operator(">", ExpressionType.ET_COMPARISON, 4) },
            { ">=", new Operator(">=", ExpressionType.ET_COMPARISON, 4) },
            { "+", new Operator("+", ExpressionType.ET_ARITHMETIC, 5) },
            { "-", new Operator("-", ExpressionType.ET_ARITHMETIC, 5) },
            { "*", new Operator("*", ExpressionType.ET_ARITHMETIC, 6) },
            { "/", new Operator("/", ExpressionType.ET_ARITHMETIC, 6) },
            { "%", new Operator("%", ExpressionType.ET_ARITHMETIC, 6) }
        };

        /// <summary>
        /// Operands are read as the given numeric type in the current culture. With isFormula set,
        /// an operand that is not a number is kept as a name, for EvaluateRPN to look up.
        /// </summary>
        public ArrayList GetPostFixNotation(string expression, Type type, bool isFormula, ResourceManager resourceManager)
        {
            TypeCode typeCode = Type.GetTypeCode(type);
            if (typeCode < TypeCode.SByte || typeCode > TypeCode.Decimal)
            {
                throw new ArgumentException(resourceManager.GetResourceObject("SystemException_RPNParser_TypeUnhandled"));
            }

            ArrayList postfix = new ArrayList();
            Stack<string> stack = new Stack<string>();
            foreach (string token in Tokenize(expression))
            {
                TokenType tokenType = Operators.ContainsKey(token) ? TokenType.TT_OPERATOR : TokenType.TT_OPERAND;
                if (token == "(")
                {
                    stack.Push(token);
                }
                else if (token == ")")
                {
                    while (stack.Count > 0 && stack.Peek() != "(")
                    {
                        postfix.Add(Operators[stack.Pop()]);
                    }

                    if (stack.Count == 0)
                    {
                        throw new ArgumentException(resourceManager.GetResourceObject("SystemException_RPNParser_UnmatchedBraces"));
                    }

                    stack.Pop();
                }
                else if (tokenType == TokenType.TT_OPERATOR)
                {
                    while (stack.Count > 0 && stack.Peek() != "(" && Operators[stack.Peek()].Precedence >= Operators[token].Precedence)
                    {
                        postfix.Add(Operators[stack.Pop()]);
                    }

                    stack.Push(token);
                }
                else if (token.Trim("=!<>&|+-*/%".ToCharArray()).Length == 0)
                {
                    throw new ArgumentException(resourceManager.GetResourceObject("SystemException_RPNParser_UnknownOperator"));
                }
                else
                {
                    postfix.Add(new Operand(ReadOperand(token, type, isFormula, resourceManager)));
                }
            }

            while (stack.Count > 0)
            {
                if (stack.Peek() == "(")
                {
                    throw new ArgumentException(resourceManager.GetResourceObject("SystemException_RPNParser_UnmatchedBraces"));
                }

                postfix.Add(Operators[stack.Pop()]);
            }

            return postfix;
        }

        /// <summary>
        /// Evaluates the output of GetPostFixNotation; names are looked up in values. Comparisons
        /// and logical operators give a bool, arithmetic a decimal.
        /// </summary>
        public object EvaluateRPN(ArrayList postfix, Type type, Hashtable values, CultureInfo cultureInfo)
        {
            Stack<IOperand> stack = new Stack<IOperand>();
            foreach (object item in postfix)
            {
                IOperator expressionOperator = item as IOperator;
                if (expressionOperator == null)
                {
                    IOperand operand = (IOperand)item;
                    if (operand.Value is string)
                    {
                        if (values == null || !values.ContainsKey(operand.Value))
                        {
                            throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_InvalidArgument", cultureInfo) + " " + operand.Value);
                        }

                        operand = new Operand(Convert.ChangeType(values[operand.Value], type, cultureInfo));
                    }

                    stack.Push(operand);
                    continue;
                }

                if (stack.Count < 2)
                {
                    throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_InvalidArgument", cultureInfo));
                }

                IOperand rhs = stack.Pop();
                stack.Push(expressionOperator.Eval(stack.Pop(), rhs, cultureInfo));
            }

            if (stack.Count != 1)
            {
                throw new ArgumentException(ResourceManager.GetGlobalResourceObject("SystemException_RPNParser_InvalidArgument", cultureInfo));
            }

            return stack.Pop().Value;
        }

        private static object ReadOperand(string token, Type type, bool isFormula, ResourceManager resourceManager)
        {
            try
            {
                return Convert.ChangeType(token, type, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                if (isFormula)
                {
                    return token;
                }

                throw new ArgumentException(resourceManager.GetResourceObject("SystemException_RPNParser_InvalidArgument") + " " + token);
            }
        }

        /// <summary>
        /// Splits into brackets, operators and operands. A '-' at the start, after "(" or after an
        /// operator is the sign of the operand that follows.
        /// </summary>
        private static List<string> Tokenize(string expression)
        {
            List<string> tokens = new List<string>();
            int position = 0;
            while (position < expression.Length)
            {
                char character = expression[position];
                if (char.IsWhiteSpace(character))
                {
                    position++;
                    continue;
                }

                if (character == '(' || character == ')')
                {
                    tokens.Add(character.ToString());
                    position++;
                    continue;
                }

                string symbol = MatchOperator(expression, position);
                bool isSign = symbol == "-" && (tokens.Count == 0 || tokens[tokens.Count - 1] == "(" || Operators.ContainsKey(tokens[tokens.Count - 1]));
                if (symbol != null && !isSign)
                {
                    tokens.Add(symbol);
                    position += symbol.Length;
                    continue;
                }

                int start = position++;
                while (position < expression.Length && !char.IsWhiteSpace(expression[position]) && expression[position] != '(' && expression[position] != ')' && MatchOperator(expression, position) == null)
                {
                    position++;
                }

                tokens.Add(expression.Substring(start, position - start));
            }

            return tokens;
        }

        private static string MatchOperator(string expression, int position)
        {
            if (position + 1 < expression.Length && Operators.ContainsKey(expression.Substring(position, 2)))
            {
                return expression.Substring(position, 2);
            }

            return Operators.ContainsKey(expression.Substring(position, 1)) ? expression.Substring(position, 1) : null;
        }
    }
}
