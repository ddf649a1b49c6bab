namespace Lormevik.DocGen.Contracts
{
    /// <summary>
    /// Content section types by the names ContentSection.Type holds.
    /// </summary>
    public enum CCSType
    {
        CCSDOC,
        CCSTEMPLATE,
        CCSMULTIPLE,
        CCSWIZSTA,
        CCSWIZFIL,
        CCSWIZSUP
    }
}
