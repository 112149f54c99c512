/*
 * Turns the sheet shown in dataGridView1 into KML files. It can write point placemarks with
 * per-row or shared icon styles. It can also write line placemarks that join coordinates down a
 * column, across a row, or take them whole from one cell. Loading a workbook or sheet binds a
 * table to the grid and appends an extra "无" column, and openxlsbuttonclic then fills every column
 * picker with the grid's header texts, so a picker's index is also a grid column index.
 * button3_Click and createlinesegmentnew copy those indices and the checked-list choices into
 * shared fields, and the creat* helpers read them, so the helpers give meaningful output only
 * after that setup. Both generators collect style text and placemark text in separate strings and
 * write styles first when the save dialog is confirmed.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本高尔夫

{

    public partial class Form1 : Form

    {

        /// <summary>
        /// Loads the named workbook, appends the "无" column to the bound table, and rebuilds every
        /// column picker from the grid's current header cells. Each picker gets one entry per grid
        /// column, in grid order, so the SelectedIndex read later by the generators addresses the
        /// grid column directly.
        /// </summary>
        public void openxlsbuttonclic(string xlsname)
        {
            listBox1.Items.Clear();
            openFileDialog1.Filter = "EXCEL文件|*.xls";
                // The "无" column is added after the load, so it becomes the last column and the
                // last entry in every picker.
                GetDataFromExcelWithAppointSheetName(xlsname);
                ((DataTable)dataGridView1.DataSource).Columns.Add("无");
                // The pickers are emptied before they are refilled, so opening another file does
                // not leave headers from the previous sheet behind.
                NormalIconScalcomboBox6.Items.Clear();
                NormalIconColorcomboBox7.Items.Clear();
                NormalIconHrefcomboBox5.Items.Clear();
                NormalLabelColorcomboBox1.Items.Clear();
                NormalLabelScalcomboBox3.Items.Clear();
                NormalLineColorcomboBox13.Items.Clear();
                NormalLineColorcomboBox13.Items.Clear();
                NormalLineScalecomboBox12.Items.Clear();
                HighlightIconColorcomboBox9.Items.Clear();
                HighlightIconHrefcomboBox4.Items.Clear();
                HighlightIconScalecomboBox8.Items.Clear();
                HighlightLabelColorcomboBox11.Items.Clear();
                HighlightLabelScalecomboBox10.Items.Clear();
                HighlightLineColorcomboBox15.Items.Clear();
                HightlightLineScalecomboBox14.Items.Clear();
                comboBox1PolygonName.Items.Clear();
                comboBox1PolygonDes.Items.Clear();
                comboBox2PolygonOuter.Items.Clear();
                comboBox3PolygonOutColor.Items.Clear();
                comboBox4PolygonAltitude.Items.Clear();
                comboBox5PolyonLineWidth.Items.Clear();
                comboBox6PolorFillColor.Items.Clear();
                LatitudeColumncomboBox1.Items.Clear();
                LongitudeColumncomboBox1.Items.Clear();
                comboBox1LonLatarray.Items.Clear();
                comboBoxLineHight.Items.Clear();
                comboBox1LineMode.Items.Clear();
                LatitudeColumncomboBox2.Items.Clear();
                LongitudeColumncomboBox2.Items.Clear();
                IconNameColumns.Items.Clear();
                IconInnerTextColumns.Items.Clear();
                IconInnerImageColumns.Items.Clear();
                ModelColumnscomboBox1.Items.Clear();
                targetexcelname.Items.Clear(); 
                comboBox1半径.Items.Clear();
                comboBox2高度.Items.Clear();
                comboBox3方向角.Items.Clear();
                comboBox4半功率角.Items.Clear();
                comboBox5倾角.Items.Clear();
                // Every picker receives the same header list in the same order; item ie in any of
                // them stands for grid column ie.
                for (int ie = 0; ie < dataGridView1.Columns.Count; ie++)
                {
                    DatagridViewHeadText.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalIconScalcomboBox6.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalIconColorcomboBox7.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalIconHrefcomboBox5.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalLabelColorcomboBox1.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalLabelScalcomboBox3.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalLineColorcomboBox13.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    NormalLineScalecomboBox12.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBoxLineHight.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox1LineMode.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightIconColorcomboBox9.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightIconHrefcomboBox4.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightIconScalecomboBox8.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightLabelColorcomboBox11.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightLabelScalecomboBox10.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HighlightLineColorcomboBox15.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    HightlightLineScalecomboBox14.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    LatitudeColumncomboBox1.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    LongitudeColumncomboBox1.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox1LonLatarray.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    LatitudeColumncomboBox2.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    LongitudeColumncomboBox2.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    IconNameColumns.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    IconInnerTextColumns.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    IconInnerImageColumns.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    targetexcelname.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    ModelColumnscomboBox1.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());

                    comboBox1PolygonName.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox1PolygonDes.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox2PolygonOuter.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox3PolygonOutColor.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox4PolygonAltitude.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox5PolyonLineWidth.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox6PolorFillColor.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());

                    comboBox1半径.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox2高度.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox3方向角.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox4半功率角.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());
                    comboBox5倾角.Items.Add(dataGridView1.Columns[ie].HeaderCell.Value.ToString());

                }
                // These pickers default to the last column, the appended "无" one, so a style or
                // coordinate field the user never sets points at that column rather than at real
                // data. The polygon, sector and line-mode pickers filled above get no default
                // here.
                LatitudeColumncomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;
                LongitudeColumncomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalIconColorcomboBox7.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalIconHrefcomboBox5.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalIconScalcomboBox6.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalLabelColorcomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalLabelScalcomboBox3.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightIconColorcomboBox9.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightIconHrefcomboBox4.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightIconScalecomboBox8.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightLabelColorcomboBox11.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightLabelScalecomboBox10.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalLineColorcomboBox13.SelectedIndex = dataGridView1.Columns.Count - 1;
                NormalLineScalecomboBox12.SelectedIndex = dataGridView1.Columns.Count - 1;
                HighlightLineColorcomboBox15.SelectedIndex = dataGridView1.Columns.Count - 1;
                HightlightLineScalecomboBox14.SelectedIndex = dataGridView1.Columns.Count - 1;
                ModelColumnscomboBox1.SelectedIndex = dataGridView1.Columns.Count - 1;
                // Set only after the grid and pickers are refilled.
                isXlsFileOpen = true;

      

        }

        /// <summary>
        /// Loads a workbook and appends the "无" column without refreshing any picker, so the
        /// pickers keep the headers they had before.
        /// </summary>
        public void openxls(string filepath)
        {
            GetDataFromExcelWithAppointSheetName(filepath);
            ((DataTable)dataGridView1.DataSource).Columns.Add("无");
        }

        /// <summary>
        /// Reloads from the stored filename using the list entry's index as the second argument,
        /// then appends the "无" column again for the new table.
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            GetDataFromExcelWithAppointSheetName(filename, listBox1.SelectedIndex);
            ((DataTable)dataGridView1.DataSource).Columns.Add("无");

        }
        /// <summary>
        /// Joins the cells of every checked name column in row hang, with no separator and in
        /// column order. For example, columns holding "A" and "12" give "A12". If no name column is
        /// checked, the result is "".
        /// </summary>
        public string creatpointname(int hang)

        {
            string placemarkname = "";
            for (int i = 0; i < pointnamearray.Count; i++) 
            {
                placemarkname += dataGridView1[Convert.ToInt32(pointnamearray[i]), hang].Value.ToString();
            }
            return placemarkname;
        }

        /// <summary>
        /// Same as the one-argument overload, but puts split before each cell and then strips the
        /// first character.
        /// </summary>
        public string creatpointname(int hang,string split)

        {
            string placemarkname = "";
            for (int i = 0; i < pointnamearray.Count; i++)
            {
                placemarkname =placemarkname+ split + dataGridView1[Convert.ToInt32(pointnamearray[i]), hang].Value.ToString() ;
            }
            // Removing one character drops the leading separator only when split is one character
            // long: split "-" with cells "A","B" gives "-A-B" and then "A-B". With no checked name
            // columns the string is empty, and Remove(0,1) throws ArgumentOutOfRangeException.
            return placemarkname.Remove(0,1);
        }
        /// <summary>
        /// Builds "&lt;hr&gt;label:value&lt;/hr&gt;" for each checked text column of row hang.
        /// Unlike the inline loop in button3_Click, the label is taken from a data row, not from
        /// the column header.
        /// </summary>
        public string creatdescriptiontxt(int hang)
        {
            string pointdescription = "";
            for (int i = 0; i < pointdescriptionarray.Count; i++)
            {

                // The label row is TablehasLonStart - 1, the zero-based grid row for the one-based
                // number read from textBox1. The label cell is concatenated without ToString, so a
                // null label becomes empty text instead of throwing.
                pointdescription += "<hr>" + dataGridView1[Convert.ToInt32(pointdescriptionarray[i]), TablehasLonStart - 1].Value + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[i]), hang].Value.ToString() + "</hr>";
    
           
            }
            return pointdescription;
            
        }
        /// <summary>
        /// Wraps each checked picture column's cell for row hang in the imghead/imgend fragments
        /// and concatenates them in column order; with no picture columns it returns "".
        /// </summary>
        public string creatpointinnerpicture(int hang)
        { 
        string imgedit = "";
        for (int i = 0; i < pointpicturearray.Count; i++)
        {

            imgedit += this.imghead + dataGridView1[Convert.ToInt32(pointpicturearray[i]), hang].Value.ToString() + this.imgend;

        }
        return imgedit;
        }
        /// <summary>
        /// Emits a StyleMap whose normal and highlight entries point to id+"正常" and "#"+id+"高亮".
        /// Those are exactly the ids button3_Click gives the two per-row styles in highlight mode,
        /// so the three strings must keep the same suffixes.
        /// </summary>
        public string creatzdyiconfrom(string id)
        {
            return this.iconhead + id + this.iconnormalhead + id + "正常</styleUrl></Pair><Pair><key>highlight</key><styleUrl>#" + id + "高亮</styleUrl></Pair></StyleMap>";
        }
        /// <summary>
        /// Builds one point Style with the given id from icon colour, icon scale, icon href, label
        /// colour and label scale. The arguments are placed into the text as given, so cell
        /// contents must already be in the form KML expects for each element.
        /// </summary>
        public string creatzdyplacemarkstyle(string id, string iconcolor, string iconsize, string iconsrc,  string icontxtcolor,string iconnamesize)
        {

            return "<Style id=\"" + id + this.concolor  + iconcolor + "</color><scale>" + iconsize + this.coniconhref + iconsrc + this.connamecolor + icontxtcolor + "</color><scale>" + iconnamesize + this.conplacemarkend;
        }
        /// <summary>
        /// Builds a Style whose only variable parts are the id and the url between the yszj and ysw
        /// fragments.
        /// </summary>
        public string creaticonstyle(string id, string url)
        {
            return "<Style id=\"" + id + this.yszj + url + this.ysw;
        }
        /// <summary>
        /// Builds a line Style with the given id, colour and width, placed between the line*
        /// fragments.
        /// </summary>
        public string creatzdylinestyle(string id, string linecolor, string linewidth)
        {
            return "<Style id=\"" + id  + this.lineconcolor + linecolor + this.lineconwidth + linewidth + this.linestyleend;
        }
        /// <summary>
        /// Writes point placemarks, one per row with a longitude and latitude, to a KML file chosen
        /// in the save dialog. In per-row mode the styles come from the cells of the picked style
        /// columns. In shared mode one style, "ABC", is built from the form's colour buttons and
        /// numeric inputs.
        /// </summary>
        public void button3_Click(object sender, EventArgs e)
        {
          
            // Nothing below catches exceptions. If a conversion or cell read throws, the method
            // leaves before the last line, and button3 stays disabled.
            button3.Enabled = false;

            // Both boxes must hold integers, or Convert.ToInt32 throws FormatException. For
            // example, textBox6 = "3" gives LonLatStartRow 2, and the row loop then begins at grid
            // index 1. A value of "1" would start at index -1, which the grid indexer rejects.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            // Picker indices are used directly as grid column indices, which works because the
            // pickers were filled in grid column order.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;

            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;

            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;

            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;

            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
       
            // These lists and strings are fields shared with the creat* helpers and with
            // createlinesegmentnew. They are reset here so a second run does not carry over
            // columns or text from the first.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            targetexcellist.Clear();

            description = "";
            yyfg = "";
            kmldata = "";
            IconStyle = "";
            placemarkname = "";
            // The checked lists hold one item per grid column, so each checked item's index, kept
            // as a string, is the column number the helpers later convert back with
            // Convert.ToInt32.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());

                }
            }
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i))
                {
                    pointdescriptionarray.Add(i.ToString());

                }
            }
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i))
                {
                    pointpicturearray.Add(i.ToString());

                }
            }
            for (int i = 0; i < targetexcelname.Items.Count; i++)
            {
                if (targetexcelname.GetItemChecked(i))
                {
                    targetexcellist.Add(i.ToString());

                }
            }
                   //创建标注
  
            for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount; i++)//行
            {
                // Rows with a null or blank longitude, or a blank latitude, produce no placemark
                // and no style.
                if (this.dataGridView1[LongitudeColumn, i].Value != null && this.dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && this.dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                {
                    // The placemark name is also the base of its style ids, so rows with the same
                    // name produce repeated style ids in the output.
                    placemarkname = creatpointname(i);//名称
                    // yyfg becomes the placemark's style id, so it must match an id emitted into
                    // IconStyle: either the per-row ids built below, or "ABC" for the shared style.
                    if (!this.IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                            yyfg = placemarkname+"号塔";
                        }
                        else
                        {
                            yyfg = placemarkname + "号塔正常";
                        }
  
                    }
                    else
                         yyfg ="ABC";
                  // The placemark is built in pieces: name and description opening here, then the
                  // description body, style reference and coordinates below.
                  kmldata+=conplacemarkname+placemarkname+this.condescriptiontxt;
                    for (int j = 0; j < pointdescriptionarray.Count; j++)
                    {
                        // Here the labels are the grid's column header texts, and each checked
                        // column adds one "<hr>header:value</hr>" entry.
                        description += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString() + "</hr>";

                    }
                    // The advertisement is left out only when isreg is true and checkBox1 is
                    // checked; every other combination appends it to this row's description.
                    if (!this.isreg) //加广告
                    {
                        description = description + Environment.NewLine + advertisement;
                    }
                    else if (!this.checkBox1.Checked)
                    {
                        description = description + Environment.NewLine + advertisement;
                    }
                      
                            
                    // Coordinates are written longitude first, then latitude, as KML requires,
                    // with no altitude. yyfg sits between the description end and the coordinate
                    // fragments, so it must be a valid style id.
                    kmldata+=cdatahead + creatpointinnerpicture(i) + "<br>" + description + this.cdataend+ yyfg+this.pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString()+ "," + dataGridView1[LatitudeColumn, i].Value.ToString() + this.pointcoordend;

                    // Cleared per row because description is accumulated with +=.
                    description = "";
                    // In highlight mode each row adds a StyleMap named "<name>号塔" plus its "正常"
                    // and "高亮" styles, matching yyfg. Otherwise each row adds one "<name>号塔正常"
                    // style.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                            this.IconStyle +=this.creatzdyiconfrom(placemarkname+"号塔")//样式
                            + this.creatzdyplacemarkstyle(placemarkname + "号塔正常", dataGridView1[NormalIconColor, i].Value.ToString(), dataGridView1[NormalIconScal, i].Value.ToString(), dataGridView1[NormalIconHref, i].Value.ToString(),dataGridView1[NormalLabelColor, i].Value.ToString(),dataGridView1[NormalLabelScal, i].Value.ToString())
                            + this.creatzdyplacemarkstyle(placemarkname + "号塔高亮", dataGridView1[HighlightIconColor, i].Value.ToString(), dataGridView1[HighlightIconScale, i].Value.ToString(), dataGridView1[HighlightIconHref, i].Value.ToString(), dataGridView1[HighlightLabelColor, i].Value.ToString(), dataGridView1[HighlightLabelScale, i].Value.ToString());
                        }
                        else
                        {
                            this.IconStyle+=this.creatzdyplacemarkstyle(placemarkname + "号塔正常", dataGridView1[NormalIconColor, i].Value.ToString(), dataGridView1[NormalIconScal, i].Value.ToString(), dataGridView1[NormalIconHref, i].Value.ToString()
                                , dataGridView1[NormalLabelColor, i].Value.ToString(), dataGridView1[NormalLabelScal, i].Value.ToString());

                        }
                  }
                }
                
                // This block sits outside the coordinate check, so it runs for every row,
                // including skipped rows. It assigns IconStyle instead of appending, so exactly
                // one style with id "ABC" remains, matching the yyfg used by every placemark in
                // shared mode.
                if (IsShareIconMode)//共享模式
                {
                  
                    if (isHightlightMode)//高亮
                    {

                        IconStyle= cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor),
                            NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(),
                            ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(),
                            ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(),
                            ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                    }
                    else
                    {
                        IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor),
                            NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(),
                            ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());

                    }
               

                }

            }
            // On Cancel nothing is written, and the strings built above are discarded.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Styles are placed before placemarks inside the Document. The document name is
                // the chosen file name without its extension.
                kmldata = this.kmlstartconname+Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>"+IconStyle+kmldata +"</Document></kml>";
                string filepath = saveFileDialog1.FileName;
                // The comparison is case-sensitive and uses the dialog's name: "a.KML" is saved as
                // "a.KML.kml", and "a.txt" becomes "a.txt.kml", while the document name is still
                // "a".
                if (Path.GetExtension(filepath) != ".kml")
                    filepath += ".kml";
                File.WriteAllText(filepath, kmldata);
            }
            button3.Enabled = true;
            
        }

        /// <summary>
        /// Writes line placemarks to a KML file chosen in the save dialog. The isSameColumn,
        /// isinsamexls and isSameRow flags each add their own set of lines. Any combination can be
        /// on, and all their lines are concatenated into one file.
        /// </summary>
        public void createlinesegmentnew(string savefilename)
        {
            //画线功能主函数
            button4.Enabled = false;
            TablehasLonStart = Convert.ToInt32(textBox1.Text); 
            // Same conversions and start-row rule as in button3_Click. Here the end-point pickers,
            // the coordinate-list column, the height column and the altitude-mode column are also
            // read as grid column indices.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;

            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            LineHight = comboBoxLineHight.SelectedIndex;
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            LineHightMode = comboBox1LineMode.SelectedIndex;
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();

            // kmldata is used only as a scratch string for one placemark at a time; the finished
            // lines collect in linecolcet and their styles in linestyletxt.
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;


            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());

                }
            }
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i))
                {
                    pointdescriptionarray.Add(i.ToString());

                }
            }
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i))
                {
                    pointpicturearray.Add(i.ToString());

                }
            }

            // Unlike button3_Click, checkBox1 is not consulted here: the advertisement is added
            // whenever isreg is false.
            string description_qk = "";
            if (!this.isreg) //加广告
            {
                description_qk += advertisement;

            }
            // Joins each row's point to the next row's point, so consecutive rows form a chain of
            // two-point segments.
            if (isSameColumn)
            {   //竖排的按列的列标注名称
                //solve columns
                for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount - 2; i++)//行
                {

                    // The bound stops the pair at rows RowCount-3 and RowCount-2. With RowCount 10
                    // the last segment joins rows 7 and 8, and row 9 is never used. A segment is
                    // made only when both rows have non-blank coordinates.
                    if (this.dataGridView1[LongitudeColumn, i].Value != null && this.dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && this.dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "" && this.dataGridView1[LongitudeColumn, i + 1].Value.ToString().Trim() != "" && this.dataGridView1[LatitudeColumn, i + 1].Value.ToString().Trim() != "")//除去为空的情形下
                    {

                        // The segment is named "<start name>到<end name>". Both ends get the same
                        // height from LineHightNumbericUpdown, and the altitude mode comes from
                        // LineModecomboBox1's text. Every segment uses the shared "lineshare"
                        // style added further down.
                        kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + this.condescriptiontxt + description_qk + "</description>"  //style id
                                + "<styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" +LineModecomboBox1.Text+this.linemodend
                                + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " "
                                + dataGridView1[LongitudeColumn, i + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, i + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + this.lineplaceend;
                        linecolcet += kmldata;
                    }

                }

           }
            // Each qualifying row is one line whose whole coordinate list comes from a single cell
            // in LonLatColumn.
            if (isinsamexls)
            {
                for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount; i++)//行
                {

                    // Only the coordinate-list cell is checked; rows where it is null or blank add
                    // neither a style nor a placemark.
                    if (this.dataGridView1[LonLatColumn, i].Value != null && this.dataGridView1[LonLatColumn, i].Value.ToString().Trim() != "")//除去为空的情形下
                    {

                     
                        for (int j = 0; j < pointdescriptionarray.Count; j++)
                        {
                            description_qk += "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString() + "</hr>";
                        }

                        // Each row gets its own style id "linestyle"+i, unique per row index, with
                        // normal and highlight colour and width read from that row's picked
                        // columns.
                        linestyletxt += cr.creatlinearraystyle("linestyle"+i.ToString(), dataGridView1[NormalLineColor, i].Value.ToString(),
                        dataGridView1[NormalLineScale, i].Value.ToString(),
                        dataGridView1[HighlightLineColor, i].Value.ToString(),
                        dataGridView1[HighlightLineScale, i].Value.ToString());
                        // The altitude mode comes from the row's cell in the LineHightMode column,
                        // and the coordinate cell's text is inserted as-is between the
                        // altitude-mode and placemark-end fragments.
                        kmldata = conplacemarkname + creatpointname(i) + this.condescriptiontxt + description_qk + "</description>"  //style id
                              + "<styleUrl>#linestyle"+i.ToString() + conaltitudemode + dataGridView1[LineHightMode, i].Value.ToString()+ linemodend
                                + dataGridView1[LonLatColumn, i].Value.ToString() + lineplaceend;
                        linecolcet += kmldata;
                    }
                    // Cleared after every row, including skipped ones. So the advertisement placed
                    // in description_qk before the loop reaches only the row at the start index,
                    // and only if that row qualifies.
                    description_qk = "";
                }
             }

                // Per-row start-to-end segments, built whether or not isinsamexls is also set.
                // description_qk is empty here when the isinsamexls block above has cleared it.
                if (this.isSameRow)//竖排按照行连线
                {
                    // Joins each row's start point (LongitudeColumn, LatitudeColumn) to its own
                    // end point (endLongitudeColumn, endLatitudeColumn); only the start point is
                    // checked for blanks.
                    for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount; i++)//行
                    {

                        if (this.dataGridView1[LongitudeColumn, i].Value != null && this.dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && this.dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")//除去为空的情形下
                        {
                            // Like the column-chaining segments, these use the "lineshare" style
                            // and put the numeric-box height on both ends.
                            kmldata = conplacemarkname + creatpointname(i) + this.condescriptiontxt + description_qk + "</description>"
                                 + "<styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>"
                                  + LineModecomboBox1.Text + this.linemodend
                                + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + " "
                                + dataGridView1[endLongitudeColumn, i].Value.ToString() + "," + dataGridView1[endLatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + this.lineplaceend;
                            linecolcet += kmldata;
                        }

                    }

                }

            
            //共享线的节点
            if (isSameColumn || isSameRow)
            {
                // One shared style is appended only when a mode that references "#lineshare" is
                // on. Its colours and widths come from the form controls, not from the sheet.
                linestyletxt += cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor),
                    NormalLineScalnumericUpDown6.Value.ToString(),
                    ToHexColor(HighLightLineColorbutton9.BackColor),
                    HighlighLineScalnumericUpDown8.Value.ToString());
            }
            // The same case-sensitive ".kml" rule as in button3_Click applies. Styles are written
            // before the line placemarks, and on Cancel nothing is saved.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string filepath = saveFileDialog1.FileName;

                if (Path.GetExtension(filepath) != ".kml")
                    filepath += ".kml";
                File.WriteAllText(filepath, kmlstartconname +Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");
            }
            // Reached only when nothing above threw; otherwise button4 stays disabled.
            button4.Enabled = true;
        }
    }

}
