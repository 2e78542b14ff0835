// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that is not here, and no
// registry serves its interop assembly. Only the types and members that ralmeTo.Common's
// ExcelManager uses, with workbooks kept in memory and saved as a small XML file of sheets and
// cells (xlHtml writes the sheets as HTML tables instead). Pivot table collections are empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143, xlHtml = 44 }
    public enum XlSaveAsAccessMode { xlNoChange = 1 }
    public enum XlSheetVisibility { xlSheetVisible = -1, xlSheetHidden = 0, xlSheetVeryHidden = 2 }
    public enum XlSheetType { xlWorksheet = -4167 }

    public interface _Application
    {
        bool DisplayAlerts { get; set; }
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        void Quit();
    }

    public class ApplicationClass : _Application
    {
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public Workbook ActiveWorkbook { get { return Workbooks.Active; } }
        public object ActiveSheet { get { return ActiveWorkbook == null ? null : ActiveWorkbook.Worksheets.Active; } }
        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();
        internal Workbook Active { get { return books.LastOrDefault(); } }

        /// <summary>
        /// Open ignores every option after the file name and reads this stub's own XML layout.
        /// Excel, unlike this stub, opens real workbook files and honors ReadOnly and the other
        /// options.
        /// </summary>
        public Workbook Open(string Filename, params object[] options)
        {
            var book = new Workbook { FullName = Filename };
            foreach (XElement xs in XDocument.Load(Filename).Root.Elements("Worksheet"))
            {
                var sheet = book.Worksheets.AddSheet((string)xs.Attribute("Name"));
                sheet.Visible = (XlSheetVisibility)(int)xs.Attribute("Visible");
                foreach (XElement xc in xs.Elements("Cell"))
                    sheet.Cells[(string)xc.Attribute("Address")] = Convert.ChangeType(xc.Value, Type.GetType((string)xc.Attribute("Type")));
            }
            books.Add(book);
            return book;
        }

        public void Close() { books.Clear(); }
    }

    public class Workbook
    {
        public string FullName { get; internal set; }
        public Sheets Worksheets { get; } = new Sheets();

        public void Save() { SaveAs(FullName, XlFileFormat.xlWorkbookNormal); }

        public void SaveAs(object Filename, object FileFormat, params object[] options)
        {
            if ((XlFileFormat)FileFormat == XlFileFormat.xlHtml)
            {
                File.WriteAllText((string)Filename, "<html><body>" + string.Concat(Worksheets.All.Select(s => s.ToHtml())) + "</body></html>");
                return;
            }
            new XElement("Workbook", Worksheets.All.Select(s => new XElement("Worksheet",
                new XAttribute("Name", s.Name), new XAttribute("Visible", (int)s.Visible),
                s.Cells.Select(c => new XElement("Cell", new XAttribute("Address", c.Key),
                    new XAttribute("Type", c.Value.GetType().FullName), Convert.ToString(c.Value)))))).Save((string)Filename);
            FullName = (string)Filename;
        }
    }

    public class Sheets : IEnumerable
    {
        internal readonly List<_Worksheet> All = new List<_Worksheet>();
        internal _Worksheet Active;

        internal _Worksheet AddSheet(string name)
        {
            var sheet = new _Worksheet(this) { Name = name };
            All.Add(sheet);
            if (Active == null) Active = sheet;
            return sheet;
        }

        /// <summary>
        /// Add ignores Before, After, Count and Type, appends one sheet at the end and leaves the
        /// active sheet unchanged. Excel inserts the new sheet before the active one and makes it
        /// active.
        /// </summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            return AddSheet("Sheet" + (All.Count + 1));
        }

        public IEnumerator GetEnumerator() { return All.ToList().GetEnumerator(); }
    }

    public class _Worksheet
    {
        private readonly Sheets owner;
        internal readonly SortedDictionary<string, object> Cells = new SortedDictionary<string, object>();
        internal _Worksheet(Sheets owner) { this.owner = owner; }

        public string Name { get; set; }
        public XlSheetVisibility Visible { get; set; } = XlSheetVisibility.xlSheetVisible;
        public void Activate() { owner.Active = this; }
        public void Delete()
        {
            owner.All.Remove(this);
            if (owner.Active == this) owner.Active = owner.All.FirstOrDefault();
        }
        public Range get_Range(object Cell1, object Cell2 = null) { return new Range(this, (string)Cell1, (string)(Cell2 ?? Cell1)); }
        public object PivotTables(object Index) { return new PivotTables(); }

        internal string ToHtml()
        {
            var rows = Cells.GroupBy(c => Range.Split(c.Key).Item2).OrderBy(g => g.Key);
            return "<table title=\"" + WebUtility.HtmlEncode(Name) + "\">" + string.Concat(rows.Select(r => "<tr>"
                + string.Concat(r.OrderBy(c => Range.Split(c.Key).Item1).Select(c => "<td>" + WebUtility.HtmlEncode(Convert.ToString(c.Value)) + "</td>")) + "</tr>")) + "</table>";
        }
    }

    public class Range
    {
        private readonly _Worksheet sheet;
        private readonly Tuple<int, int> first, last;

        internal Range(_Worksheet sheet, string cell1, string cell2)
        {
            this.sheet = sheet;
            first = Split(cell1);
            last = Split(cell2);
        }

        /// <summary>"AB12" gives (28, 12): column and row, counted from 1.</summary>
        internal static Tuple<int, int> Split(string address)
        {
            int col = 0, i = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
                col = col * 26 + char.ToUpper(address[i]) - 'A' + 1;
            return Tuple.Create(col, int.Parse(address.Substring(i)));
        }

        private static string Join(int col, int row)
        {
            string key = "";
            for (; col > 0; col = (col - 1) / 26)
                key = (char)('A' + (col - 1) % 26) + key;
            return key + row;
        }

        private IEnumerable<string> Addresses
        {
            get
            {
                for (int r = first.Item2; r <= last.Item2; r++)
                    for (int c = first.Item1; c <= last.Item1; c++)
                        yield return Join(c, r);
            }
        }

        public object Value2
        {
            get
            {
                object value;
                // Getting Value2 returns only the range's first cell here. Excel returns a 2-D
                // array for a range of several cells.
                return sheet.Cells.TryGetValue(Join(first.Item1, first.Item2), out value) ? value : null;
            }
            set
            {
                var two = value as object[,];
                var one = value as object[];
                foreach (string address in Addresses)
                {
                    var at = Split(address);
                    int r = at.Item2 - first.Item2, c = at.Item1 - first.Item1;
                    object cell = two != null ? two[r, c] : one != null ? one[c] : value;
                    // Excel keeps every number as a double.
                    if (cell is IConvertible && !(cell is string) && !(cell is DateTime) && !(cell is bool))
                        cell = Convert.ToDouble(cell);
                    if (cell == null || cell is DBNull) sheet.Cells.Remove(address);
                    else sheet.Cells[address] = cell;
                }
            }
        }

        /// <summary>
        /// Text is the plain string of the value, with no number format applied. Excel gives the
        /// text as the cell displays it.
        /// </summary>
        public object Text { get { return Convert.ToString(Value2); } }

        /// <summary>
        /// Delete only clears the cells and ignores Shift. Excel removes the cells and shifts their
        /// neighbours up or left.
        /// </summary>
        public object Delete(object Shift)
        {
            foreach (string address in Addresses)
                sheet.Cells.Remove(address);
            return true;
        }
    }

    public class PivotTables : IEnumerable
    {
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class PivotTable
    {
        public object SourceData { get; set; }
        public void RefreshTable() { }
    }
}
