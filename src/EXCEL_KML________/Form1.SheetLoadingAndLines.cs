/*
 * Loads workbook sheets or a CSV file into dataGridView1, rebuilds every column-picker control
 * from the grid's headers, and writes line KML files from the chosen longitude and latitude
 * columns. After any reload, initializeSettingFromDataGridView has to run so that combo box
 * positions line up with grid columns, because the line builders use SelectedIndex directly as a
 * column index. The line builders share form fields such as LonLatStartRow and the KML fragment
 * strings. They wrap these around a coordinate list holding one "lon,lat,height" line per row.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本
{
    partial class Form1
    {
        /// <summary>
        /// 打开工作簿的第一个工作表，并在listBox1中列出全部工作表名。
        /// </summary>
        public void GetDataFromExcelWithAppointSheetName(string path)
        {
            // The list is cleared first so that sheet names from an earlier workbook do not
            // remain, and then the first sheet is shown.
            this.listBox1.Items.Clear();
            this.listBox1.Items.AddRange(读取EXCEL.工作簿读取.GetSheetNames(path));
            GetDataFromExcelWithAppointSheetName(path, 0);
        }

        /// <summary>
        /// 打开工作簿中指定序号的工作表到表格，首行为列名。
        /// </summary>
        public void GetDataFromExcelWithAppointSheetName(string path, int sheet)
        {
            读取EXCEL.工作簿读取.绑定(this.dataGridView1, 读取EXCEL.工作簿读取.ReadSheet(path, sheet));
        }

        /// <summary>
        /// 打开csv文件到表格，首行为列名。
        /// </summary>
        public void GetDataSetFromCSV(string folder, string file)
        {
            // A CSV file goes through the same reader as a workbook and is read as sheet 0.
            读取EXCEL.工作簿读取.绑定(this.dataGridView1, 读取EXCEL.工作簿读取.ReadSheet(Path.Combine(folder, file), 0));
        }

        /// <summary>
        /// 表格重新载入后（换工作表、合并数据库、查询）：补上替补的"无"列，按列名重新填充各下拉列表和复选框，
        /// 并像openxlsbuttonclic一样默认选中"无"。
        /// </summary>
        public void initializeSettingFromDataGridView(DataGridView dgv)
        {
            DataTable table = dgv.DataSource as DataTable;
            if (table != null && !table.Columns.Contains("无"))
            {
                // Detaching and reattaching the table rebinds the grid, so the added column shows
                // up as a grid column and the header loop below sees it.
                dgv.DataSource = null;
                table.Columns.Add("无");//创建一个替补用的空列
                dgv.DataSource = table;
            }
            // Only this first group gets 无 selected at the end. The boxes in the second group are
            // left with no selection after being refilled.
            ComboBox[] selectnone = { LatitudeColumncomboBox1, LongitudeColumncomboBox1, NormalIconColorcomboBox7, NormalIconHrefcomboBox5, NormalIconScalcomboBox6, NormalLabelColorcomboBox1, NormalLabelScalcomboBox3, HighlightIconColorcomboBox9, HighlightIconHrefcomboBox4, HighlightIconScalecomboBox8, HighlightLabelColorcomboBox11, HighlightLabelScalecomboBox10, NormalLineColorcomboBox13, NormalLineScalecomboBox12, HighlightLineColorcomboBox15, HightlightLineScalecomboBox14, ModelColumnscomboBox1, comboBox1kindtag };
            ComboBox[] others = { comboBoxLineHight, comboBox1LineMode, comboBox1LonLatarray, LatitudeColumncomboBox2, LongitudeColumncomboBox2, comboBoxPairStyle, comboBoxNormalStyrl, comboBoxHightligtStyle, comboBoxPairStyletag, comboBox1PolygonName, comboBox1PolygonDes, comboBox2PolygonOuter, comboBox3PolygonOutColor, comboBox4PolygonAltitude, comboBox5PolyonLineWidth, comboBox6PolorFillColor, comboBox1半径, comboBox2高度, comboBox3方向角, comboBox4半功率角, comboBox5倾角, comboBox1, targetexcelnamecomboBox1 };
            ListBox[] lists = { IconNameColumns, IconInnerTextColumns, IconInnerImageColumns, targetexcelname, checkedListBoxTable };
            foreach (ComboBox c in selectnone) c.Items.Clear();
            foreach (ComboBox c in others) c.Items.Clear();
            foreach (ListBox l in lists) l.Items.Clear();
            // Headers are added in column order, so item index i equals grid column i.
            // SelectedIndex and the checked-index lists rely on this. A header cell whose value is
            // null makes ToString throw.
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                string head = dgv.Columns[i].HeaderCell.Value.ToString();
                foreach (ComboBox c in selectnone) c.Items.Add(head);
                foreach (ComboBox c in others) c.Items.Add(head);
                foreach (ListBox l in lists) l.Items.Add(head);
            }
            // If the grid has no 无 column, IndexOf returns -1, which leaves the box with no
            // selection.
            foreach (ComboBox c in selectnone) c.SelectedIndex = c.Items.IndexOf("无");
            this.isXlsFileOpen = true;
        }

        /// <summary>
        /// 连续的线条：所有数据行连成一条线（高度LineHightNumbericUpdown），保存到savefilename。
        /// </summary>
        public void creatline(string savefilename)
        {
            // textBox6 must hold an integer, or Convert.ToInt32 throws before any file is touched.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            string cooridbuffer = "";
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
            {
                // Rows with blank longitude or latitude text are skipped. Only the longitude cell
                // is null-checked, so a null latitude value throws.
                if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                {
                    // Example: longitude 116.3, latitude 39.9 and height 10 give the line
                    // "116.3,39.9,10" followed by CRLF.
                    cooridbuffer += dataGridView1[LongitudeColumn, i].Value + "," + dataGridView1[LatitudeColumn, i].Value + "," + LineHightNumbericUpdown.Value + "\r\n";
                }
            }
            // The style id ABC must match the ABC reference written into the placemark on the next
            // line.
            linestyletxt = cr.creatlinearraystyle("ABC", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            kmldata = conplacemarkname + Path.GetFileNameWithoutExtension(savefilename) + condescriptiontxt + (isreg ? "" : advertisement) + descriptionconid + "ABC" + conaltitudemode + LineModecomboBox1.Text + linemodend + cooridbuffer + lineplaceend;
            // The save path's file name without extension names both the document and the
            // placemark.
            File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + linestyletxt + kmldata + kmlend);
        }

        /// <summary>
        /// 三色线：所有数据行连成三条线，各用自己的颜色和高度（line1/2/3Height），以name命名，经saveFileDialog1保存。
        /// </summary>
        public void createThreedLine(Color color1, Color color2, Color color3, string name)
        {
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            Color[] colors = { color1, color2, color3 };
            NumericUpDown[] heights = { line1HeightnumericUpDown16, line2HeightnumericUpDown17, line3HeightnumericUpDown18 };
            string styles = "", lines = "";
            // The same rows are read three times. Only the height taken from heights[k] differs
            // between the three lines.
            for (int k = 0; k < 3; k++)
            {
                string coords = "";
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
                {
                    if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                    {
                        coords += dataGridView1[LongitudeColumn, i].Value + "," + dataGridView1[LatitudeColumn, i].Value + "," + heights[k].Value + "\r\n";
                    }
                }
                // The ids line0, line1 and line2 built here are the ones each placemark refers to
                // on the next line.
                styles += conlineid + "line" + k + lineconcolor + ToHexColor(colors[k]) + lineconwidth + NormalLineScalnumericUpDown6.Value + linestyleend;
                // Placemarks are named name1 to name3, and the altitude mode is fixed to
                // relativeToGround, unlike creatline, which takes it from LineModecomboBox1.
                lines += conplacemarkname + name + (k + 1) + condescriptiontxt + descriptionconid + "line" + k + conaltitudemode + "relativeToGround" + linemodend + coords + lineplaceend;
            }
            // Nothing is written when the dialog is cancelled.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string savepath = saveFileDialog1.FileName;
                // The comparison is case-sensitive, so a path ending in .KML gets .kml appended.
                if (Path.GetExtension(savepath) != ".kml")
                {
                    savepath += ".kml";
                }
                File.WriteAllText(savepath, kmlstartconname + name + "</name>" + styles + lines + kmlend);
            }
        }

        /// <summary>
        /// 角度转弧度
        /// </summary>
        private static double rad(double d)
        {
            // Example: 90 degrees gives 90 × π / 180 ≈ 1.5708.
            return d * Math.PI / 180.0;
        }
    }
}
