using System;
using System.Collections.Generic;

#if SLIDEGEN
namespace Lormevik.SlideGen.Contracts
#else
namespace Lormevik.DocGen.Contracts
#endif
{
    /// <summary>
    /// A table bound to a table tag: its columns, sorting, filters, header and footer, and
    /// size.
    /// </summary>
    [Serializable]
    public class TableProperties : DataProperties
    {
        public TableProperties()
        {
            AvailableColumns = new List<Column>();
            SelectedColumns = new List<Column>();
            SortColumns = new List<SortColumn>();
            AggregateColumns = new List<AggregateColumn>();
        }

        /// <summary>
        /// Columns of the tag that are not shown.
        /// </summary>
        public List<Column> AvailableColumns { get; set; }

        /// <summary>
        /// The columns shown, in order.
        /// </summary>
        public List<Column> SelectedColumns { get; set; }

        public List<SortColumn> SortColumns { get; set; }

        /// <summary>
        /// The totals shown in the footer, one per column at most.
        /// </summary>
        public List<AggregateColumn> AggregateColumns { get; set; }

        public HeaderType Header { get; set; }

        public bool IncludeFooter { get; set; }

        /// <summary>
        /// Whether the columns come from the data at merge time.
        /// </summary>
        public bool IsDynamic { get; set; }

        public bool Autosize { get; set; }

        public bool FixedFirstColumn { get; set; }

        public float PreferredWidth { get; set; }

        public MeasurementUnit PreferredWidthType { get; set; }

        /// <summary>
        /// Where the header cells are: across the first row or down the first column.
        /// </summary>
        public enum HeaderType
        {
            None,
            Top,
            Left,
            // Other names for the same layouts
            FirstRow = Top,
            Vertical = Top,
            FirstColumn = Left
        }

        public enum MeasurementUnit
        {
            Cm,
            In,
            Mm,
            Pc,
            Pt,
            cm = Cm
        }

        [Serializable]
        public class SortColumn
        {
            public Column Column { get; set; }

            /// <summary>
            /// The sort order as shown, ascending or descending.
            /// </summary>
            public string Order { get; set; }
        }

        /// <summary>
        /// A total tag (Value is its name) shown under the column whose key is RefColumn.
        /// </summary>
        [Serializable]
        public class AggregateColumn : Column
        {
            public string RefColumn { get; set; }
        }
    }
}
