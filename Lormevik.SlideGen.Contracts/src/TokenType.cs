#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// Used to specify the token types.
    /// </summary>
    public enum TokenType
    {
        /// <summary>
        /// Indicates that the token is an operator.
        /// </summary>
        TT_OPERATOR,

        /// <summary>
        /// Indicates that the token is an operand.
        /// </summary>
        TT_OPERAND
    }
}
