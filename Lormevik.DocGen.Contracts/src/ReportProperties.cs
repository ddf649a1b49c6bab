using System;
using System.Collections.Generic;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    [Serializable]
    public class DataProperties
    {
        public DataProperties()
        {
            UniqueId = Guid.NewGuid();
            FilterColumns = new List<FilterColumn>();
        }

        public Guid UniqueId { get; set; }
        public string TagName { get; set; }
        public bool IsMerged { get; set; }

        public List<FilterColumn> FilterColumns { get; set; }

        [Serializable]
        public class Column
        {
            public string Name { get; set; }
            public string Value { get; set; }
            public string Type { get; set; }
            public bool IsNumeric { get; set; }

            /// <summary>
            /// Position of the column in the table, counted from 0.
            /// </summary>
            public int ColumnId { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        [Serializable]
        public class FilterColumn
        {
            public Column Column { get; set; }
            public string Operator { get; set; }
            public FilterValue Value { get; set; }
        }

        [Serializable]
        public class FilterValue
        {
            public string TagName { get; set; }
            public object Value { get; set; }
        }
    }

    [Serializable]
    public class ChartProperties : DataProperties
    {
        public ChartProperties()
        {
            UniqueId = Guid.NewGuid();
            AssociatedSeries = new List<Series>();
            FilterColumns = new List<FilterColumn>();
        }

        public List<Series> AssociatedSeries { get; set; }

        [Serializable]
        public class Series : Column
        {
            public string AssociatedSeries { get; set; }
            public bool IsCategory { get; set; }
        }
    }
}
