// Stand-in for Microsoft.Office.Interop.Excel (the Excel program): reads workbooks with ExcelDataReader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlHtml = 44
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    [ComImport, Guid("098F122C-1247-4AAB-8D13-1C799D5247C5"), CoClass(typeof(ApplicationClass))]
    public interface Application
    {
        Workbooks Workbooks { get; }
        Application Application { get; }
        bool UserControl { get; set; }
        bool DisplayAlerts { get; set; }
        void Quit();
    }

    /// <summary>
    /// The Excel application (made by new Application()): holds the open workbooks.
    /// </summary>
    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public Application Application
        {
            get { return this; }
        }

        public bool UserControl { get; set; }

        public bool DisplayAlerts { get; set; }

        /// <summary>
        /// Only forgets the open workbooks; unlike Excel's Quit, there is no Excel process here to
        /// end.
        /// </summary>
        public void Quit()
        {
            workbooks.Close();
        }
    }

    /// <summary>
    /// The open workbooks, 1-based.
    /// </summary>
    public class Workbooks
    {
        internal readonly List<Workbook> open = new List<Workbook>();

        public Workbook this[object index]
        {
            get { return open[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Only Filename is used and every other argument, such as ReadOnly or Password, is
        /// ignored; ExcelDataReader reads the whole file into memory instead of Excel opening it.
        /// </summary>
        public Workbook Open(object Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            Workbook book = new Workbook(this, Filename.ToString());
            open.Add(book);
            return book;
        }

        public void Close()
        {
            open.Clear();
        }
    }

    /// <summary>
    /// One workbook: its sheets as read from the file; saves as an HTML page.
    /// </summary>
    public class Workbook
    {
        private readonly Workbooks owner;
        private readonly Sheets sheets = new Sheets();

        internal Workbook(Workbooks owner, string path)
        {
            this.owner = owner;
            using (FileStream stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = Path.GetExtension(path).ToLowerInvariant() == ".csv" ? ExcelReaderFactory.CreateCsvReader(stream, new ExcelReaderConfiguration { FallbackEncoding = Encoding.Default }) : ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<string[]> rows = new List<string[]>();
                    while (reader.Read())
                    {
                        string[] cells = new string[reader.FieldCount];
                        for (int c = 0; c < cells.Length; c++)
                        {
                            cells[c] = Convert.ToString(reader.GetValue(c));
                        }
                        rows.Add(cells);
                    }
                    sheets.list.Add(new Worksheet(reader.Name, rows));
                } while (reader.NextResult());
            }
        }

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Only xlHtml is accepted and every other format throws, unlike Excel's SaveAs; the
            // page written is one plain table of cell texts per sheet, not Excel's own HTML.
            if (!(FileFormat is XlFileFormat) || (XlFileFormat)FileFormat != XlFileFormat.xlHtml)
            {
                throw new NotSupportedException("FileFormat");
            }
            StringBuilder html = new StringBuilder("<html><head><meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\"></head><body>");
            foreach (Worksheet sheet in sheets.list)
            {
                html.Append("<table border=1><caption>").Append(WebUtility.HtmlEncode(sheet.name)).Append("</caption>");
                Range used = sheet.UsedRange;
                for (int r = 1; r <= used.Rows.Count; r++)
                {
                    html.Append("<tr>");
                    for (int c = 1; c <= used.Columns.Count; c++)
                    {
                        html.Append("<td>").Append(WebUtility.HtmlEncode(sheet.text(r, c))).Append("</td>");
                    }
                    html.Append("</tr>");
                }
                html.Append("</table>");
            }
            File.WriteAllText(Filename.ToString(), html.Append("</body></html>").ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// SaveChanges and the other arguments are ignored, so nothing is ever saved here, whereas
        /// Excel's Close can save the workbook.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            owner.open.Remove(this);
        }
    }

    /// <summary>
    /// A workbook's worksheets, 1-based.
    /// </summary>
    public class Sheets
    {
        internal readonly List<Worksheet> list = new List<Worksheet>();

        public int Count
        {
            get { return list.Count; }
        }

        public object this[object index]
        {
            get { return list[Convert.ToInt32(index) - 1]; }
        }
    }

    /// <summary>
    /// One worksheet's cell texts.
    /// </summary>
    public class Worksheet
    {
        internal readonly string name;
        private readonly List<string[]> rows;

        internal Worksheet(string name, List<string[]> rows)
        {
            this.name = name;
            this.rows = rows;
        }

        internal string text(int row, int column)
        {
            return row <= rows.Count && column <= rows[row - 1].Length ? rows[row - 1][column - 1] : "";
        }

        public Range UsedRange
        {
            get
            {
                int columns = 0;
                foreach (string[] r in rows)
                {
                    columns = Math.Max(columns, r.Length);
                }
                return new Range(this, 1, 1, rows.Count, columns, 0);
            }
        }

        public Range Cells
        {
            get { return new Range(this, 1, 1, int.MaxValue, int.MaxValue, 0); }
        }

        /// <summary>
        /// Both arguments must already be Range objects; Excel also accepts address strings such as
        /// "A1", which this cast rejects.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = (Range)Cell1;
            Range b = (Range)Cell2;
            return new Range(this, Math.Min(a.row1, b.row1), Math.Min(a.column1, b.column1), Math.Max(a.row2, b.row2), Math.Max(a.column2, b.column2), 0);
        }
    }

    /// <summary>
    /// A block of cells; Rows and Columns count its rows or columns.
    /// </summary>
    public class Range
    {
        private readonly Worksheet sheet;
        internal readonly int row1, column1, row2, column2;
        private readonly int by;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2, int by)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
            this.by = by;
        }

        public Range Rows
        {
            get { return new Range(sheet, row1, column1, row2, column2, 1); }
        }

        public Range Columns
        {
            get { return new Range(sheet, row1, column1, row2, column2, 2); }
        }

        public int Count
        {
            get { return by == 1 ? row2 - row1 + 1 : by == 2 ? column2 - column1 + 1 : (row2 - row1 + 1) * (column2 - column1 + 1); }
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = row1 + Convert.ToInt32(RowIndex) - 1;
                int c = column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c, 0);
            }
        }

        public object Text
        {
            get { return sheet.text(row1, column1); }
        }
    }
}
