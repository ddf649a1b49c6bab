/*
 * Finds charts embedded as inline shapes in a Word document and ties them to chart properties.
 * Associating or updating a chart first writes the series names into row 1 of the chart's embedded
 * workbook. It then either wraps the chart in a content control tagged WMLChart_ plus the
 * properties' UniqueId, or retitles the existing control. Series are read through the chart's
 * 1-based SeriesCollection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Lormevik.Generation.Common;
using Lormevik.DocGen.Contracts;

namespace Lormevik.DocGen.Office.UtilWord {
    public partial class UtilChart {

        public static List<Word.Chart> LoadCharts(Word.InlineShapes inlineShapes) {
            List<Word.Chart> charts = new List<Word.Chart>();
            foreach (Word.InlineShape shape in inlineShapes) {
                // Only inline charts are found; shapes floating on the page are not part of
                // InlineShapes.
                if (shape.Type == Word.WdInlineShapeType.wdInlineShapeChart) {
                    charts.Add(shape.Chart);
                }
            }
            return charts;
        }

        public static List<Word.Chart> LoadCharts(TemplateMetadata templateMetadata) {
            return LoadCharts(templateMetadata.OwnerDocument.InlineShapes);
        }

        public static Word.Chart GetChartInSelection(Word.Selection sel, TemplateMetadata templateMetadata) {
            List<Word.Chart> charts = LoadCharts(templateMetadata);
            foreach (Word.Chart chart in charts) {
                // Returns the first chart whose inline shape range holds the selection, as judged
                // by UtilRange.SafeInRange, or null.
                if (chart.Parent is Word.InlineShape && UtilRange.SafeInRange(sel, ((Word.InlineShape)chart.Parent).Range)) {
                    return chart;
                }
            }
            return null;
        }
 
        public static List<Word.Series> GetChartSeries(Word.Chart chart) {
            List<Word.Series> chartSeriesList = new List<Word.Series>();

            // Called with Type.Missing, SeriesCollection returns the whole collection, which is
            // used only for its count; each series is then fetched by index from 1.
            dynamic collection = chart.SeriesCollection(Type.Missing);
            int count = collection.Count;

            for (int i = 1; i <= count; i++) {
                dynamic chartSeries = chart.SeriesCollection(i);
                chartSeriesList.Add(chartSeries);
            }

            return chartSeriesList;
        }

        public static void UpdateChartWorkbook(Word.Chart chart, List<DocGen.Contracts.ChartProperties.Series> seriesList) {

            try {
                // The chart data is activated before its Workbook is read, because Word exposes
                // the embedded workbook only after activation.
                chart.ChartData.Activate();

                dynamic wb = chart.ChartData.Workbook;
                Worksheet worksheet = wb.Worksheets[1] as Worksheet;

                int seriesValueIndex;
                foreach (ChartProperties.Series series in seriesList) {
                    if (!series.IsCategory) {
                        // The column follows the series' position in the whole list, category
                        // entries included. For [category, Sales, Cost], Sales goes to column 2
                        // and Cost to column 3, and column 1 is left untouched.
                        seriesValueIndex = seriesList.IndexOf(series);
                        worksheet.Cells[1, 1 + seriesValueIndex] = series.Name; 
                    }
                }
            } catch (Exception e) {
                // Any failure is rethrown as a LormevikBusinessException whose localized message
                // includes the original message.
                throw new Lormevik.SystemFramework.Exceptions.LormevikBusinessException(
                    string.Format(ResourceManager.GetGlobalResourceObject("Message_ChartWorkbookUpdateFail", CultureInfo.CurrentCulture), e.Message)
                );
            }
        }

        private static void UpdateChartSeries(Word.Chart userChart, Contracts.ChartProperties chartProperties) {
            List<Word.Series> userChartSeriesList = GetChartSeries(userChart);
            foreach (Word.Series userChartSeries in userChartSeriesList) {
                int userSeriesIndex = userChartSeriesList.IndexOf(userChartSeries);
                // Chart series i, counted from 0, takes its name from AssociatedSeries[i + 1], so
                // entry 0 of the list is not read here.
                Contracts.ChartProperties.Series chartPropsSeries = chartProperties.AssociatedSeries[userSeriesIndex + 1];
                userChartSeries.Name = chartPropsSeries.Name;
            }
        }

        public static void AssociateChart(TemplateMetadata templateMetadata, Word.Chart userChart, string displayName, Contracts.ChartProperties chartProperties) {
             UpdateChartWorkbook(userChart, chartProperties.AssociatedSeries);

            string tagPrefix = "WMLChart_";
            string tagName = tagPrefix + chartProperties.UniqueId;
 
            // Empty text leaves the chart unchanged and without the default font, and the new
            // control is not returned.
            UtilContentControl.InsertContentControl(
                templateMetadata,
                ((Word.InlineShape)userChart.Parent).Range, 
                string.Empty,
                tagName,
                displayName, 
                false
            );
        } 

        public static void UpdateAssociatedChart(Word.Document document, Word.ContentControl contentControl, Word.Chart userChart, Contracts.ChartProperties chartProperties, string displayName) {
            UpdateChartWorkbook(userChart, chartProperties.AssociatedSeries);

            // Keeps the tag and the content, skips the default font, and leaves the control and
            // its contents unlocked.
            UtilContentControl.UpdateContentControl(
                document,
                contentControl,
                displayName,
                contentControl.Tag,
                string.Empty,
                false, false, false, false, false
            );
        }

        public static void UnsetChart(Word.ContentControl contentControl) {
            // Passing false removes only the control; the chart stays in the document.
            contentControl.Delete(false);
        }
    }
}
