/*
 * A serializable pair of identifier and name, set through the properties or the two-argument
 * constructor.
 */
using System;

namespace Lormevik.DocGen.Contracts
{
    [Serializable]
    public class SmartObject
    {
        public string Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Leaves Id and Name null until they are assigned.
        /// </summary>
        public SmartObject()
        {
            
        }

        public SmartObject(string id, string name)
        {
            Id = id;
            Name = name;
        }
    }
}
