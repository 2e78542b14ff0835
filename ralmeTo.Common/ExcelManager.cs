/*
 * Drives an Excel application over COM to open one workbook at a time, read and write cells on the
 * active sheet, copy DataTables into sheets, and refresh or repoint pivot tables. The constructor
 * starts Excel with alerts off. Open closes any workbooks already open before loading a new one,
 * and FileName tracks what is loaded. Almost every cell method works on the application's
 * ActiveSheet, so SetActiveSheet or ActiveSheetName must pick the sheet first. Sheet names are
 * matched ignoring case. Dispose quits Excel and releases it, after which the instance cannot be
 * used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Reflection;

using ralmeTo.Common;
using Excel = Microsoft.Office.Interop.Excel;
namespace ralmeTo.Common
{
    public class ExcelManager : IDisposable
    {
        /* Fiels */
        private Excel._Application _xlsApp;
        /// <summary>
        /// Holds the name last passed to a SetActiveSheet that found a match, or the name of a
        /// sheet that ExportDataSetToWorkSheet created. Open and Close do not reset it.
        /// </summary>
        private string _activeSheetName = string.Empty;

        /* Methods */
        public ExcelManager()
        {
            this._xlsApp = new Excel.ApplicationClass();
            // With alerts off, Excel does not stop for confirmation prompts, such as overwriting a
            // file on SaveAs or deleting a sheet.
            this._xlsApp.DisplayAlerts = false;
        }

        /// <summary>
        /// Chains to the parameterless constructor so Excel is running before Open.
        /// </summary>
        public ExcelManager(string fileName)
            : this()
        {
            this.Open(fileName);
        }

        public void Dispose()
        {
            // The null check makes a second Dispose do nothing.
            if (this._xlsApp != null)
            {
                this._xlsApp.Quit();
                // Dropping the runtime callable wrapper's reference lets the Excel process exit
                // after Quit.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this._xlsApp);
                this._xlsApp = null;

                //Force to release close Excel.
                GC.Collect();
            }
        }

        /* Properties */
        public string FileName { get; private set; }
        /// <summary>
        /// Setting null, an empty string, or the current name (ignoring case) does nothing.
        /// Otherwise SetActiveSheet runs; if no sheet has that name, its false result is dropped
        /// and the old name stays.
        /// </summary>
        public string ActiveSheetName
        {
            get
            {
                return this._activeSheetName;
            }
            set
            {
                if (string.IsNullOrEmpty(value) == false)
                {
                    if (string.Compare(value, this._activeSheetName, true) != 0)
                    {
                        this.SetActiveSheet(value);
                    }
                }
            }
        }

        /* Opration */
        public void Open(string fileName)
        {
            // Asking for the file already loaded does nothing. The comparison is exact and
            // case-sensitive.
            if (this.FileName == fileName) return;

            // Closes every open workbook, so only the one about to be opened is loaded.
            this.Close();

            // After the file name, the positional arguments set UpdateLinks, ReadOnly, Editable
            // and AddToMru to false. Every other argument takes Excel's default.
            this._xlsApp.Workbooks.Open(
                fileName,
                false,
                false,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                false,
                Type.Missing,
                Type.Missing,
                false,
                Type.Missing,
                Type.Missing);

            // Set only after Open succeeds. If Open throws, FileName stays empty from the Close
            // above.
            this.FileName = fileName;
        }

        public void Close()
        {
            // Workbooks.Close closes all open workbooks, not just the one named by FileName.
            this._xlsApp.Workbooks.Close();
            this.FileName = string.Empty;
        }

        public void Save()
        {
            // Save and SaveAs work on ActiveWorkbook, the workbook Open loaded, so one must be
            // open.
            this._xlsApp.ActiveWorkbook.Save();
        }

        public void SaveAs(string newFileName)
        {
            // xlWorkbookNormal is Excel's default workbook format.
            this.SaveAs(newFileName, Excel.XlFileFormat.xlWorkbookNormal);
        }

        public void SaveAs(string newFileName, Excel.XlFileFormat fileFormat)
        {
            // Only the file name, the format and the access mode are given. xlNoChange leaves the
            // workbook's sharing mode as it is.
            this._xlsApp.ActiveWorkbook.SaveAs(
                newFileName,
                fileFormat,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Excel.XlSaveAsAccessMode.xlNoChange,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing,
                Type.Missing);
        }

        public void SaveAsHtml(string htmlFileName)
        {
            this.SaveAs(htmlFileName, Excel.XlFileFormat.xlHtml);
        }

        public void SaveAsHtml()
        {
            // Path.ChangeExtension swaps only the extension, so "report.xlsx" becomes
            // "report.html" in the same folder.
            this.SaveAsHtml(Path.ChangeExtension(this.FileName, "html"));
        }

        public bool SetActiveSheet(string sheetName)
        {
            // When no name matches, this returns false and leaves the active sheet unchanged. On a
            // match it stores the argument as given, not the sheet's own casing.
            foreach (Excel._Worksheet sheet in this._xlsApp.ActiveWorkbook.Worksheets)
            {
                if (string.Compare(sheet.Name, sheetName, true) == 0)
                {
                    sheet.Activate();
                    this._activeSheetName = sheetName;
                    return true;
                }
            }

            return false;
        }

        public void SetSheetVisible(string sheetName, bool visible)
        {
            foreach (Excel._Worksheet sheet in this._xlsApp.ActiveWorkbook.Worksheets)
            {
                if (string.Compare(sheet.Name, sheetName, true) == 0)
                {
                    // Hiding uses xlSheetVeryHidden, which cannot be undone from Excel's Unhide
                    // menu. An unknown name does nothing.
                    sheet.Visible = visible ? Excel.XlSheetVisibility.xlSheetVisible : Excel.XlSheetVisibility.xlSheetVeryHidden;
                    break;
                }
            }
        }

        public void RemoveSheet(string sheetName)
        {
            foreach (Excel._Worksheet sheet in this._xlsApp.ActiveWorkbook.Worksheets)
            {
                if (string.Compare(sheet.Name, sheetName, true) == 0)
                {
                    // Only the first match is deleted. The break also stops enumerating a
                    // collection that was just changed.
                    sheet.Delete();
                    break;
                }
            }
        }

        public object GetValue(CellAddress address)
        {
            return this.GetValue(address.Address);
        }

        public object GetValue(string address)
        {
            // Value2 is the raw value, with no currency or date conversion. An empty cell gives
            // null, and a multi-cell address gives a 2-D array.
            return (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range(address).Value2;
        }

        public double GetNumericValue(CellAddress address)
        {
            return this.GetNumericValue(address.Address);
        }

        public double GetNumericValue(string address)
        {
            // An empty cell gives null and so 0. The cast needs the cell to hold a double or
            // nothing.
            double? value = (double?)GetValue(address);
            return value.HasValue ? value.Value : 0;
        }

        public object GetFormattedValue(CellAddress address)
        {
            return this.GetFormattedValue(address.Address);
        }

        public object GetFormattedValue(string address)
        {
            // Text is the value as Excel displays it, with the cell's number format applied.
            return (_xlsApp.ActiveSheet as Excel._Worksheet).get_Range(address).Text;
        }

        public void SetValue(CellAddress address, object value)
        {
            this.SetValue(address.Address, value);
        }

        public void SetValue(string address, object value)
        {
            (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range(address).Value2 = value;
        }

        public void SetRangeValue(CellAddress startAddress, System.Data.DataTable sourceTable)
        {
            // Copies the table into a rows-by-columns array so the whole block goes over in one
            // Value2 assignment instead of one COM call per cell.
            var valueArray = new object[sourceTable.Rows.Count, sourceTable.Columns.Count];

            for (var i = 0; i < sourceTable.Rows.Count; i++)
            {
                for (var j = 0; j < sourceTable.Columns.Count; j++)
                {
                    valueArray[i, j] = sourceTable.Rows[i][j];
                }
            }

            // CellAddress takes the column first, then the row. A 4-column, 10-row table starting
            // at column 1, row 5 ends at column 4, row 14.
            var endAddress = new CellAddress(sourceTable.Columns.Count + startAddress.ColumnIndex - 1, sourceTable.Rows.Count + startAddress.RowIndex - 1);
            var targetRange = (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range(startAddress.Address, endAddress.Address);

            targetRange.Value2 = valueArray;

            // Releasing each Range wrapper right away keeps COM references from building up until
            // Dispose.
            System.Runtime.InteropServices.Marshal.ReleaseComObject(targetRange);
        }


        /// <summary>
        /// Like the overload above, but writes only the named columns, in the order given. A name
        /// that is not in the table makes the row indexer throw.
        /// </summary>
        public void SetRangeValue(CellAddress startAddress, System.Data.DataTable sourceTable, IList<string> columnNames)
        {
            var valueArray = new object[sourceTable.Rows.Count, columnNames.Count];

            for (var i = 0; i < sourceTable.Rows.Count; i++)
            {
                for (var j = 0; j < columnNames.Count; j++)
                {
                    valueArray[i, j] = sourceTable.Rows[i][columnNames[j]];
                }
            }

            var endAddress = new CellAddress(columnNames.Count + startAddress.ColumnIndex - 1, sourceTable.Rows.Count + startAddress.RowIndex - 1);
            var targetRange = (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range(startAddress.Address, endAddress.Address);

            targetRange.Value2 = valueArray;

            System.Runtime.InteropServices.Marshal.ReleaseComObject(targetRange);
        }

        public void ExportDataSetToWorkSheet(DataSet sourceDataSet, bool headerInclude)
        {
            foreach (DataTable dt in sourceDataSet.Tables)
            {
                // If a sheet already has the table's name (ignoring case), that sheet is reused.
                // Otherwise a new sheet is added, named after the table and made active.
                if (!SetActiveSheet(dt.TableName))
                {
                    Excel._Worksheet sheet = null;
                    // With no Before or After and a Count of 1, Add inserts one worksheet before
                    // the active sheet.
                    sheet = (Excel._Worksheet)_xlsApp.ActiveWorkbook.Worksheets.Add(Missing.Value,
                                                                                    Missing.Value,
                                                                                    1,
                                                                                    Excel.XlSheetType.xlWorksheet);
                    sheet.Name = dt.TableName;
                    sheet.Activate();
                    this._activeSheetName = dt.TableName;
                }
                // colname setting
                if (headerInclude == true)
                {
                    // Column names go across row 1 as a one-dimensional array, from A1 up to the
                    // column whose number equals the column count.
                    object[] valueArray = new object[dt.Columns.Count];

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        valueArray[j] = dt.Columns[j].ColumnName;
                        
                    }

                    Excel.Range targetRange;
                    targetRange = (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range("A1",
                        new CellAddress(valueArray.Length, 1).Address);

                    targetRange.Value2 = valueArray;
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(targetRange);
                }

                // Data starts in column 1, on row 2 under the header or on row 1 without one.
                // Cells outside the written block keep their old values.
                SetRangeValue(new CellAddress(1, headerInclude ? 2 : 1), dt);
            }
        }

        public void DeleteRange(CellAddress startAddress, CellAddress endAddress)
        {
            this.DeleteRange(startAddress.Address, endAddress.Address);
        }

        public void DeleteRange(string startAddress, string endAddress)
        {
            var targetRange = (this._xlsApp.ActiveSheet as Excel._Worksheet).get_Range(startAddress, endAddress);
            // Type.Missing lets Excel choose the shift direction from the range's shape.
            targetRange.Delete(Type.Missing);
        }

        public void RefreshPivotTables(string sheetName)
        {
            foreach (Excel._Worksheet sheetObj in _xlsApp.ActiveWorkbook.Worksheets)
            {
                if (string.Compare(sheetObj.Name, sheetName, true) == 0)
                {
                    // PivotTables(Type.Missing) returns the sheet's whole pivot collection, which
                    // is cast so it can be enumerated.
                    foreach (Excel.PivotTable pivotTable in (Excel.PivotTables)sheetObj.PivotTables(Type.Missing))
                    {
                        pivotTable.RefreshTable();
                    }

                    break;
                }
            }
        }

        public void RefreshAllPivotTables()
        {
            foreach (Excel._Worksheet sheetObj in _xlsApp.ActiveWorkbook.Worksheets)
            {
                foreach (Excel.PivotTable pivotTable in (Excel.PivotTables)sheetObj.PivotTables(Type.Missing))
                {
                    pivotTable.RefreshTable();
                }
            }
        }

        public void ChangePivotDataSource(string pivotSheetName
                                         , string sourceSheetName
                                         , CellAddress startCellAddress
                                         , CellAddress endCellAddress)
        {
            foreach (Excel._Worksheet sheetObj in _xlsApp.ActiveWorkbook.Worksheets)
            {
                if (string.Compare(sheetObj.Name, pivotSheetName, true) == 0)
                {
                    foreach (Excel.PivotTable pivotTable in (Excel.PivotTables)sheetObj.PivotTables(Type.Missing))
                    {
                        // Every pivot on the sheet gets the same source: the sheet name, "!", then
                        // the two R1C1 addresses joined by ":".
                        pivotTable.SourceData =
                            string.Format("{0}!{1}:{2}",
                                          sourceSheetName,
                                          startCellAddress.ToR1C1Address(),
                                          endCellAddress.ToR1C1Address());
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Points every pivot table in the workbook, on every sheet, at the same source range.
        /// </summary>
        public void ChangeAllPivotDataSource(
                                   string sourceSheetName,
                                   CellAddress startCellAddress,
                                   CellAddress endCellAddress)
        {
            foreach (Excel._Worksheet sheetObj in _xlsApp.ActiveWorkbook.Worksheets)
            {
                foreach (Excel.PivotTable pivotTable in (Excel.PivotTables)sheetObj.PivotTables(Type.Missing))
                {
                    pivotTable.SourceData =
                         string.Format("{0}!{1}:{2}",
                                       sourceSheetName,
                                       startCellAddress.ToR1C1Address(),
                                       endCellAddress.ToR1C1Address());
                }
            }
        }
    }
}
