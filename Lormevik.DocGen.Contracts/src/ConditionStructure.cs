using System;

namespace Lormevik.DocGen.Contracts
{
    /// <summary>
    /// The evaluated value of a named condition.
    /// </summary>
    [Serializable]
    public class ConditionStructure
    {
        public string Name { get; set; }

        public bool Value { get; set; }
    }
}
