using System;
using System.Globalization;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Flags]
    public enum ExpressionType
    {
        /// <summary>
        /// Flags values are distinct bits, so categories combine, e.g. ET_ARITHMETIC |
        /// ET_COMPARISON is 3.
        /// </summary>
        ET_ARITHMETIC = (1 << 0),
        ET_COMPARISON = (1 << 1),
        ET_LOGICAL = (1 << 2),
    }

    // operator interface, all our operators are derived from this
    public interface IOperator
    {
        /// <summary>
        /// Binary evaluation; the culture is passed through so number and text handling can follow
        /// it.
        /// </summary>
        IOperand Eval(IOperand lhs, IOperand rhs, CultureInfo cultureInfo);
    }

    public interface ILogicalOperations
    {
        /// <summary>
        /// Receiver is the left operand; the result is returned as a new operand.
        /// </summary>
        IOperand OR(IOperand rhs, CultureInfo cultureInfo);
        IOperand AND(IOperand rhs, CultureInfo cultureInfo);
    }

    public interface IComparisonOperations
    {
        /// <summary>
        /// Comparisons return an IOperand rather than bool so results can feed further operators.
        /// </summary>
        IOperand EqualTo(IOperand rhs, CultureInfo cultureInfo);
        IOperand NotEqualTo(IOperand rhs, CultureInfo cultureInfo);
        IOperand LessThan(IOperand rhs, CultureInfo cultureInfo);
        IOperand LessThanOrEqualTo(IOperand rhs, CultureInfo cultureInfo);
        IOperand GreaterThan(IOperand rhs, CultureInfo cultureInfo);
        IOperand GreaterThanOrEqualTo(IOperand rhs, CultureInfo cultureInfo);
    }

    public interface IArithmeticOperations
    {
        IOperand Plus(IOperand rhs, CultureInfo cultureInfo);
        IOperand Minus(IOperand rhs, CultureInfo cultureInfo);
        IOperand Multiply(IOperand rhs, CultureInfo cultureInfo);
        IOperand Divide(IOperand rhs, CultureInfo cultureInfo);
        IOperand Modulo(IOperand rhs, CultureInfo cultureInfo);
    }
}
