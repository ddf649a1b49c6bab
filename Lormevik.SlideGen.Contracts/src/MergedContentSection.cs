using System;

namespace Lormevik.SlideGen.Contracts
{
    /// <summary>
    /// A content section that a merge has filled; kept in memory only.
    /// </summary>
    [Serializable]
    public class MergedContentSection : ContentSection
    {
    }
}
