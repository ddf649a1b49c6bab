using System;
using System.Collections.Generic;
using System.Globalization;
using Lormevik.Generation.Common;
using Lormevik.SlideGen.Contracts;
using Lormevik.SystemFramework.Exceptions;
using Excel = Microsoft.Office.Interop.Excel;
using OfficeCore = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using ResourceManager = Lormevik.Generation.Common.ResourceManager;
using Series = Lormevik.SlideGen.Contracts.ChartProperties.Series;
using Workbook = Microsoft.Office.Interop.Excel.Workbook;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace Lormevik.SlideGen.Office.UtilPowerPoint
{
    /// <summary>
    /// This class contains the static methods that perform various object model related 
    /// tasks on charts for the Slide Master Library
    /// </summary>
    public class UtilChart
    {
        /// <summary>
        /// Gets the chart in the selection on the PowerPoint slide
        /// </summary>
        /// <param name="selection">The selection object of the PowerPoint slide</param>
        /// <returns>The shape object corresponding to the chart</returns>
        public static PowerPoint.Shape GetChartInSelection(PowerPoint.Selection selection)
        {
            // Only a shape selection can contain a chart; text or slide selections yield null.
            if (selection.Type == PowerPoint.PpSelectionType.ppSelectionShapes)
            {
                // The first matching shape in selection order is returned, so when several charts
                // are selected only one is used.
                foreach (PowerPoint.Shape shape in selection.ShapeRange)
                {
                    // Proper chart
                    if (shape.Type == OfficeCore.MsoShapeType.msoChart)
                    {
                        return shape;
                    }

                    // PowerPoint native chart type stored as a shape of type msoObject
                    if (shape.HasChart == OfficeCore.MsoTriState.msoTrue)
                    {
                        // Some charts report a non-chart shape type but still expose a chart, so
                        // HasChart is checked as a fallback.
                        return shape;
                    }
                }
            }
            // Callers get null when nothing selected holds a chart.
            return null;
        }

        /// <summary>
        /// Gets the list of series from the chart on the PowerPoint slide
        /// </summary>
        /// <param name="chart">The PowerPoint chart object from which to retrieve the series</param>
        /// <returns>The list of series</returns>
        public static List<PowerPoint.Series> GetChartSeries(PowerPoint.Chart chart)
        {
            List<PowerPoint.Series> seriesList = new List<PowerPoint.Series>();

            // Get the series collection of the target chart
            PowerPoint.SeriesCollection seriesCollection = chart.SeriesCollection(Type.Missing);

            // Add individual series to the list
            int count = seriesCollection.Count;
            // PowerPoint collections are 1-based, so the loop runs from 1 to Count inclusive; an
            // empty chart yields an empty list.
            for (int i = 1; i <= count; i++)
            {
                PowerPoint.Series series = chart.SeriesCollection(i);
                seriesList.Add(series);
            }

            return seriesList;
        }

        /// <summary>
        /// Activates the chart workbook
        /// </summary>
        /// <param name="chart">The chart shape</param>
        /// <returns>True if the activation succeeded</returns>
        public static bool ActivateChart(PowerPoint.Chart chart)
        {
            // Activation fails when the chart's embedded data can no longer be opened; that case
            // surfaces as a business exception, so this method never returns false.
            try
            {
                chart.ChartData.Activate();
                return true;
            }
            catch (Exception)
            {
                throw new LormevikBusinessException(ResourceManager.GetGlobalResourceObject("Message_ChartLinkBroken", CultureInfo.CurrentCulture));
            }
        }

        /// <summary>
        /// Updates the chart workbook to reflect the updated configuration
        /// </summary>
        /// <param name="chart">The chart to update</param>
        /// <param name="seriesList">The list of series data to update the chart with</param>
        public static void UpdateChartWorkbook(PowerPoint.Chart chart, List<Series> seriesList)
        {
            // The data sheet must be activated before its workbook can be read; the early return
            // is reached only if activation reports false.
            if (!ActivateChart(chart))
            {
                return;
            }

            // Any COM failure while writing is wrapped in a generic exception carrying the
            // localized update-failure message, with the original as the inner exception.
            try
            {
                // Get the excel workbook behind the chart
                Workbook workbook = (Workbook)chart.ChartData.Workbook;

                // This sheet contains the chart's data (the matrix of cells with axis titles and chart data)
                Worksheet sheet = (Worksheet)workbook.Worksheets[1];

                // For each of the series in the chart
                foreach (Series series in seriesList)
                {
                    // Category entries are skipped here, but they still occupy a position in the
                    // list and so shift the columns of the series after them.
                    if (!series.IsCategory)
                    {
                        // Set the corresponding value back into the workbook
                        int index = seriesList.IndexOf(series);
                        // The column is the series' position in the whole list, categories
                        // included, so index 0 writes column 1; a category entry leaves its column
                        // untouched. IndexOf returns the first equal entry, so a repeated series
                        // writes to the first one's column.
                        sheet.Cells[1, index + 1] = series.Name;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception(ResourceManager.GetGlobalResourceObject("Message_ChartWorkbookUpdateFail", CultureInfo.CurrentCulture), exception);
            }
        }

        /// <summary>
        /// Associates the chart on the current slide with the master library element
        /// </summary>
        /// <param name="presentation">The PowerPoint presentation wherein the chart element has been added</param>
        /// <param name="shapeChart">The PowerPoint shape that is to be associated with the element</param>
        /// <param name="displayName">The display name of the element to be associated with the chart</param>
        /// <param name="chartProperties">The chart properties with which to associate the chart</param>
        public static void AssociateChart(PowerPoint.Presentation presentation, PowerPoint.Shape shapeChart, string displayName, ChartProperties chartProperties)
        {
            // The workbook is written before the shape is tagged, so if the write throws, the
            // shape is left without a TAG.
            UpdateChartWorkbook(shapeChart.Chart, chartProperties.AssociatedSeries);

            // The TAG value links the shape to the library element by its unique id; the TITLE tag
            // holds the display name.
            string tag = "SMLChart_" + chartProperties.UniqueId;
            shapeChart.Tags.Add("TAG", tag);
            shapeChart.Tags.Add("TITLE", displayName);

            // Refresh the chart to see the changes
            shapeChart.Chart.Refresh();
        }

        /// <summary>
        /// Updates the chart on the slide that is associated with the master library element from the chart properties
        /// </summary>
        /// <param name="presentation">The presentation the chart resides in</param>
        /// <param name="shapeChart">The chart shape that is to be updated</param>
        /// <param name="chartProperties">The chart properties to be applied to the chart</param>
        /// <param name="displayName">The updated display name for the chart</param>
        public static void UpdateAssociatedChart(PowerPoint.Presentation presentation, PowerPoint.Shape shapeChart, ChartProperties chartProperties, string displayName)
        {
            // Only TITLE is replaced; the TAG set at association is kept, so the link to the same
            // element survives the update.
            UpdateChartWorkbook(shapeChart.Chart, chartProperties.AssociatedSeries);
            
            // Delete the previous tags
            shapeChart.Tags.Delete("TITLE");

            // Update the tags with the latest values
            shapeChart.Tags.Add("TITLE", displayName);

            // Refresh the chart to see the changes
            shapeChart.Chart.Refresh();
        }

        /// <summary>
        /// Unsets the association between the chart and the library element
        /// </summary>
        /// <param name="shapeChart">The PowerPoint chart object</param>
        public static void UnsetChart(PowerPoint.Shape shapeChart)
        {
            // Delete the tag names if it exists
            shapeChart.Tags.Delete("TAG");
            // Both tags are removed; the data sheet keeps the series names written during
            // association.
            shapeChart.Tags.Delete("TITLE");
        }
    }
}
