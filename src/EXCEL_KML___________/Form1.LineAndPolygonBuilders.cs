/*
 * Turns the rows of dataGridView1 into KML text: line segments, one line string per row, or
 * polygons, plus one bridge line per file between two sets of stored points. Each builder first
 * copies the form's column choices into Form1 fields and clears the shared buffers (kmldata,
 * linecolcet, linestyletxt and the three checked-column lists). It then walks the grid, adding
 * style text to linestyletxt and placemark text to linecolcet. The flags isSameColumn, isSameRow
 * and isinsamexls pick which row layout is read. The two "return" methods hand back styles
 * followed by placemarks with no document wrapper, while createlinesegment and createpolygon wrap
 * that text in kmlstartconname plus a closing Document and kml tag and write it to a .kml file.
 * Because the buffers are fields, each call throws away what the previous call built.
 */
using System;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本高尔夫
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns style text followed by placemark text for lines, without writing a file. Unlike
        /// createlinesegment, the three layout blocks here are separate ifs, so every flag that is
        /// set adds its own placemarks. For example, with isSameColumn and isinsamexls both true,
        /// the result holds the paired segments, one linestyle entry per filled row and the
        /// lineshare style.
        /// </summary>
        public string createlinesegmentnewreturn()
        {
            #region 取得参数
            // Convert.ToInt32 throws FormatException on empty or non-numeric text, so a bad entry
            // stops the method before any buffer below is cleared.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // The box holds a row number; one is taken off here and another at each loop start, so
            // entering 3 makes the loops begin at grid row 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//文件中的数据表的经纬度开始行
            // SelectedIndex is used directly as a grid column index and is -1 when nothing is
            // selected, so every box read by the active layout needs a selection before its column
            // is indexed.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;// 经度数据值
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//纬度数据值
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;//普通模式icon图像比例文件在excel中的列标
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;//普通模式icon图像文件在excel中的列标
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;//高亮模式icon图像颜色文件在excel中的列标
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;//高亮模式icon图像比例文件在excel中的列标
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;//高亮模式icon图像文件在excel中的列标
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;//普通模式icon标签比例文件在excel中的列标
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//高亮模式icon标签比例文件在excel中的列标
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;//高亮模式icon标签颜色文件在excel中的列标
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;//普通模式线条颜色的列标值
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;//普通模式线条比例的列标值
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;//高亮模式线条颜色的列标值
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;//高亮模式线条比例的列标值
            LineHight = comboBoxLineHight.SelectedIndex;//线条高度的列标值--标点模式
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;//文件中的经纬度数据值 新加
            LineHightMode = comboBox1LineMode.SelectedIndex;//线条高度模式
            #endregion
            #region 变量初始化
            // Clearing here keeps the checked columns of a previous call from being added twice,
            // because these lists are fields shared by all builders.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            #endregion

            #region 标记模式
            // Stores the position of each checked item as a string. The description list is turned
            // back into a grid column index with Convert.ToInt32 further down, so item b stands
            // for grid column b.
            for (int b = 0; b < IconNameColumns.Items.Count; b++)
            {
                if (IconNameColumns.GetItemChecked(b))
                {
                    pointnamearray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerTextColumns.Items.Count; b++)
            {
                if (IconInnerTextColumns.GetItemChecked(b))
                {
                    pointdescriptionarray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerImageColumns.Items.Count; b++)
            {
                if (IconInnerImageColumns.GetItemChecked(b))
                {
                    pointpicturearray.Add(b.ToString());
                }
            }

            #endregion

            // Unless isreg is set, every description starts with Form1.advertisement; when it is
            // set, descriptions start empty.
            string description = Form1.advertisement;
            if (isreg)
            {
                description = "";
            }
            #region 相同字段模式配置
            if (isSameColumn)
            {
                // Each filled row is joined to the next one. Example: with RowCount 6 and a first
                // index of 0, index runs from 0 to 3, giving the pairs (0,1) through (3,4), and
                // row 5 is never read.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount - 2); index++)
                {
                    // Only the start longitude is tested for null, while blank text is tested on
                    // both rows. A null cell among the others, or a null next-row cell, throws
                    // on ToString. Four consecutive filled rows give three segments.
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LongitudeColumn, index + 1].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index + 1].Value.ToString().Trim() != ""))
                    {
                        // Both ends take the height from LineHightNumbericUpdown as the third
                        // value of the KML lon,lat,alt tuple, with one space between the two
                        // tuples. The altitude mode is the visible text of LineModecomboBox1, not
                        // a cell value. The name joins the two point names with 到.
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "到" + creatpointname(index + 1) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[LongitudeColumn, index + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, index + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        // kmldata only holds the current placemark; linecolcet collects all of
                        // them in grid order.
                        this.linecolcet += this.kmldata;
                    }
                }
            }
            #endregion

            #region 相同Excel模式配置
            if (this.isinsamexls)
            {
                // In this layout the LonLatColumn cell holds a whole coordinate list, so each
                // non-blank row becomes one line string of its own, and the loop runs to the last
                // grid row.
                for (int index = LonLatStartRow - 1; index < this.dataGridView1.RowCount; index++)
                {
                    if ((dataGridView1[LonLatColumn, index].Value != null) && (dataGridView1[LonLatColumn, index].Value.ToString().Trim() != ""))
                    {
                        for (int k = 0; k < pointdescriptionarray.Count; k++)
                        {
                            // Each checked description column adds an hr element holding its
                            // header text, a colon and this row's value. With two columns checked,
                            // the description is the starting text followed by two such elements.
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[k])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[k]), index].Value.ToString() + "</hr>";
                        }
                        // The style id carries the row index so that the styleUrl below,
                        // "#linestyle" plus the same index, points at this row's style. The colors
                        // and widths are taken from this row's cells in the chosen line columns.
                        linestyletxt += cr.creatlinearraystyle("linestyle" + index.ToString(), dataGridView1[NormalLineColor, index].Value.ToString(), dataGridView1[NormalLineScale, index].Value.ToString(), dataGridView1[HighlightLineColor, index].Value.ToString(), dataGridView1[HighlightLineScale, index].Value.ToString());
                        // Here the altitude mode is read from the row's cell in the LineHightMode
                        // column instead of the combo box, and the coordinate cell text is copied
                        // unchanged.
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#linestyle" + index.ToString() + "</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + dataGridView1[LineHightMode, index].Value.ToString() + "</altitudeMode>" + "<coordinates>" + dataGridView1[LonLatColumn, index].Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;

                    }
                    // Resets the description for the next row so that one row's header:value pairs
                    // do not carry into the next. This also runs for blank rows.
                    description = Form1.advertisement;
                }
            }
            #endregion

            #region 相同行模式配置
            if (isSameRow)
            {
                // Each row holds a whole segment: the start comes from the longitude and latitude
                // columns, the end from endLongitudeColumn and endLatitudeColumn. Only the start
                // cells are checked for blank text.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount); index++)
                {
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != ""))
                    {
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[endLongitudeColumn, index].Value.ToString() + "," + dataGridView1[endLatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;
                    }
                }
            }
            // When either shared mode is on, the single "lineshare" style that the shared-mode
            // placemarks point to is added after the per-row styles built above.
            if (isSameColumn || isSameRow)
            {
                // This style's colors come from the button backgrounds through ToHexColor and its
                // widths from the numeric boxes, so lineshare does not depend on any grid cell.
                this.linestyletxt += cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }
            #endregion
            // Styles come first, then placemarks; the caller supplies the surrounding document.
            return this.linestyletxt + this.linecolcet;
        }
        /// <summary>
        /// Builds the same segments as createlinesegmentnewreturn and writes them to a file. Only
        /// two layouts are read: same-column when isSameColumn is set, same-row otherwise.
        /// isSameRow and isinsamexls are not consulted, and lineshare is the only style written.
        /// </summary>
        public void createlinesegment(string savefilename)
        {
            #region 取得参数
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//文件中的数据表的经纬度开始行
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;// 经度数据值
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//纬度数据值
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;//普通模式icon图像比例文件在excel中的列标
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;//普通模式icon图像文件在excel中的列标
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;//高亮模式icon图像颜色文件在excel中的列标
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;//高亮模式icon图像比例文件在excel中的列标
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;//高亮模式icon图像文件在excel中的列标
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;//普通模式icon标签比例文件在excel中的列标
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//高亮模式icon标签比例文件在excel中的列标
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;//高亮模式icon标签颜色文件在excel中的列标
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;//普通模式线条颜色的列标值
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;//普通模式线条比例的列标值
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;//高亮模式线条颜色的列标值
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;//高亮模式线条比例的列标值
            #endregion
            #region 变量初始化
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            #endregion

            #region 标记模式
            for (int b = 0; b < IconNameColumns.Items.Count; b++)
            {
                if (IconNameColumns.GetItemChecked(b))
                {
                    pointnamearray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerTextColumns.Items.Count; b++)
            {
                if (IconInnerTextColumns.GetItemChecked(b))
                {
                    pointdescriptionarray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerImageColumns.Items.Count; b++)
            {
                if (IconInnerImageColumns.GetItemChecked(b))
                {
                    pointpicturearray.Add(b.ToString());
                }
            }
            #endregion

            // Same starting text rule as in the other builders: advertisement unless isreg is set.
            string description = Form1.advertisement;
            if (isreg)
            {
                description = "";
            }
            #region 相同字段模式配置
            if (isSameColumn)
            {
                // Same pairing as above: row index is joined to index + 1, and the last grid row
                // is not read.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount - 2); index++)
                {
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LongitudeColumn, index + 1].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index + 1].Value.ToString().Trim() != ""))
                    {
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "到" + creatpointname(index + 1) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[LongitudeColumn, index + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, index + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;
                    }
                }
            }
            #endregion

            #region 相同行模式配置
            else
            {
                // This branch runs whenever isSameColumn is false, so unless that flag is set, the
                // start and end column boxes must hold valid selections.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount); index++)
                {
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != ""))
                    {
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[endLongitudeColumn, index].Value.ToString() + "," + dataGridView1[endLatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;
                    }
                }
            }

            // Assigned rather than appended; since linestyletxt was cleared above, the file holds
            // exactly one style, lineshare.
            this.linestyletxt = cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());

            #endregion

            // Path.GetExtension returns the extension with its dot and the comparison is
            // case-sensitive, so "out.txt" becomes "out.txt.kml" and "out.KML" becomes
            // "out.KML.kml".
            if (Path.GetExtension(savefilename) != ".kml")
            {
                savefilename += ".kml";
            }
            // The document name is the saved path without its last extension, so "out.txt.kml" is
            // named "out.txt". It is written between kmlstartconname and the closing name tag, and
            // File.WriteAllText replaces any existing file.
            File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + this.linestyletxt + this.linecolcet + "</Document></kml>");
        }
        /// <summary>
        /// 生成面状对象
        /// </summary>
        public void createpolygon(string savefilename)
        {
            // Writes polygons to a file chosen in saveFileDialog1; the savefilename argument is
            // replaced by the dialog's choice. When cantuse is set, a message box is shown and
            // nothing else runs, not even the parameter reads.
            if (this.cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            // Besides the line columns, the polygon column choices below are read; the same-Excel
            // block uses the coordinate, altitude, outline color, outline width and fill color
            // columns.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//文件中的数据表的经纬度开始行
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;// 经度数据值
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//纬度数据值
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;//普通模式icon图像比例文件在excel中的列标
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;//普通模式icon图像文件在excel中的列标
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;//高亮模式icon图像颜色文件在excel中的列标
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;//高亮模式icon图像比例文件在excel中的列标
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;//高亮模式icon图像文件在excel中的列标
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;//普通模式icon标签比例文件在excel中的列标
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//高亮模式icon标签比例文件在excel中的列标
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;//高亮模式icon标签颜色文件在excel中的列标
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;//普通模式线条颜色的列标值
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;//普通模式线条比例的列标值
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;//高亮模式线条颜色的列标值
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;//高亮模式线条比例的列标值
            LineHight = comboBoxLineHight.SelectedIndex;//线条高度的列标值--标点模式
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;//文件中的经纬度数据值 新加
            LineHightMode = comboBox1LineMode.SelectedIndex;//线条高度模式
            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;//面状对象高度
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;//描述列
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;//面状填充颜色列号
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;//名称列
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;//面状对象坐标列
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;//线条颜色列
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;//面状线条宽度列
            #region 变量初始化
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            #endregion

            #region 标记模式
            for (int b = 0; b < IconNameColumns.Items.Count; b++)
            {
                if (IconNameColumns.GetItemChecked(b))
                {
                    pointnamearray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerTextColumns.Items.Count; b++)
            {
                if (IconInnerTextColumns.GetItemChecked(b))
                {
                    pointdescriptionarray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerImageColumns.Items.Count; b++)
            {
                if (IconInnerImageColumns.GetItemChecked(b))
                {
                    pointpicturearray.Add(b.ToString());
                }
            }
            #endregion

            // Same starting text rule as in the line builders.
            string description = Form1.advertisement;
            if (isreg)
            {
                description = "";
            }
            #region 相同字段模式配置
            if (isSameColumn)//检测经纬度坐标列是否为相同列
            {
                // Row index is joined to index + 1 as in the line builders, so in this layout the
                // output is line segments, not polygons.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount - 2); index++)
                {
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LongitudeColumn, index + 1].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index + 1].Value.ToString().Trim() != ""))
                    {
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "到" + creatpointname(index + 1) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[LongitudeColumn, index + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, index + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;
                    }
                }
                // The shared style the segments point to, from the line color buttons and boxes.
                this.linestyletxt += cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }
            #endregion

            #region 相同Excel模式配置
            if (this.isinsamexls)
            {
                for (int index = LonLatStartRow - 1; index < this.dataGridView1.RowCount; index++)
                {
                    // Each non-blank cell in LonLatColumn gives one polygon, and its coordinate
                    // text is passed whole to creatpolygonplacemark.
                    if ((dataGridView1[LonLatColumn, index].Value != null) && (dataGridView1[LonLatColumn, index].Value.ToString().Trim() != ""))
                    {
                        // Adds one header:value hr element per checked description column, as in
                        // the line builder.
                        for (int k = 0; k < pointdescriptionarray.Count; k++)
                        {
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[k])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[k]), index].Value.ToString() + "</hr>";
                        }
                        // creatpolygonStyle receives this row's outline color, outline width and
                        // fill color cells; its id matches the style name passed to
                        // creatpolygonplacemark on the next line.
                        linestyletxt += creatpolygonStyle("polygonstyle" + index.ToString(), dataGridView1[PolygonOuterLineColor, index].Value.ToString(), dataGridView1[PolygonOuterLineWidth, index].Value.ToString(), dataGridView1[PolygonFillColor, index].Value.ToString());
                        // Besides the name, description and style id, the row's PolygonAltitude
                        // cell and its coordinate text are passed on.
                        this.kmldata = creatpolygonplacemark(creatpointname(index), description, "polygonstyle" + index.ToString(), dataGridView1[PolygonAltitude, index].Value.ToString(), dataGridView1[LonLatColumn, index].Value.ToString());
                        this.linecolcet += this.kmldata;
                        // After the first filled row the description starts from null, and string
                        // concatenation treats null as empty, so later rows carry only their own
                        // header:value pairs without the advertisement text.
                        description = null;
                    }
                }
            }
            #endregion

            // If the dialog is cancelled nothing is written, and the built text stays in
            // linestyletxt and linecolcet.
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                savefilename = saveFileDialog1.FileName;
                if (Path.GetExtension(savefilename) != ".kml")
                {
                    savefilename += ".kml";
                }
                // The name inside the file comes from the dialog's FileName rather than the
                // adjusted path, so choosing "out.txt" writes "out.txt.kml" with the name "out".
                File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + this.linestyletxt + this.linecolcet + "</Document></kml>");
            }
        }
        /// <summary>
        /// 生成面状对象
        /// </summary>
        public string createpolygonreturn()
        {
            // Returns the same segment and polygon text as createpolygon, without the cantuse
            // check, the dialog or a file, so the caller gets styles followed by placemarks to
            // place in its own document.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//文件中的数据表的经纬度开始行
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;// 经度数据值
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//纬度数据值
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;//普通模式icon图像比例文件在excel中的列标
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;//普通模式icon图像文件在excel中的列标
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;//高亮模式icon图像颜色文件在excel中的列标
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;//高亮模式icon图像比例文件在excel中的列标
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;//高亮模式icon图像文件在excel中的列标
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;//普通模式icon标签比例文件在excel中的列标
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;//普通模式icon图像颜色文件在excel中的列标
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//高亮模式icon标签比例文件在excel中的列标
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;//高亮模式icon标签颜色文件在excel中的列标
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;//普通模式线条颜色的列标值
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;//普通模式线条比例的列标值
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;//高亮模式线条颜色的列标值
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;//高亮模式线条比例的列标值
            LineHight = comboBoxLineHight.SelectedIndex;//线条高度的列标值--标点模式
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;//文件中的经纬度数据值 新加
            LineHightMode = comboBox1LineMode.SelectedIndex;//线条高度模式
            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;//面状对象高度
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;//描述列
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;//面状填充颜色列号
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;//名称列
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;//面状对象坐标列
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;//线条颜色列
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;//面状线条宽度列
            #region 变量初始化
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            #endregion

            #region 标记模式
            for (int b = 0; b < IconNameColumns.Items.Count; b++)
            {
                if (IconNameColumns.GetItemChecked(b))
                {
                    pointnamearray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerTextColumns.Items.Count; b++)
            {
                if (IconInnerTextColumns.GetItemChecked(b))
                {
                    pointdescriptionarray.Add(b.ToString());
                }
            }
            for (int b = 0; b < IconInnerImageColumns.Items.Count; b++)
            {
                if (IconInnerImageColumns.GetItemChecked(b))
                {
                    pointpicturearray.Add(b.ToString());
                }
            }
            #endregion

            // Starting text: advertisement unless isreg is set.
            string description = Form1.advertisement;
            if (isreg)
            {
                description = "";
            }
            #region 相同字段模式配置
            if (isSameColumn)//检测经纬度坐标列是否为相同列
            {
                // Pairs row index with index + 1, stopping before the last grid row, as in the
                // other builders.
                for (int index = LonLatStartRow - 1; index < (this.dataGridView1.RowCount - 2); index++)
                {
                    if ((dataGridView1[LongitudeColumn, index].Value != null) && (dataGridView1[LongitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index].Value.ToString().Trim() != "") && (dataGridView1[LongitudeColumn, index + 1].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, index + 1].Value.ToString().Trim() != ""))
                    {
                        this.kmldata = "<Placemark>" + "<name>" + creatpointname(index) + "到" + creatpointname(index + 1) + "</name>" + "<description>" + description + "</description>" + "<styleUrl>#lineshare</styleUrl>" + "<LineString>" + "<tessellate>1</tessellate>" + "<altitudeMode>" + LineModecomboBox1.Text + "</altitudeMode>" + "<coordinates>" + dataGridView1[LongitudeColumn, index].Value.ToString() + "," + dataGridView1[LatitudeColumn, index].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " " + dataGridView1[LongitudeColumn, index + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, index + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "</coordinates>" + "</LineString>" + "</Placemark>";
                        this.linecolcet += this.kmldata;
                    }
                }
                // The shared style the segments point to, from the line color buttons and boxes.
                this.linestyletxt += cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }
            #endregion

            #region 相同Excel模式配置
            if (this.isinsamexls)
            {
                for (int index = LonLatStartRow - 1; index < this.dataGridView1.RowCount; index++)
                {
                    // Only a null or blank coordinate cell skips a row; every other column read
                    // for the row must hold a value.
                    if ((dataGridView1[LonLatColumn, index].Value != null) && (dataGridView1[LonLatColumn, index].Value.ToString().Trim() != ""))
                    {
                        for (int k = 0; k < pointdescriptionarray.Count; k++)
                        {
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[k])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[k]), index].Value.ToString() + "</hr>";
                        }
                        // The row's style id and the id given to the placemark on the next line
                        // are built from the same index, so each polygon points at its own style.
                        linestyletxt += creatpolygonStyle("polygonstyle" + index.ToString(), dataGridView1[PolygonOuterLineColor, index].Value.ToString(), dataGridView1[PolygonOuterLineWidth, index].Value.ToString(), dataGridView1[PolygonFillColor, index].Value.ToString());
                        this.kmldata = creatpolygonplacemark(creatpointname(index), description, "polygonstyle" + index.ToString(), dataGridView1[PolygonAltitude, index].Value.ToString(), dataGridView1[LonLatColumn, index].Value.ToString());
                        this.linecolcet += this.kmldata;
                        // Each following row starts again from Form1.advertisement.
                        description = Form1.advertisement;
                    }
                }
            }
            #endregion

            // linecolcet is appended to row by row in this method, so it holds every line and
            // polygon placemark built above.
            return this.linestyletxt + this.linecolcet;
        }
        /// <summary>
        /// 生成桥接线段
        /// </summary>
        /// <param name="targetdirectory"></param>
        public void createbridge(string targetdirectory)
        {
            // For each tag in xlsnametag, looks up its trimmed text in firstxlsname and, when it
            // is found, writes one KML file holding a single line. startlon and startlat are read
            // at the tag's position k, and firstlon and firstlat at the match's position, so each
            // of these lists has to stay aligned with its name list.
            for (int k = 0; k < xlsnametag.Count; k++)
            {
                // The lookup result goes into the shared field index, not a local, so after the
                // call it holds the last lookup. The tag is trimmed but the entries are compared
                // as stored, and a tag with no match gives -1 and is skipped.
                index = firstxlsname.IndexOf(xlsnametag[k].ToString().Trim());
                if (index != -1)
                {
                    // Both ends get altitude 0 in the lon,lat,alt form. The first three arguments
                    // are empty strings, and the line text is placed between cr.pointandlinehead
                    // and cr.pointandlineend.
                    string alldata = cr.pointandlinehead + cr.creatsimpleline("", "", "", startlon[k].ToString() + "," + startlat[k].ToString() + ",0 " + firstlon[index].ToString() + "," + firstlat[index].ToString() + ",0") + cr.pointandlineend;
                    // Files are numbered by k, so unmatched tags leave gaps: if only tags 0 and 2
                    // match, bridage0.kml and bridage2.kml are written. The directory and file
                    // name are joined with a backslash, and an existing file of the same name is
                    // replaced.
                    File.WriteAllText(targetdirectory + "\\bridage" + k.ToString() + ".kml", alldata);
                }
            }
        }
    }
}
