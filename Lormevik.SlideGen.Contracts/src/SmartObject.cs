/*
 * Holds a string Id and Name, set through the properties or the two-argument constructor.
 */
using System;

namespace Lormevik.SlideGen.Contracts
{
    [Serializable]
    public class SmartObject
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Leaves Id and Name null until they are assigned.
        /// </summary>
        public SmartObject() { }

        public SmartObject(string id, string name)
        {
            this.Id = id;
            this.Name = name;
        }
    }
}
