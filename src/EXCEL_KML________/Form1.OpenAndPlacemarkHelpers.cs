/*
 * Loads spreadsheet or CSV data into dataGridView1 and appends an empty placeholder column "无". It
 * then fills dozens of column-picker lists with the grid's header texts. Per-row helpers read
 * cells through column indexes kept in pointnamearray, pointdescriptionarray and pointpicturearray
 * to build KML placemark text, and other helpers assemble style strings, convert
 * degree-minute-second text to decimal degrees, and pick colors from threshold controls. The lists
 * have to be filled after the placeholder column is added, because their defaults point at the
 * last column. Two routines drive Excel through COM interop to turn a workbook into HTML.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EARTHLib;
using Excel = Microsoft.Office.Interop.Excel;

namespace EXCEL转KML高级模式通用版本
{
    partial class Form1
    {
        /// <summary>
        /// Loads the file at xlsname, so it needs no dialog; the Filter set below only affects a
        /// later ShowDialog. After the load, every picker is cleared and refilled in grid column
        /// order, so item i in each list names grid column i. If the loader throws, the method
        /// stops before isXlsFileOpen is set.
        /// </summary>
        public void openxlsbuttonclic(string xlsname)//打开xls文件事件在导入代码区。
        {
            this.listBox1.Items.Clear();//清除工作簿名字列表。

            this.openFileDialog1.Filter = "EXCEL文件|*.xls";//限制对话框列出的文件类型，只能为xls文件类型。
                // The placeholder column is added to the DataTable bound as DataSource. The `as`
                // cast gives null if DataSource is some other type, and the Add call then throws,
                // so the loader must leave a DataTable there.
                GetDataFromExcelWithAppointSheetName(xlsname);//打开excel文件
                (this.dataGridView1.DataSource as DataTable).Columns.Add("无");//创建一个替补用的空列

                // The lists are cleared before the loop; otherwise opening a second file would
                // append its headers after those of the first file.
                this.NormalIconScalcomboBox6.Items.Clear();//清除正常样式窗口中ICON大小下拉列表中。
                this.NormalIconColorcomboBox7.Items.Clear();//清除正常样式窗口中ICON颜色下拉列表中。 
                this.NormalIconHrefcomboBox5.Items.Clear();//清除正常样式窗口中ICON URL下拉列表中。
                this.NormalLabelColorcomboBox1.Items.Clear();//清除正常样式窗口中标签颜色下拉列表中。
                this.NormalLabelScalcomboBox3.Items.Clear();//清除正常样式窗口中标签大小下拉列表中。
                this.NormalLineColorcomboBox13.Items.Clear();//清除正常样式窗口中线路颜色下拉列表中。
                this.NormalLineColorcomboBox13.Items.Clear();//清除正常样式窗口中线路颜色下拉列表中。
                this.NormalLineScalecomboBox12.Items.Clear();//清除正常样式窗口中线路大小下拉列表中。

                this.HighlightIconColorcomboBox9.Items.Clear();//清除高亮样式窗口中ICON颜色下拉列表中。 
                this.HighlightIconHrefcomboBox4.Items.Clear();//清除高亮样式窗口中ICON URL下拉列表中。
                this.HighlightIconScalecomboBox8.Items.Clear();//清除高亮样式窗口中ICON大小下拉列表中。
                this.HighlightLabelColorcomboBox11.Items.Clear();//清除高亮样式窗口中标签颜色下拉列表中。
                this.HighlightLabelScalecomboBox10.Items.Clear();//清除高亮样式窗口中标签大小下拉列表中。
                this.HighlightLineColorcomboBox15.Items.Clear();//清除高亮样式窗口中线路颜色下拉列表中。
                this.HightlightLineScalecomboBox14.Items.Clear();//清除高亮样式窗口中线路大小下拉列表中。

                this.comboBox1PolygonName.Items.Clear();//区块名称
                this.comboBox1PolygonDes.Items.Clear();//区块描述
                this.comboBox2PolygonOuter.Items.Clear();//区块经纬度
                this.comboBox3PolygonOutColor.Items.Clear();//区块外线颜色
                this.comboBox4PolygonAltitude.Items.Clear();//区块海拔高度
                this.comboBox5PolyonLineWidth.Items.Clear();//区块外线宽度
                this.comboBox6PolorFillColor.Items.Clear();//区块填充颜色

                this.LatitudeColumncomboBox1.Items.Clear();//清除纬度列下拉列表中。
                this.LongitudeColumncomboBox1.Items.Clear();//清除经度列下拉选择框。
                this.comboBox1LonLatarray.Items.Clear();//清除经纬度列下拉列表中。
                this.comboBoxLineHight.Items.Clear();//清除高度列下拉列表中。
                this.comboBox1LineMode.Items.Clear();//清除连线方式下拉列表中。

                this.LatitudeColumncomboBox2.Items.Clear();//清除CSV纬度列下拉列表中。
                this.LongitudeColumncomboBox2.Items.Clear();//清除CSV经度列下拉列表中。
                this.IconNameColumns.Items.Clear();//清除正常显示名称窗口中的复选框。
                this.IconInnerTextColumns.Items.Clear();//清除正常内部文字窗口中的复选框。
                this.IconInnerImageColumns.Items.Clear();//清除正常内部图片窗口中的复选框。
                this.ModelColumnscomboBox1.Items.Clear();//清除3D模型地址列下拉列表中。
                this.targetexcelname.Items.Clear();
                this.checkedListBoxTable.Items.Clear();
                this.comboBoxPairStyle.Items.Clear();
                this.comboBoxNormalStyrl.Items.Clear();
                this.comboBoxHightligtStyle.Items.Clear();
                this.comboBoxPairStyletag.Items.Clear();
  
                this.comboBox1半径.Items.Clear();
                this.comboBox2高度.Items.Clear();
                this.comboBox3方向角.Items.Clear();
                this.comboBox4半功率角.Items.Clear();
                this.comboBox5倾角.Items.Clear();

                // The loop runs after "无" was added, so that placeholder is the last item of every
                // list filled here. For a sheet with 5 columns the grid has 6, and each list gets
                // 6 entries.
                for (int i = 0; i < this.dataGridView1.Columns.Count; i++)
                {
                    // For a DataTable-bound grid, the header cell holds the column name, so the
                    // lists show DataTable column names.
                    DatagridViewHeadText.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加title到titile列表中。

                    this.NormalIconScalcomboBox6.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中ICON大小下拉列表中。
                    this.NormalIconColorcomboBox7.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中ICON颜色下拉列表中。 
                    this.NormalIconHrefcomboBox5.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中ICON URL下拉列表中。
                    this.NormalLabelColorcomboBox1.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中标签颜色下拉列表中。
                    this.NormalLabelScalcomboBox3.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中标签大小下拉列表中。
                    this.NormalLineColorcomboBox13.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常样式窗口中线路颜色下拉列表中。
                    this.NormalLineScalecomboBox12.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到添加列名到正常样式窗口中线路大小下拉列表中。
                    this.comboBoxLineHight.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到连线高度列下拉列表中。
                    this.comboBox1LineMode.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到连线方式列下拉列表中。

                    this.HighlightIconColorcomboBox9.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中ICON颜色下拉列表中。 
                    this.HighlightIconHrefcomboBox4.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中ICON URL下拉列表中。
                    this.HighlightIconScalecomboBox8.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中ICON大小下拉列表中。
                    this.HighlightLabelColorcomboBox11.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中标签颜色下拉列表中。
                    this.HighlightLabelScalecomboBox10.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中标签大小下拉列表中。
                    this.HighlightLineColorcomboBox15.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中线路颜色下拉列表中。
                    this.HightlightLineScalecomboBox14.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高亮样式窗口中线路大小下拉列表中。

                    this.LatitudeColumncomboBox1.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到纬度选择列下拉列表中。
                    this.LongitudeColumncomboBox1.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到经度选择列下拉选择框。
                    this.comboBox1LonLatarray.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到经纬度选择列下拉列表中。

                    this.LatitudeColumncomboBox2.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到CSV纬度选择列下拉列表中。
                    this.LongitudeColumncomboBox2.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到CSV经度选择列下拉选择框。
                    this.IconNameColumns.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常显示名称窗口中的复选框。
                    this.IconInnerTextColumns.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常内部文字窗口中的复选框。
                    this.IconInnerImageColumns.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到正常内部图片窗口中的复选框。
                    this.targetexcelname.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到显示范围复选框。
                    this.ModelColumnscomboBox1.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到3D模型地址列下拉列表中。
                    this.checkedListBoxTable.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到表格复选框列中。
                    this.comboBoxPairStyle.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到XML样式PairStyle复选框列中。
                    this.comboBoxNormalStyrl.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到XML样式Normal复选框列中。
                    this.comboBoxHightligtStyle.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到XML样式Hightlight复选框列中。
                    this.comboBoxPairStyletag.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到XML样式PairStyletag复选框列中。

                    this.comboBox1PolygonName.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块名称复选框列中。
                    this.comboBox1PolygonDes.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块描述复选框列中。
                    this.comboBox2PolygonOuter.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块经纬度复选框列中。
                    this.comboBox3PolygonOutColor.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块外线颜色复选框列中。
                    this.comboBox4PolygonAltitude.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块海拔高度复选框列中。
                    this.comboBox5PolyonLineWidth.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块外线宽度复选框列中。
                    this.comboBox6PolorFillColor.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到区块填充颜色复选框列中。

                    this.comboBox1半径.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到半径下拉列表中。 
                    this.comboBox2高度.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到高度下拉列表中。 
                    this.comboBox3方向角.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到方向角下拉列表中。 
                    this.comboBox4半功率角.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到半功率角下拉列表中。 
                    this.comboBox5倾角.Items.Add(this.dataGridView1.Columns[i].HeaderCell.Value.ToString());//添加列名到倾角下拉列表中。                   
                }

                // Count - 1 is the index of the "无" placeholder. With 6 grid columns,
                // SelectedIndex = 5. Only the lists set in this block get that default; the
                // polygon, name, inner-text and picture lists are left with no selection.
                this.LatitudeColumncomboBox1.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置纬度选择列下拉列表下拉列表最后一项为默认选项。
                this.LongitudeColumncomboBox1.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置经度选择列下拉列表下拉列表最后一项为默认选项。

                this.NormalIconColorcomboBox7.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中ICON颜色下拉列表下拉列表最后一项为默认选项。
                this.NormalIconHrefcomboBox5.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中ICON URL下拉列表下拉列表最后一项为默认选项。
                this.NormalIconScalcomboBox6.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中ICON大小下拉列表下拉列表最后一项为默认选项。
                this.NormalLabelColorcomboBox1.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中标签颜色下拉列表下拉列表最后一项为默认选项。
                this.NormalLabelScalcomboBox3.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中标签大小下拉列表下拉列表最后一项为默认选项。

                this.HighlightIconColorcomboBox9.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中ICON颜色下拉列表下拉列表最后一项为默认选项。
                this.HighlightIconHrefcomboBox4.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中ICON URL下拉列表下拉列表最后一项为默认选项。
                this.HighlightIconScalecomboBox8.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中ICON大小下拉列表下拉列表最后一项为默认选项。
                this.HighlightLabelColorcomboBox11.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中标签颜色下拉列表下拉列表最后一项为默认选项。
                this.HighlightLabelScalecomboBox10.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中标签大小下拉列表下拉列表最后一项为默认选项。

                this.NormalLineColorcomboBox13.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中线路颜色下拉列表中最后一项为默认。
                this.NormalLineScalecomboBox12.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置正常样式窗口中线路大小下拉列表中最后一项为默认。
                this.HighlightLineColorcomboBox15.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中线路颜色下拉列表中最后一项为默认。
                this.HightlightLineScalecomboBox14.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置高亮样式窗口中线路大小下拉列表中最后一项为默认。

                this.ModelColumnscomboBox1.SelectedIndex = this.dataGridView1.Columns.Count - 1;//设置默认为最后一列.

                // Other handlers read this flag to know whether a sheet has been loaded through
                // this method.
                this.isXlsFileOpen = true;//设置打开excel状态标志位，方便其它方法调用时检查状态。
        }

        /// <summary>
        /// Loads the file and adds the placeholder column, but leaves the pickers untouched, unlike
        /// openxlsbuttonclic.
        /// </summary>
        public void openxls(string filepath)
        {
            GetDataFromExcelWithAppointSheetName(filepath);//打开excel文件
            (this.dataGridView1.DataSource as DataTable).Columns.Add("无");
        }

        /// <summary>
        /// 打开csv文件事件，在导入代码区
        /// </summary>
        public void opencsv(string filepath)
        {
            // The path is split into its folder and its file name. "C:\data\a.csv" becomes
            // "C:\data" and "a.csv"; GetParent returns a DirectoryInfo whose ToString is the
            // folder path.
            GetDataSetFromCSV(System.IO.Directory.GetParent(filepath).ToString(), (System.IO.Path.GetFileName(filepath)));//打开csv文件
            (this.dataGridView1.DataSource as DataTable).Columns.Add("无");
        }
        /// <summary>
        /// Reloads the file held in this.filename, using the chosen list index as the sheet to
        /// open, and then rebuilds the settings from the reloaded grid. Unlike the open methods,
        /// this handler does not add the "无" column itself.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)//选择工作簿事件。
        {
            GetDataFromExcelWithAppointSheetName(this.filename, this.listBox1.SelectedIndex);//重新载入指定工作簿。
            this.initializeSettingFromDataGridView(this.dataGridView1);//根据新载入的数据重新初始化设置。
        }
        /// <summary>
        /// Joins, with no separator, the cells of row hang from each column index in
        /// pointnamearray, in list order. With indexes [0, 2] and cells "A1" and "North", the
        /// result is "A1North". Convert.ToInt32 accepts boxed numbers or numeric strings as
        /// indexes. An empty list gives "".
        /// </summary>
        public string creatpointname(int hang)
        {
            string s = "";
            for (int i = 0; i < this.pointnamearray.Count; i++)
            {
                s += this.dataGridView1[Convert.ToInt32(pointnamearray[i]), hang].Value.ToString();
            }
            return s;
        }
        /// <summary>
        /// Builds an HTML fragment with one "&lt;hr&gt;label:value&lt;/hr&gt;" part per index in
        /// pointdescriptionarray. Label "Name" and value "Site1" give
        /// "&lt;hr&gt;Name:Site1&lt;/hr&gt;". A null label cell becomes empty text through string
        /// concatenation, while a null value cell throws on ToString.
        /// </summary>
        public string creatdescriptiontxt(int hang)
        {
            string s = "";
            for (int i = 0; i < this.pointdescriptionarray.Count; i++)
            {
                // The label for each part is taken from the chosen column of row TablehasLonStart - 1.
                // The value is taken from the same column of row hang.
                s += "<hr>" + this.dataGridView1[Convert.ToInt32(pointdescriptionarray[i]), TablehasLonStart - 1].Value + ":" + this.dataGridView1[Convert.ToInt32(pointdescriptionarray[i]), hang].Value.ToString() + "</hr>";
            }
            return s;
        }

        /// <summary>
        /// Wraps each chosen picture cell of row hang in imghead and imgend as is, giving one tag
        /// per index in pointpicturearray.
        /// </summary>
        public string creatpointinnerpicture(int hang)
        {
            string s = "";
            for (int i = 0; i < this.pointpicturearray.Count; i++)
            {
                s = s + imghead + this.dataGridView1[Convert.ToInt32(pointpicturearray[i]), hang].Value.ToString() + imgend;
            }
            return s;
        }

        /// <summary>
        /// KMZ variant of creatpointinnerpicture. A cell holding an existing local file goes
        /// through the first branch; anything else keeps its text with backslashes turned into
        /// forward slashes. An https URL fails File.Exists, so it also takes the else branch.
        /// </summary>
        public string creatpointinnerpictureforkmz(int hang)
        {
            string s = "";
            for (int i = 0; i < this.pointpicturearray.Count; i++)
            {                 
                string picpath = this.dataGridView1[Convert.ToInt32(pointpicturearray[i]), hang].Value.ToString();
                // The conditions are checked left to right: the path is not in pics, does not
                // start with "http:", is not blank, and exists on disk.
                if (!pics.Contains(picpath) && !picpath.StartsWith("http:") && picpath.Trim()!="" && System.IO.File.Exists(picpath))
                {
                    // CreateDirectory does nothing if the "thumbnail" folder already exists, so
                    // repeated rows from one folder are fine.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(picpath) + System.IO.Path.DirectorySeparatorChar + "thumbnail");
                    // KiResizeImage writes a jpg named after the source with "Thumbnail" appended.
                    // "D:\p\a.png" becomes "D:\p\thumbnail\aThumbnail.jpg".
                    imageThumbnail.KiResizeImage(picpath, System.IO.Path.GetDirectoryName(picpath) + System.IO.Path.DirectorySeparatorChar + "thumbnail" + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileNameWithoutExtension(picpath) + "Thumbnail" + ".jpg", 320, 480, 1);
                    picpath = System.IO.Path.GetDirectoryName(picpath) + System.IO.Path.DirectorySeparatorChar + "thumbnail" + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileNameWithoutExtension(picpath) + "Thumbnail" + ".jpg";
                    // pics collects the thumbnail paths created here, and each one is added only
                    // once.
                    if (!pics.Contains(picpath)) pics.Add(picpath);
                    // The tag points at "./files/" plus the thumbnail's file name, not its disk
                    // path. "aThumbnail.jpg" gives src "./files/aThumbnail.jpg".
                    s = s + "<img  src=\"./files/" + System.IO.Path.GetFileName(picpath) + imgend;
                }
                else
                {
                    s = s + imghead + this.dataGridView1[Convert.ToInt32(pointpicturearray[i]), hang].Value.ToString().Replace(@"\", @"/") + imgend;
                }
            }
            return s;
        }

        /// <summary>
        /// Builds a StyleMap whose highlight pair points to "#" + id + "高亮". With id "s1", styles
        /// with ids "s1正常" and "s1高亮" must also be written for the map to resolve. The normal
        /// pair's URL starts with the text in iconnormalhead.
        /// </summary>
        public string creatzdyiconfrom(string id)
        {
            return iconhead + id + iconnormalhead + id + "正常" + "</styleUrl></Pair><Pair><key>highlight</key><styleUrl>#" + id + "高亮" + "</styleUrl></Pair></StyleMap>";
        }

        /// <summary>
        /// Joins the fixed pieces with the given values in the order shown. The values are inserted
        /// without escaping, so they must already be valid inside the KML text.
        /// </summary>
        public string creatzdyplacemarkstyle(string id, string iconcolor, string iconsize, string iconsrc, string icontxtcolor, string iconnamesize)
        {
            return "<Style id=\"" + id + concolor + iconcolor + "</color><scale>" + iconsize + coniconhref + iconsrc + connamecolor + icontxtcolor + "</color><scale>" + iconnamesize + conplacemarkend;
        }

        /// <summary>
        /// The URL is placed between yszj and ysw without escaping.
        /// </summary>
        public string creaticonstyle(string id, string url)
        {
            return "<Style id=\"" + id + yszj + url + ysw;
        }

        /// <summary>
        /// The line color and width go in as given, between the fixed pieces.
        /// </summary>
        public string creatzdylinestyle(string id, string linecolor, string linewidth)
        {
            return "<Style id=\"" + id + lineconcolor + linecolor + lineconwidth + linewidth + linestyleend;
        }

        /// <summary>
        /// 度分秒转度格式
        /// </summary>
        /// <returns></returns>
        public string dmf2d(string dmf)
        {
            // Only input with exactly one ° sign is converted; anything else returns null.
            // "30°15′36″" splits into "30" and "15′36″", then into "15" and "36″". After the
            // second marks are removed, this gives 30 + 15/60 + 36/3600 = 30.26. If no minute mark
            // follows, darray has one element and darray[1] throws. Parsing and the returned text
            // both use the current culture.
            String[] array = dmf.Split('°');//注意： Split方法还有其他方法重载，其参数可以为基类型（char,string)
            if (array.Length == 2)
            {
                string du = array[0];
                string dstr = array[1];
                string[] darray = dstr.Split('′', '\'', '\'');
                string fen = darray[0];
                string miao = darray[1].Replace("″", "");
                miao = miao.Replace("\"", "");
                miao = miao.Replace("″", "");
                miao = miao.Replace("\"", "");
                double dfm = Convert.ToDouble(du) + Convert.ToDouble(fen) / 60.0 + Convert.ToDouble(miao) / 3600.0; //将度 分 秒转为 度型数据
                return dfm.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// PTK的度分秒格式转度 146:04:51.555355N
        /// </summary>
        /// <returns></returns>
        public string PTKdmf2d(string dmf)
        {
            String[] array = dmf.Split(':');//注意： Split方法还有其他方法重载，其参数可以为基类型（char,string)
            if (array.Length == 3)
            {
                string du = array[0];
                string fen = array[1];
                string miao = array[2];
                miao = miao.Replace("N", null);//去掉N
                miao = miao.Replace("E", null);//去掉E
                double dfm = Convert.ToDouble(du) + Convert.ToDouble(fen) / 60.0 + Convert.ToDouble(miao) / 3600.0; //将度 分 秒转为 度型数据
                return dfm.ToString();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// RTK的度分秒格式转度 3158.237579746
        /// </summary>
        /// <returns></returns>
        public string RTKdmf2d(string dmf)
        {
            // Needs exactly one '.' and at least four digits after it; otherwise Substring or
            // Insert throws. "31.5812345" gives degrees "31", minutes "58" and seconds "12345",
            // which becomes "12.345". The result is 31 + 58/60 + 12.345/3600 ≈ 31.970096.
            String[] array = dmf.Split('.');//注意： Split方法还有其他方法重载，其参数可以为基类型（char,string)
            if (array.Length == 2)
            {
                string du = array[0];
                string fen_sem_str = array[1].Substring(0, 2);
                string mis_semstr = array[1].Substring(2, array[1].Length - 2);
                mis_semstr = mis_semstr.Insert(2, ".");
                // Dropping a leading zero ("05" becomes "5", "07.5" becomes "7.5") does not change
                // the parsed value.
                if (fen_sem_str.StartsWith("0"))
                {
                    fen_sem_str = fen_sem_str.Substring(1, fen_sem_str.Length - 1);
                }
                if (mis_semstr.StartsWith("0"))
                {
                    mis_semstr = mis_semstr.Substring(1, mis_semstr.Length - 1);
                }
                double dfm = Convert.ToDouble(du) + Convert.ToDouble(fen_sem_str) / 60.0 + Convert.ToDouble(mis_semstr) / 3600.0; //将度 分 秒转为 度型数据
                return dfm.ToString();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Thresholds are tested from Level4 down, and the first one met wins, so each band holds
        /// values from its threshold up to the next higher one. With 100, 50, 20 and 10, the value
        /// 60 gives yellow and 5 gives null. decimal.Parse throws on text that is not a number.
        /// </summary>
        public string getColorFromLevelNumber(string s)
        {
            decimal ss = decimal.Parse(s);
            if (ss >= this.Level4numericUpDown6.Value)
            {
                return ToHexColor(Color.Red);
            }
            else if (ss >= this.Level3numericUpDown8.Value)
            {
                return ToHexColor(Color.Yellow);
            }
            else if (ss >= this.Level2numericUpDown10.Value)
            {
                return ToHexColor(Color.Orange);
            }
            else if (ss >= this.Level1numericUpDown9.Value)
            {
                return ToHexColor(Color.Blue);
            }
            return null;
        }

        /// <summary>
        /// Eight bands are tested in the order numericUpDown12, 11, 10, 9, 13, 14, 15. The first
        /// threshold met picks the matching button's back color, and a value below all of them
        /// takes button27's color, so the result is never null. Each color goes to ToHexColor with
        /// the extra argument 70.
        /// </summary>
        public string getColorFromLevelNumber红玫红蓝白(string s)
        {
            decimal ss = decimal.Parse(s);
            if (ss >= this.numericUpDown12.Value)
            {
                return ToHexColor(button20.BackColor, 70);
            }
            else if (ss >= this.numericUpDown11.Value)
            {
                return ToHexColor(button21.BackColor, 70);
            }
            else if (ss >= this.numericUpDown10.Value)
            {
                return ToHexColor(button22.BackColor, 70);
            }
            else if (ss >= this.numericUpDown9.Value)
            {
                return ToHexColor(button23.BackColor, 70);
            }
            else if (ss >= this.numericUpDown13.Value)
            {
                return ToHexColor(button24.BackColor, 70);
            }
            else if (ss >= this.numericUpDown14.Value)
            {
                return ToHexColor(button25.BackColor, 70);
            }
            else if (ss >= this.numericUpDown15.Value)
            {
                return ToHexColor(button26.BackColor, 70);
            }
            else
            {
                return ToHexColor(button27.BackColor, 70);
            }
        }



        /// <summary>
        /// Has Excel save the whole workbook as HTML next to the source file and returns that path,
        /// or null for an empty name. The workbook is closed without saving changes before Excel
        /// quits.
        /// </summary>
        public string ExcelToHtml(string excelFileName)
        {
            #region
            if (excelFileName != "")
            {
                Excel.Application app = new Excel.Application();
                Excel.Workbook book = null;
                Excel.Worksheet sheet = null;

                book = app.Workbooks.Open(excelFileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                sheet = (Excel.Worksheet)book.Worksheets[1];

                // The extension is replaced. "data.xls" and "data.xlsx" become "data.html".
                string SaveFileName = System.IO.Path.ChangeExtension(excelFileName, "html");
                object path = SaveFileName;
                object format = Excel.XlFileFormat.xlHtml;
                book.SaveAs(path, format, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                book.Close(false, Type.Missing, Type.Missing);

                app.Quit();

                // Each COM reference is released in turn, sheet first and application last, each
                // followed by a collection, so the Excel process can exit once no reference is
                // left.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(sheet);//释放一个指针
                sheet = null;
                System.GC.Collect();//垃圾回收

                System.Runtime.InteropServices.Marshal.ReleaseComObject(book);
                book = null;
                System.GC.Collect();//垃圾回收

                System.Runtime.InteropServices.Marshal.ReleaseComObject(app.Application.Workbooks);
                System.GC.Collect();//垃圾回收

                System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                app = null;
                System.GC.Collect();//垃圾回收

                //结束刚刚启动的EXCEL进程
                System.Diagnostics.Process[] Proc = System.Diagnostics.Process.GetProcessesByName("EXCEL");
                // Only the seconds fields (0–59) of the current time and the process start time
                // are compared. An EXCEL process is killed when the current second minus its start
                // second is from 1 to 4.
                foreach (System.Diagnostics.Process PKill in Proc)
                {
                    if (((DateTime.Now.Second - PKill.StartTime.Second) > 0))
                    {
                        if (((DateTime.Now.Second - PKill.StartTime.Second) < (5)))
                        {
                            PKill.Kill();
                        }
                    }
                }
                return (path.ToString()); 
            }
            return null;
            #endregion         
        }
        /// <summary>
        /// Builds the HTML itself by reading each cell's displayed text, with one table per
        /// worksheet. A missing file returns a plain message string instead of HTML. Cell text and
        /// the file name are inserted without HTML encoding.
        /// </summary>
        public string Excel2Html(string fileName)
        {
            System.Text.StringBuilder sHtml = new System.Text.StringBuilder();
            if (!System.IO.File.Exists(fileName))
            {
                return "没有找到" + fileName + "文件!";
            }
            sHtml.AppendLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">");
            sHtml.AppendLine("<html>");
            sHtml.AppendLine("<head>");
            sHtml.AppendLine("<title>" + fileName + "</title>");
            sHtml.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=gb2312\" />");
            sHtml.AppendLine("<meta name=\"generator\" content=\"Codingrapg of ElviTra.example\">");
            sHtml.AppendLine("</head>");
            sHtml.AppendLine("<body>");
            Excel.Application ExcelApp = null;
            Excel.Workbooks wbs = null;
            Excel.Workbook ExcelFile = null;
            Excel.Worksheet ExcelSheet = null;
            Excel.Range rng = null;
            object missing = System.Reflection.Missing.Value;
            try
            {
                ExcelApp = new Excel.Application();
                ExcelApp.UserControl = true;
                ExcelApp.DisplayAlerts = false;
                // DisplayAlerts is turned off before opening so that Excel shows no dialog boxes
                // during the run.
                ExcelApp.Workbooks.Open(fileName, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                wbs = ExcelApp.Workbooks;
                ExcelFile = wbs[1];
                // Worksheets is 1-based, hence s + 1.
                for (int s = 0; s < ExcelFile.Worksheets.Count; s++)
                {
                    ExcelSheet = (Excel.Worksheet)ExcelFile.Worksheets[s + 1];
                    if (ExcelSheet == null)
                    {
                        break;
                    }
                    // Only the UsedRange's row and column counts are used; the loop below always
                    // starts at cell A1.
                    int row_num = ExcelSheet.UsedRange.Rows.Count;
                    int col_num = ExcelSheet.UsedRange.Columns.Count;
                    // A sheet with fewer than two used rows or columns is skipped; the sheets after
                    // it are still exported.
                    if (row_num < 2 || col_num < 2)
                    {
                        continue;
                    }

                    sHtml.AppendLine("<table width=\"100%\" cellpadding=0 cellspacing=0 border=1 bordercolor=\"#888888\" style=\"border-collapse:collapse;padding:4px;\">");
                    for (int i = 0; i < row_num; i++)
                    {
                        sHtml.AppendLine("<tr>");

                        for (int j = 0; j < col_num; j++)
                        {
                            // Passing the same cell as both corners gives a one-cell range. Every
                            // cell costs one COM call, so run time grows with rows × columns.
                            rng = ExcelSheet.get_Range(ExcelSheet.Cells[i + 1, j + 1], ExcelSheet.Cells[i + 1, j + 1]);
                            if (rng != null)
                            {
                                // rng.Text is the text as Excel displays it, such as a formatted
                                // date, not the raw stored value.
                                sHtml.AppendLine("<td>" + rng.Text + "</td>");
                            }
                            else
                            {
                                sHtml.AppendLine("<td></td>");
                            }
                        }
                        sHtml.AppendLine("</tr>");
                    }
                    sHtml.AppendLine("</table>");
                    sHtml.AppendLine("<br>");
                }
            }
            finally
            {
                // The cleanup runs from the innermost object outward, and each step runs only if
                // that object was created. If Open throws, Excel is still quit and released, and
                // the exception then continues after cleanup.
                if (ExcelApp != null)
                {
                    if (wbs != null)
                    {
                        if (ExcelFile != null)
                        {

                            if (ExcelSheet != null)
                            {
                                if (rng != null)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(rng);
                                    rng = null;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelSheet);
                                ExcelSheet = null;
                            }
                            ExcelFile.Close(false, missing, missing);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelFile);
                            ExcelFile = null;
                        }
                        wbs.Close();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(wbs);
                        wbs = null;
                    }
                    ExcelApp.Workbooks.Close();
                    ExcelApp.Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelApp);
                    ExcelApp = null;
                    GC.Collect();
                }
            }
            sHtml.AppendLine("</body>");
            sHtml.AppendLine("</html>");
            return sHtml.ToString();
        }
        public static string GetUrlFileName(string url)
        {
            if (url == null || url == "")
                return "";
            string[] strs1 = url.Split(new char[] { '/' });
            string[] strs2 = strs1[strs1.Length - 1].Split(new char[] { '?' });
            return strs2[0];
        }
    }
}
