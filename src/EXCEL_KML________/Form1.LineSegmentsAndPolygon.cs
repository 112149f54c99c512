/*
 * Builds KML line-segment and polygon markup from the rows of dataGridView1, using the column
 * choices made in the form's combo boxes and checked list boxes. Each method copies those
 * selections into shared Form fields and empties the shared accumulators kmldata, linecolcet and
 * linestyletxt. It then refills the three checked-column lists and walks the grid rows in
 * whichever modes isSameColumn, isinsamexls and isSameRow switch on. Style elements collect in
 * linestyletxt and placemarks in linecolcet. The writing methods put both, styles first, between
 * kmlstartconname plus a document name and the closing Document and kml tags, while
 * createlinesegmentnewreturn returns the bare concatenation. Because every method resets and
 * refills the same fields, each call replaces what the previous call built.
 */
using System;
using System.Management;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Data.OleDb;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {

        #region kmlpointdef点线面生成变量定义
        /// <summary>
        /// Index of every checked item in IconNameColumns, kept as a string; cleared and refilled
        /// at the start of every method here, before any placemark name is built.
        /// </summary>
        public System.Collections.ArrayList pointnamearray; //用来存选择的用来生成点名称的字段
        /// <summary>
        /// Indices are parsed back with Convert.ToInt32 and used directly as dataGridView1 column
        /// indices when descriptions are built.
        /// </summary>
        public System.Collections.ArrayList pointdescriptionarray;//用来存选择的用来生成点描述的字段

        /// <summary>
        /// Filled from IconInnerImageColumns in the same way as the two lists above.
        /// </summary>
        public System.Collections.ArrayList pointpicturearray;//用来存选择的用来生成图片的字段
        /// <summary>
        /// Its creatlinearraystyle builds the line style elements appended to linestyletxt, both
        /// the per-row linestyle styles and the shared lineshare style.
        /// </summary>
        private 读取EXCEL.creatsimplepointarray cr;//引用kml点集的工具类 
        /// <summary>
        /// Set to true at the start of every method in this file.
        /// </summary>
        private bool sameicon;//点用相同图标
        /// <summary>
        /// When true, row j and row j+1 of the same longitude and latitude columns are joined into
        /// one segment.
        /// </summary>
        private bool isSameColumn;
        #endregion

        #region kmlPac方向线生成xml文件相关函数集
        /// <summary>
        /// Builds segment placemarks for every enabled mode, then asks for a path through
        /// saveFileDialog1 and writes a whole KML document; nothing is written if the dialog is
        /// cancelled.
        /// </summary>
        public void createlinesegmentnew(string savefilename)
        {


            // Disabled before the try so that the finally below re-enables it even when parsing or
            // grid access throws.
            button4.Enabled = false;
            try
            {
            // Convert.ToInt32 throws FormatException on non-numeric text; the finally block still
            // runs.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);//经纬度字段开始列数
            // The typed row number minus one, and the loops start one lower again at
            // LonLatStartRow - 1, so typing 3 gives LonLatStartRow 2 and a first grid row index of
            // 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//经纬度的开始行数
            // SelectedIndex is used directly as a dataGridView1 column index, so combo items must
            // follow grid column order; an unselected combo gives -1, which throws as soon as that
            // column is read.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//获取是经度列的索引，重复看选择经纬度格式
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//获取纬度的开始列，
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;//结束经度
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;//结束纬度
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//点名称高亮比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            LineHight = comboBoxLineHight.SelectedIndex;
            // Column whose cell holds a complete coordinates string, copied as-is in the
            // isinsamexls mode.
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            // Column whose cell gives each row's altitude mode text in the isinsamexls mode.
            LineHightMode = comboBox1LineMode.SelectedIndex;


            // Emptying every accumulator keeps a second run from appending to the first run's
            // output.
            this.pointnamearray.Clear();//存储点名称集合的序号
            this.pointdescriptionarray.Clear();//存储点描述集合的序数
            this.pointpicturearray.Clear();//点个性化图标集合列数
            this.kmldata = "";
            this.linecolcet = "";
            this.linestyletxt = "";//存储点的外观集合
            sameicon = true;//是否选用相同的图标 
            int i;
            // Item positions in the checked list boxes are taken as grid column indices, so the
            // lists must show the columns in grid order.
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());//添加文件名说列添加到集合

                }
            }
            int sai;
            for (sai = 0; sai < IconInnerTextColumns.Items.Count; sai++)
            {
                if (IconInnerTextColumns.GetItemChecked(sai))
                {
                    pointdescriptionarray.Add(sai.ToString());//添加图片内则说明字段列
                }
            }
            int j;
            for (j = 0; j < IconInnerImageColumns.Items.Count; j++)
            {
                if (IconInnerImageColumns.GetItemChecked(j))
                {
                    pointpicturearray.Add(j.ToString());//添加图片字段列集合生成
                }
            }
            string description = "";
            // description is the text placed after condescriptiontxt in each placemark; it starts
            // as advertisement unless isreg is set.
            if (!isreg)
            {
                description += advertisement;//不是商业用户就添加广告
            }

            //下面添加方向线
            if (isSameColumn)
            {
                // Row j is paired with row j+1, so the last j is RowCount - 3; with textBox6 = 3
                // and RowCount = 10, the pairs run (1,2) through (7,8).
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount - 2; j++)
                {

                    // Convert.ToString gives an empty string for a null cell, so null and blank
                    // cells both fail the test; a blank row k drops both pairs (k-1,k) and
                    // (k,k+1).
                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LongitudeColumn, j + 1].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j + 1].Value).Trim() != "")
                    {
                        // The name joins both point names with the character 到. Each point is
                        // written as longitude,latitude,height, with the height from
                        // LineHightNumbericUpdown and a space between the two points. The altitude
                        // mode is the text of LineModecomboBox1, and every placemark refers to the
                        // shared lineshare style.
                        kmldata = conplacemarkname + creatpointname(j) + "到" + creatpointname(j + 1) + condescriptiontxt + description +
                    "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                    dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                    " " +

                    dataGridView1[LongitudeColumn, j + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, j + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        // linecolcet collects all placemarks, while kmldata holds only the latest
                        // one.
                        linecolcet += kmldata;

                    }
                }

            }
            // Each row forms a complete line by itself: coordinates, altitude mode and all four
            // style values come from that row's cells, and each row gets its own style.
            if (isinsamexls)
            {
                // Unlike the pair loop, this runs through the last grid row.
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    // Only a row whose coordinates cell is non-null and not blank produces a
                    // placemark.
                    if (dataGridView1[LonLatColumn, j].Value != null && dataGridView1[LonLatColumn, j].Value.ToString().Trim() != "")
                    {
                        // Appends one <hr>header:value</hr> piece for each checked description
                        // column, taking the header text from the grid column header; a null
                        // header or cell value throws here.
                        for (int jj = 0; jj < pointdescriptionarray.Count; jj++)
                        {
                            description += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[jj])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[jj]), j].Value.ToString() + "</hr>";//把需要添加说明的字段添加进去
                        }

                        //以上信息添加进去  
                        //添加线段图
                        linestyletxt += cr.creatlinearraystyle("linestyle" + j.ToString(), dataGridView1[NormalLineColor, j].Value.ToString(), dataGridView1[NormalLineScale, j].Value.ToString(), dataGridView1[HighlightLineColor, j].Value.ToString(), dataGridView1[HighlightLineScale, j].Value.ToString());
                        // The style id is linestyle plus the row index, so row 5 gives linestyle5,
                        // the same id just added to linestyletxt; altitude mode and coordinates
                        // are copied as text from the row.
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + description +
                                     "</description><styleUrl>#linestyle" + j.ToString() +
                                     conaltitudemode + dataGridView1[LineHightMode, j].Value.ToString() + linemodend + dataGridView1[LonLatColumn, j].Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }
                    // Runs for every row, kept or skipped, so the advertisement prefix reaches
                    // only the loop's first row if that row is kept, and the isSameRow loop below
                    // starts from an empty description.
                    description = "";
                }

            }

            // Uses the description as left by the modes above.
            if (isSameRow)
            {

                // Each row gives one segment. The start point comes from the start longitude and
                // latitude columns and the end point from the end columns of the same row. A row
                // with any of the four cells empty is skipped.
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLatitudeColumn, j].Value).Trim() != "")
                    {
                        //添加线段图 
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + description +
                  "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                  dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                  " " +
                  dataGridView1[endLongitudeColumn, j].Value.ToString() + "," + dataGridView1[endLatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }

                }
            }



            // The lineshare style is added once, and only when a mode that refers to it ran; its
            // colours come from button backgrounds through ToHexColor and its widths from the
            // numeric up-downs, not from the grid.
            if (isSameColumn || isSameRow)
            {
                linestyletxt += cr.creatlinearraystyle("lineshare", this.ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), this.ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }

            //打开对话框，提示用户需要进行保存的操作   

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string savepath = saveFileDialog1.FileName;
                // The comparison is case-sensitive: a.kml is kept, a.KML becomes a.KML.kml, and a
                // name with no extension gets .kml added.
                if (Path.GetExtension(savepath) != ".kml")
                {
                    savepath += ".kml";
                }
                // The document name is taken from the dialog's FileName, not savepath, so a.KML is
                // written to a.KML.kml but named a; styles come before placemarks, and
                // WriteAllText replaces an existing file.
                File.WriteAllText(savepath, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");

            }
            }
            finally
            {
                button4.Enabled = true;
            }

        }
        #endregion
        #region kml方向线生成代码
        /// <summary>
        /// Runs the same three modes as createlinesegmentnew but leaves button4 alone and neither
        /// opens the dialog nor calls File.WriteAllText. It returns the style elements followed by
        /// the placemarks, without the KML header, document name or closing tags.
        /// </summary>
        public string createlinesegmentnewreturn()
        {


            // There is no try block here, so parse errors propagate to the caller.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);//经纬度字段开始列数
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//经纬度的开始行数
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//获取是经度列的索引，重复看选择经纬度格式
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//获取纬度的开始列，
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;//结束经度
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;//结束纬度
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//点名称高亮比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            LineHight = comboBoxLineHight.SelectedIndex;
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            LineHightMode = comboBox1LineMode.SelectedIndex;


            this.pointnamearray.Clear();//存储点名称集合的序号
            this.pointdescriptionarray.Clear();//存储点描述集合的序数
            this.pointpicturearray.Clear();//点个性化图标集合列数
            this.kmldata = "";
            this.linecolcet = "";
            this.linestyletxt = "";//存储点的外观集合
            sameicon = true;//是否选用相同的图标
            int i;
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());//添加文件名说列添加到集合

                }
            }
            int sai;
            for (sai = 0; sai < IconInnerTextColumns.Items.Count; sai++)
            {
                if (IconInnerTextColumns.GetItemChecked(sai))
                {
                    pointdescriptionarray.Add(sai.ToString());//添加图片内则说明字段列
                }
            }
            int j;
            for (j = 0; j < IconInnerImageColumns.Items.Count; j++)
            {
                if (IconInnerImageColumns.GetItemChecked(j))
                {
                    pointpicturearray.Add(j.ToString());//添加图片字段列集合生成
                }
            }
            string description = "";
            if (!isreg)
            {
                description += advertisement;//不是商业用户就添加广告
            }

            //下面添加方向线

            if (isSameColumn)
            {
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount - 2; j++)
                {

                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LongitudeColumn, j + 1].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j + 1].Value).Trim() != "")
                    {
                        kmldata = conplacemarkname + creatpointname(j) + "到" + creatpointname(j + 1) + condescriptiontxt + description +
                    "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                    dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                    " " +

                    dataGridView1[LongitudeColumn, j + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, j + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;

                    }
                }

            }
            if (isinsamexls)
            {
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    if (dataGridView1[LonLatColumn, j].Value != null && dataGridView1[LonLatColumn, j].Value.ToString().Trim() != "")
                    {
                        for (int jj = 0; jj < pointdescriptionarray.Count; jj++)
                        {
                            description += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[jj])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[jj]), j].Value.ToString() + "</hr>";//把需要添加说明的字段添加进去
                        }

                        //以上信息添加进去  
                        //添加线段图
                        linestyletxt += cr.creatlinearraystyle("linestyle" + j.ToString(), dataGridView1[NormalLineColor, j].Value.ToString(), dataGridView1[NormalLineScale, j].Value.ToString(), dataGridView1[HighlightLineColor, j].Value.ToString(), dataGridView1[HighlightLineScale, j].Value.ToString());
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + description +
                                     "</description><styleUrl>#linestyle" + j.ToString() +
                                     conaltitudemode + dataGridView1[LineHightMode, j].Value.ToString() + linemodend + dataGridView1[LonLatColumn, j].Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }
                    // The description is reset to the advertisement text after every row, whether
                    // or not isreg is set, so later rows and the isSameRow loop all start from
                    // that prefix.
                    description = advertisement;
                }

            }

            if (isSameRow)
            {

                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLatitudeColumn, j].Value).Trim() != "")
                    {
                        //添加线段图
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + description +
                  "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                  dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                  " " +
                  dataGridView1[endLongitudeColumn, j].Value.ToString() + "," + dataGridView1[endLatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }

                }
            }



            if (isSameColumn || isSameRow)
            {
                linestyletxt += cr.creatlinearraystyle("lineshare", this.ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), this.ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }
            // Same order as in the written file: all style elements, then all placemarks.
            return linestyletxt + linecolcet;



        }
        #endregion
        #region 生成方向线文件
        /// <summary>
        /// Writes straight to savefilename with no dialog. Only two modes exist here:
        /// consecutive-row pairs when isSameColumn is set, and the start and end columns of each
        /// row otherwise; isinsamexls and isSameRow are not consulted.
        /// </summary>
        public void createlinesegment(string savefilename)
        {
            // LineHight, LonLatColumn and LineHightMode are not refreshed here, and this method
            // does not read them.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);//经纬度字段开始列数
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//经纬度的开始行数
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//获取是经度列的索引，重复看选择经纬度格式
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//获取纬度的开始列，
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;//结束经度
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;//结束纬度
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//点名称高亮比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;


            this.pointnamearray.Clear();//存储点名称集合的序号
            this.pointdescriptionarray.Clear();//存储点描述集合的序数
            this.pointpicturearray.Clear();//点个性化图标集合列数
            this.kmldata = "";
            this.linecolcet = "";
            this.linestyletxt = "";//存储点的外观集合

            sameicon = true;//是否选用相同的图标
            int i;
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());//添加文件名说列添加到集合

                }
            }
            int sai;
            for (sai = 0; sai < IconInnerTextColumns.Items.Count; sai++)
            {
                if (IconInnerTextColumns.GetItemChecked(sai))
                {
                    pointdescriptionarray.Add(sai.ToString());//添加图片内则说明字段列
                }
            }
            int j;
            for (j = 0; j < IconInnerImageColumns.Items.Count; j++)
            {
                if (IconInnerImageColumns.GetItemChecked(j))
                {
                    pointpicturearray.Add(j.ToString());//添加图片字段列集合生成
                }
            }
            string description = "";
            if (!isreg)
            {
                description += advertisement;//不是商业用户就添加广告
            }

            //下面添加方向线
            if (isSameColumn)
            {
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount - 2; j++)
                {

                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LongitudeColumn, j + 1].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j + 1].Value).Trim() != "")
                    {
                        kmldata = conplacemarkname + creatpointname(j) + "到" + creatpointname(j + 1) + condescriptiontxt + description +
                    "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                    dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                    " " +

                    dataGridView1[LongitudeColumn, j + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, j + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;

                    }
                }

            }
            else
            {
                // Any run without isSameColumn takes this branch, so the end longitude and
                // latitude combos must have a selection.
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[endLatitudeColumn, j].Value).Trim() != "")
                    {
                        //添加线段图
                        kmldata = conplacemarkname + creatpointname(j) + condescriptiontxt + description +
                  "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                  dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                  " " +
                  dataGridView1[endLongitudeColumn, j].Value.ToString() + "," + dataGridView1[endLatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }

                }
            }



            // Assigned rather than appended, and always written, because both branches above point
            // their placemarks at lineshare.
            linestyletxt = cr.creatlinearraystyle("lineshare", this.ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), this.ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());


            // Same case-sensitive extension check as in createlinesegmentnew, applied to the
            // parameter.
            if (Path.GetExtension(savefilename) != ".kml")
            {
                savefilename += ".kml";
            }
            // The name comes from the adjusted path, so a.KML is saved as a.KML.kml and named
            // a.KML.
            File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");


        }
        #endregion
        #region kml多边形生成方法
        /// <summary>
        /// Shows a message and stops when cantuse is set. Otherwise it builds one polygon per
        /// filled row in the isinsamexls mode, plus consecutive-row segments when isSameColumn is
        /// set, and saves through saveFileDialog1.
        /// </summary>
        public void createpolygon(string savefilename)
        {
            // Returns before any field is touched, so the accumulators keep the previous run's
            // contents.
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            // There is no try block here, so a parse error propagates to the caller.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);//经纬度字段开始列数
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//经纬度的开始行数
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//获取是经度列的索引，重复看选择经纬度格式
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//获取纬度的开始列，
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;//结束经度
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;//结束纬度
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;//点名称高亮比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            LineHight = comboBoxLineHight.SelectedIndex;
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            LineHightMode = comboBox1LineMode.SelectedIndex;
            #region polyonkmldefinit
            // These are column indices too: each row's altitude, outline colour, outline width and
            // fill colour are read from these columns of that row.
            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;//多边形海拔
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;//多边形描述列
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;//多边形填充颜色
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;//多边形名称列
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;//多边形外部边框坐标。
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;//多边形外部边框颜色
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;//多边形填充线宽度
            #endregion


            this.pointnamearray.Clear();//存储点名称集合的序号
            this.pointdescriptionarray.Clear();//存储点描述集合的序数
            this.pointpicturearray.Clear();//点个性化图标集合列数
            this.kmldata = "";
            this.linecolcet = "";
            this.linestyletxt = "";//存储点的外观集合
            sameicon = true;//是否选用相同的图标
            int i;
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());//添加文件名说列添加到集合

                }
            }
            int sai;
            for (sai = 0; sai < IconInnerTextColumns.Items.Count; sai++)
            {
                if (IconInnerTextColumns.GetItemChecked(sai))
                {
                    pointdescriptionarray.Add(sai.ToString());//添加图片内则说明字段列
                }
            }
            int j;
            for (j = 0; j < IconInnerImageColumns.Items.Count; j++)
            {
                if (IconInnerImageColumns.GetItemChecked(j))
                {
                    pointpicturearray.Add(j.ToString());//添加图片字段列集合生成
                }
            }
            string description = "";
            if (!isreg)
            {
                description += advertisement;//不是商业用户就添加广告
            }

            //下面添加方向线
            if (isSameColumn)
            {
                // Same consecutive-row pairing and blank-cell rule as in createlinesegmentnew.
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount - 2; j++)
                {

                    if (Convert.ToString(dataGridView1[LongitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j].Value).Trim() != "" && Convert.ToString(dataGridView1[LongitudeColumn, j + 1].Value).Trim() != "" && Convert.ToString(dataGridView1[LatitudeColumn, j + 1].Value).Trim() != "")
                    {
                        kmldata = conplacemarkname + creatpointname(j) + "到" + creatpointname(j + 1) + condescriptiontxt + description +
                    "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +
                    dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                    " " +

                    dataGridView1[LongitudeColumn, j + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, j + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        linecolcet += kmldata;

                    }
                }

            }
            // Each kept row becomes a polygon placemark built by creatpolygonplacemark from that
            // row's cells, with a style of its own.
            if (isinsamexls)
            {
                for (j = LonLatStartRow - 1; j < this.dataGridView1.RowCount; j++)//更具行数添加到kmlskel里面
                {
                    // A row with a null or blank coordinates cell is skipped and leaves
                    // description unchanged.
                    if (dataGridView1[LonLatColumn, j].Value != null && dataGridView1[LonLatColumn, j].Value.ToString().Trim() != "")
                    {
                        for (int jj = 0; jj < pointdescriptionarray.Count; jj++)
                        {
                            description += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[jj])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[jj]), j].Value.ToString() + "</hr>";//把需要添加说明的字段添加进去
                        }

                        //以上信息添加进去  
                        //添加polygon图
                        string polyonname = creatpointname(j);
                        // The style id is polygonstyle plus the row index, so row 7 gives
                        // polygonstyle7, and the placemark below uses the same id; the colours and
                        // width are read as text from the row's cells.
                        linestyletxt += creatpolygonStyle("polygonstyle" + j.ToString(),
                            dataGridView1[PolygonOuterLineColor, j].Value.ToString(),
                            dataGridView1[PolygonOuterLineWidth, j].Value.ToString(),
                            dataGridView1[PolygonFillColor, j].Value.ToString());
                        // Passes the row's point name, the description built so far, the style id,
                        // the altitude text from the PolygonAltitude column and the coordinates
                        // text from the LonLatColumn cell.
                        kmldata = creatpolygonplacemark(polyonname, description, "polygonstyle" + j.ToString(),
                            dataGridView1[PolygonAltitude, j].Value.ToString(),
                            dataGridView1[LonLatColumn, j].Value.ToString());
                        linecolcet += kmldata;
                        // String concatenation treats null as empty, so the next kept row's
                        // description holds only its own fields, and the advertisement prefix
                        // appears only before the first kept row.
                        description = null;
                    }

                }

            }

            //打开对话框，提示用户需要进行保存的操作   

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Nothing is written if the dialog is cancelled, and savefilename is not used for
                // the path.
                string savepath = saveFileDialog1.FileName;
                if (Path.GetExtension(savepath) != ".kml")
                {
                    savepath += ".kml";
                }
                // Same naming and case-sensitive extension rule as in createlinesegmentnew, with
                // styles written before placemarks.
                File.WriteAllText(savepath, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");
            }
        }
        #endregion

    }
}
