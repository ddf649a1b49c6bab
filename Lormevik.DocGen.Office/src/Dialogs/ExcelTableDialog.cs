using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Lormevik.Generation.Common;
#if SLIDEGEN
using Lormevik.SlideGen.Contracts;
using Lormevik.SlideGen.Dialogs;
#else
using Lormevik.DocGen.Contracts;
using Lormevik.DocGen.Dialogs;
#endif

#if SLIDEGEN
namespace Lormevik.SlideGen.Office.Dialogs
#else
namespace Lormevik.DocGen.Office.Dialogs
#endif
{
    /// <summary>
    /// Defines a table tag of an Excel data source: a named range of one worksheet of the
    /// workbook. Its columns come from the range's first row (names) and the row below it (types).
    /// </summary>
    public class ExcelTableDialog : DialogParent
    {
        private readonly string _excelFilePath;
        private readonly DataSourceBase _dataSource;
        private readonly string _dataSourceName;
        private readonly Tag _originalTag;

        private Label TableNameLabel;
        private TextBox TableNameTextBox;
        private Label WorksheetLabel;
        private ComboBox WorksheetComboBox;
        private Label RangeLabel;
        private TextBox RangeTextBox;
        private CheckBox IncludeHeadersCheckBox;

        public ExcelTableDialog(string excelFilePath, DataSourceBase dataSource, string dataSourceName)
            : this(excelFilePath, dataSource, dataSourceName, null)
        {
        }

        public ExcelTableDialog(string excelFilePath, DataSourceBase dataSource, string dataSourceName, Tag tableTag)
        {
            InitializeComponent();
            _excelFilePath = excelFilePath;
            _dataSource = dataSource;
            _dataSourceName = dataSourceName;
            _originalTag = tableTag;

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(excelFilePath, false))
            {
                foreach (Sheet sheet in workbook.WorkbookPart.Workbook.Sheets.Elements<Sheet>())
                    WorksheetComboBox.Items.Add(sheet.Name.Value);
            }

            if (tableTag != null)
            {
                TableNameTextBox.Text = tableTag.FriendlyName;
                WorksheetComboBox.SelectedItem = tableTag.ExcelTable.Worksheet;
                RangeTextBox.Text = tableTag.ExcelTable.Range;
                IncludeHeadersCheckBox.Checked = tableTag.ExcelTable.IncludeHeaders;
            }
        }

        /// <summary>
        /// The table tag built by Okay; calculated columns of an edited tag are kept.
        /// </summary>
        public Tag TableTag { get; private set; }

        public override bool Okay()
        {
            string name = TableNameTextBox.Text.Trim();
            string error = null;
            Match range = Regex.Match(RangeTextBox.Text.Trim().ToUpperInvariant(), @"^\$?([A-Z]+)\$?(\d+):\$?([A-Z]+)\$?(\d+)$");
            if (name.Length == 0)
                error = ResourceManager.GetGlobalResourceObject("Message_ValidationEmptyTableName", CultureInfo.CurrentCulture);
            else if (_dataSource != null && _dataSource.Tags.Any(t => t != _originalTag && t.FriendlyName == name))
                error = ResourceManager.GetGlobalResourceObject("Message_ValidationDuplicateTagInSameSource", CultureInfo.CurrentCulture) + name;
            else if (WorksheetComboBox.SelectedItem == null)
                error = ResourceManager.GetGlobalResourceObject("BusinessException_ExcelInvalidWorksheet", CultureInfo.CurrentCulture);
            else if (!range.Success)
                error = ResourceManager.GetGlobalResourceObject("BusinessException_ExcelInvalidRange", CultureInfo.CurrentCulture);
            if (error != null)
            {
                CommonFunctions.ShowError("LormevikValidationException", error);
                return false;
            }

            int firstColumn = ColumnNumber(range.Groups[1].Value), firstRow = int.Parse(range.Groups[2].Value);
            int lastColumn = ColumnNumber(range.Groups[3].Value), lastRow = int.Parse(range.Groups[4].Value);
            if (lastColumn < firstColumn || lastRow < firstRow)
            {
                CommonFunctions.ShowError("LormevikValidationException", ResourceManager.GetGlobalResourceObject("BusinessException_ExcelInvalidRange", CultureInfo.CurrentCulture));
                return false;
            }

            Tag tableTag = new Tag
            {
                Name = _dataSourceName + "XLS." + name,
                FriendlyName = name,
                Type = "System.Data.DataTable",
                IsInputTag = false.ToString(),
                IsImageTag = false.ToString(),
                IsTable = true.ToString(),
                ChildTags = new List<Tag>(),
                DataSourceBase = _dataSource,
                ExcelTable = new Tag.ExcelTableProperties { Worksheet = (string)WorksheetComboBox.SelectedItem, Range = RangeTextBox.Text.Trim(), IncludeHeaders = IncludeHeadersCheckBox.Checked }
            };

            Dictionary<int, Cell> headers = ReadRow(tableTag.ExcelTable.Worksheet, firstRow);
            Dictionary<int, Cell> types = ReadRow(tableTag.ExcelTable.Worksheet, IncludeHeadersCheckBox.Checked ? firstRow + 1 : firstRow);
            for (int column = firstColumn; column <= lastColumn; column++)
            {
                string columnName = IncludeHeadersCheckBox.Checked && headers.ContainsKey(column) ? CellText(headers[column]) : ColumnName(column);
                tableTag.ChildTags.Add(new Tag
                {
                    Name = _dataSourceName + "XLS." + columnName,
                    FriendlyName = columnName,
                    Type = types.ContainsKey(column) ? CellType(types[column]) : typeof(string).FullName,
                    IsInputTag = false.ToString(),
                    IsTable = false.ToString(),
                    IsImageTag = false.ToString(),
                    Parent = tableTag
                });
            }

            if (_originalTag != null && _originalTag.ChildTags != null)
                tableTag.ChildTags.AddRange(_originalTag.ChildTags.Where(t => t.Calculation != null));

            TableTag = tableTag;
            return true;
        }

        /// <summary>
        /// The cells of one row of the worksheet by column number (A = 1).
        /// </summary>
        private Dictionary<int, Cell> ReadRow(string worksheetName, int rowIndex)
        {
            var cells = new Dictionary<int, Cell>();
            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(_excelFilePath, false))
            {
                Sheet sheet = workbook.WorkbookPart.Workbook.Sheets.Elements<Sheet>().First(s => s.Name.Value == worksheetName);
                var worksheetPart = (WorksheetPart)workbook.WorkbookPart.GetPartById(sheet.Id.Value);
                SharedStringTablePart sharedStrings = workbook.WorkbookPart.SharedStringTablePart;
                Row row = worksheetPart.Worksheet.Descendants<Row>().FirstOrDefault(r => r.RowIndex != null && r.RowIndex.Value == rowIndex);
                if (row == null)
                    return cells;
                foreach (Cell cell in row.Elements<Cell>())
                {
                    // Shared strings are resolved here, while the package is open.
                    if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && sharedStrings != null)
                        cell.CellValue = new CellValue(sharedStrings.SharedStringTable.ElementAt(int.Parse(cell.CellValue.Text)).InnerText);
                    else if (cell.DataType != null && cell.DataType.Value == CellValues.InlineString)
                        cell.CellValue = new CellValue(cell.InlineString.InnerText);
                    cells[ColumnNumber(Regex.Match(cell.CellReference.Value, "^[A-Z]+").Value)] = (Cell)cell.CloneNode(true);
                }
            }
            return cells;
        }

        private static string CellText(Cell cell)
        {
            return cell.CellValue == null ? string.Empty : cell.CellValue.Text.Trim();
        }

        private static string CellType(Cell cell)
        {
            if (cell.DataType != null && cell.DataType.Value == CellValues.Boolean)
                return typeof(bool).FullName;
            double number;
            if ((cell.DataType == null || cell.DataType.Value == CellValues.Number) && double.TryParse(CellText(cell), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return typeof(double).FullName;
            return typeof(string).FullName;
        }

        private static int ColumnNumber(string letters)
        {
            return letters.Aggregate(0, (number, letter) => number * 26 + letter - 'A' + 1);
        }

        private static string ColumnName(int number)
        {
            string letters = string.Empty;
            for (; number > 0; number = (number - 1) / 26)
                letters = (char)('A' + (number - 1) % 26) + letters;
            return letters;
        }

        private void InitializeComponent()
        {
            this.TableNameLabel = new Label();
            this.TableNameTextBox = new TextBox();
            this.WorksheetLabel = new Label();
            this.WorksheetComboBox = new ComboBox();
            this.RangeLabel = new Label();
            this.RangeTextBox = new TextBox();
            this.IncludeHeadersCheckBox = new CheckBox();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.TableNameLabel);
            this.ContentPanel.Controls.Add(this.TableNameTextBox);
            this.ContentPanel.Controls.Add(this.WorksheetLabel);
            this.ContentPanel.Controls.Add(this.WorksheetComboBox);
            this.ContentPanel.Controls.Add(this.RangeLabel);
            this.ContentPanel.Controls.Add(this.RangeTextBox);
            this.ContentPanel.Controls.Add(this.IncludeHeadersCheckBox);
            // 
            // HeaderPictureBox
            // 
            this.HeaderPictureBox.Image = Properties.Resources.Tables_64;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "Excel table";
            // 
            // TableNameLabel
            // 
            this.TableNameLabel.AutoSize = true;
            this.TableNameLabel.Location = new System.Drawing.Point(12, 78);
            this.TableNameLabel.Text = "Table name:";
            // 
            // TableNameTextBox
            // 
            this.TableNameTextBox.Location = new System.Drawing.Point(120, 75);
            this.TableNameTextBox.Size = new System.Drawing.Size(260, 20);
            this.TableNameTextBox.TabIndex = 0;
            // 
            // WorksheetLabel
            // 
            this.WorksheetLabel.AutoSize = true;
            this.WorksheetLabel.Location = new System.Drawing.Point(12, 108);
            this.WorksheetLabel.Text = "Worksheet:";
            // 
            // WorksheetComboBox
            // 
            this.WorksheetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WorksheetComboBox.Location = new System.Drawing.Point(120, 105);
            this.WorksheetComboBox.Size = new System.Drawing.Size(260, 21);
            this.WorksheetComboBox.TabIndex = 1;
            // 
            // RangeLabel
            // 
            this.RangeLabel.AutoSize = true;
            this.RangeLabel.Location = new System.Drawing.Point(12, 138);
            this.RangeLabel.Text = "Range (A1:D10):";
            // 
            // RangeTextBox
            // 
            this.RangeTextBox.Location = new System.Drawing.Point(120, 135);
            this.RangeTextBox.Size = new System.Drawing.Size(260, 20);
            this.RangeTextBox.TabIndex = 2;
            // 
            // IncludeHeadersCheckBox
            // 
            this.IncludeHeadersCheckBox.AutoSize = true;
            this.IncludeHeadersCheckBox.Checked = true;
            this.IncludeHeadersCheckBox.Location = new System.Drawing.Point(120, 165);
            this.IncludeHeadersCheckBox.TabIndex = 3;
            this.IncludeHeadersCheckBox.Text = "The first row holds the column names";
            // 
            // ExcelTableDialog
            // 
            this.ClientSize = new System.Drawing.Size(400, 240);
            this.Name = "ExcelTableDialog";
            this.Text = "Excel table";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
