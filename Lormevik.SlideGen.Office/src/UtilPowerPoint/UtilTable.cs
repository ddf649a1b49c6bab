namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lormevik.SlideGen.Contracts;

    using Microsoft.Office.Interop.PowerPoint;

    /// <summary>
    /// Draws table tags on the current slide. The table shape carries the tags TABLEID (the
    /// properties' UniqueId) and TABLENAME (the table tag's name); its cells hold the column names
    /// as headers and "╞tag╡" text tags for the row values and the footer aggregates.
    /// </summary>
    public static class UtilTable
    {
        #region Public Methods

        /// <summary>
        /// Draws a table for the selected columns at coordinates {left, top}: a header row (Top) or
        /// header column (Left) of column names, one row or column of value tags, and a footer of
        /// aggregate tags when IncludeFooter is set. A dynamic table is drawn as CreateDynamicTable
        /// does.
        /// </summary>
        public static Shape CreateTable(Presentation presentation, TableProperties tableProperties, float[] coordinates)
        {
            if (tableProperties.IsDynamic)
                return CreateDynamicTable(presentation, tableProperties.UniqueId, null, tableProperties, coordinates);

            List<TableProperties.Column> columns = tableProperties.SelectedColumns;
            var lines = new List<string[]>();
            if (tableProperties.Header != TableProperties.HeaderType.None)
                lines.Add(columns.Select(column => column.Name).ToArray());
            lines.Add(columns.Select(column => "╞" + column.Value + "╡").ToArray());
            if (tableProperties.IncludeFooter)
            {
                lines.Add(columns.Select(column =>
                {
                    TableProperties.AggregateColumn aggregate = tableProperties.AggregateColumns.FirstOrDefault(a => a.RefColumn == column.Value);
                    return aggregate == null ? string.Empty : "╞" + aggregate.Value + "╡";
                }).ToArray());
            }

            // With the header on the left the lines become columns.
            return DrawTable(presentation, tableProperties.UniqueId, tableProperties.TagName, lines,
                tableProperties.Header == TableProperties.HeaderType.Left, coordinates);
        }

        /// <summary>
        /// Draws a table whose columns come from the data at merge time: a header row and a value
        /// row holding the table tag, with a second column when FixedFirstColumn is set.
        /// </summary>
        public static Shape CreateDynamicTable(Presentation presentation, Guid uniqueId, Tag tableTag, TableProperties tableProperties, float[] coordinates)
        {
            string tagName = tableTag != null ? tableTag.Name : tableProperties.TagName;
            string title = tableTag != null ? tableTag.FriendlyName : tableProperties.TagName;
            var lines = new List<string[]>
            {
                tableProperties.FixedFirstColumn ? new[] { string.Empty, title } : new[] { title },
                tableProperties.FixedFirstColumn ? new[] { string.Empty, "╞" + tagName + "╡" } : new[] { "╞" + tagName + "╡" }
            };
            return DrawTable(presentation, uniqueId, tagName, lines, false, coordinates);
        }

        #endregion

        #region Private Methods

        private static Shape DrawTable(Presentation presentation, Guid uniqueId, string tableName, List<string[]> lines, bool transpose, float[] coordinates)
        {
            int lineLength = lines[0].Length;
            int rows = transpose ? lineLength : lines.Count;
            int columns = transpose ? lines.Count : lineLength;

            Slide slide = UtilSlide.GetSelectedSlide(presentation);
            Shape shape = slide.Shapes.AddTable(rows, columns, coordinates[0], coordinates[1], 100 * columns, 25 * rows);
            for (int line = 0; line < lines.Count; line++)
            {
                for (int i = 0; i < lineLength; i++)
                {
                    Cell cell = transpose ? shape.Table.Cell(i + 1, line + 1) : shape.Table.Cell(line + 1, i + 1);
                    cell.Shape.TextFrame.TextRange.Text = lines[line][i];
                }
            }

            shape.Tags.Add("TABLEID", uniqueId.ToString());
            shape.Tags.Add("TABLENAME", tableName);
            return shape;
        }

        #endregion
    }
}
