namespace Lormevik.SlideGen.Contracts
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
