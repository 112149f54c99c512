/*
 * Turns the rows of dataGridView1 into KML: point placemarks with per-row or shared icon styles,
 * and line placemarks built from consecutive row pairs, from per-row coordinate strings, or as one
 * path through all rows. Each builder first copies combo box indexes and checked-list positions
 * into shared Form fields. It then walks the grid from row LonLatStartRow - 1, appending placemark
 * text to kmldata or linecolcet and style text to IconStyle or linestyletxt. Styles are written
 * before placemarks, between kmlstartconname plus the document name and the closing Document and
 * kml tags. Because these buffers are shared and reset at the start of each builder, every build
 * overwrites what the previous one left.
 */
using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;






namespace EXCEL转KML高级模式通用版本高尔夫
{
    public partial class Form1 : Form
    {
        //代码生成placemark的配置值
        public void createpoint(string savefilename)
        {
            // Builds a complete point KML document and writes it to savefilename. isok is false
            // for the whole build and becomes true only after File.WriteAllText returns, so an
            // exception anywhere in between leaves it false. The Form title shows the target path
            // while the build runs.
            isok = false;
            this.Text = savefilename;
            // Convert.ToInt32 throws FormatException when textBox1 or textBox6 holds no integer,
            // which stops the build before anything is written.
            TablehasLonStart = Convert.ToInt32 (textBox1.Text); //表格是否存在经纬度预设列
            // The text box holds a 1-based row number, and LonLatStartRow stores it minus one; the
            // row loops then start at LonLatStartRow - 1. Example: 3 in textBox6 gives
            // LonLatStartRow 2 and a first grid row index of 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;  //经纬度起始行设定
            // Each SelectedIndex is used directly as a dataGridView1 column index, so the combo
            // box items must follow the grid's column order. A combo box with no selection yields
            // -1, and reading a cell with that index throws ArgumentOutOfRangeException.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;  //配置经度列选择
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;    //配置纬度列选择
            // The six icon and label indexes are only read for rows in per-row mode
            // (IsShareIconMode false); shared mode takes its values from the buttons and numeric
            // controls instead.
            NormalIconColor =NormalIconColorcomboBox7 .SelectedIndex ;   //配置常规颜色列
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex ;     //配置图标比例
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex  ;    //配置图标链接列
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;   //配置高亮列颜色
            HighlightIconScale =HighlightIconScalecomboBox8 .SelectedIndex ;      // 配置高亮图标比例
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex   ;   // 配置高亮图标链接
            NormalLabelScal = NormalLabelScalcomboBox3 .SelectedIndex;       //配置文本比例
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex ;     //配置文本颜色
            HighlightLabelScale = HighlightLabelScalecomboBox10 .SelectedIndex;      //配置高亮文本比例
            HighlightLabelColor = HighlightLabelColorcomboBox11 .SelectedIndex;      // 配置高亮文本颜色
            NormalLineColor = NormalLineColorcomboBox13 .SelectedIndex;    //配置默认线的颜色
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex ;    // 配置默认线比例
            HighlightLineColor = HighlightLineColorcomboBox15 .SelectedIndex;      //配置高亮线颜色
            HighlightLineScale = HightlightLineScalecomboBox14 .SelectedIndex ;    //高亮线比例 
            //------------------------------------------------------------------
            pointnamearray.Clear(); //清空画点时，placemarkname的列数组
            pointdescriptionarray .Clear();  //清空画点时，选择的画placemarkdescription的列数组
            pointpicturearray.Clear();  //清空画点时，选择的图片列数组  
            targetexcellist.Clear();  //清空画点时，选择的要链接的其他表的数组 

            // description is built per row with +=, so it has to start empty; it is also reset
            // after each row is written.
            description = "";  //清空描述表
            yyfg ="";  //清空样式ID
            kmldata = ""; //清空kmldata
            IconStyle = "";
            placemarkname = "";

            //============================================以上是参数设置

            for (int i = 0; i < IconNameColumns.Items.Count ; i++)  //添加名称列到pointnamearray
            {
                // The position of each checked item is kept as a decimal string. Positions in
                // these lists are later turned back into grid column indexes with Convert.ToInt32,
                // as the description loop below does with pointdescriptionarray.
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            // Positions are added in list order, so description lines appear in the same order as
            // the checked items.
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//添加描述列到pointdescriptionarray
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//添加图片列到pointpicturearray
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }

            // targetexcellist collects the checked positions of targetexcelname; createpoint
            // itself only fills it.
            for (int i = 0; i < targetexcelname.Items.Count; i++)//添加要链接的其他表到targetexcellist
            {
                if (targetexcelname.GetItemChecked(i) == true)
                {
                    targetexcellist.Add(i.ToString());
                }
            }

            // firstxlsname, firstlon and firstlat, like startlon, startlat and xlsnametag below,
            // are not cleared here, so each call appends to what earlier calls left. The
            // first-line entry uses the file name without extension and the coordinates of row
            // LonLatStartRow - 1, the same row the loop starts on.
            if (isconnectotherline.Checked)//如果要配置非依次连接的其他线缆，就添加第一条线的数据
            {
                firstxlsname.Add(System.IO.Path.GetFileNameWithoutExtension(savefilename).Trim());
                firstlon.Add(dataGridView1[LongitudeColumn, LonLatStartRow - 1].Value.ToString().Trim());
                firstlat.Add(dataGridView1[LatitudeColumn, LonLatStartRow - 1].Value.ToString().Trim());
            }

           

            // Each row is handled on its own, so a row can feed the linking lists, a placemark,
            // both, or neither.
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)//对每一行几点进行遍历
            {

                // A row is recorded for linking whenever its targetexcelnamecomboBox1 column holds
                // non-blank text, whether or not it passes the coordinate filter below. The three
                // lists grow together, so the same index in startlon, startlat and xlsnametag
                // refers to one row.
                if (isconnectotherline.Checked && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value != null && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim() != "")//添加其他的线缆
                {
                   

                        // Coordinates are stored as the cell text without trimming, while the file
                        // name tag is trimmed.
                        startlon.Add(dataGridView1[LongitudeColumn, i].Value.ToString());
                        startlat.Add(dataGridView1[LatitudeColumn, i].Value.ToString());
                        xlsnametag.Add(dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim());//添加文件名标记


                }

                // Only rows with non-blank longitude and latitude text become placemarks. That
                // text goes into the KML unchanged; it is not parsed or validated here.
                if (dataGridView1[LongitudeColumn, i].Value != null&&dataGridView1[LongitudeColumn, i].Value.ToString().Trim()!=""&&dataGridView1[LatitudeColumn,i].Value.ToString().Trim()!="")//过滤掉表格没有经纬度列
                {
                    // placemarkname comes from creatpointname for this row and serves both as the
                    // placemark name and as the base of its style ids.
                    placemarkname = creatpointname(i);
                    // The style id chosen here must match an id written into IconStyle. Per-row
                    // mode writes styles named from placemarkname with the suffixes 正常 and 高亮, plus
                    // the entry from creatzdyiconfrom in highlight mode. Shared mode writes one
                    // style named ABC. Rows that yield the same name produce repeated style ids.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                              // The unsuffixed id matches the argument given to creatzdyiconfrom
                              // for this row further down.
                              yyfg = placemarkname + "号塔";        //高亮切换样式
                        }
                        else
                        {
                              // Without highlighting, the placemark points straight at the 正常
                              // style, the only style written for this row.
                              yyfg = placemarkname + "号塔正常";     //正常切换样式
                        }
                    }
                    else
                    {
                        yyfg = "ABC";
                    }

               



                    // Each row appends here. Since kmldata was emptied at the start, after the
                    // loop it holds every placemark in row order.
                    kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;//添加placemarkname 和　placemarkdescription 
                    for (int m = 0; m < pointdescriptionarray.Count; m++)//提取画点的列名+列数==描述信息编译
                    {
                        // Example: with a checked column whose header is Height and whose cell
                        // holds 35, this row's description gains <hr>Height:35</hr>. Both the
                        // header and every checked cell need a value, because ToString is called
                        // on them.
                        description += "<hr>" + dataGridView1.Columns[System.Convert.ToInt32(pointdescriptionarray[m])].HeaderCell.Value.ToString()
                        + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[m]), i].Value.ToString() + "</hr>";
                    }

                    // The advertisement text is added for unregistered use, and for registered use
                    // unless checkBox1 is checked. Only a registered run with checkBox1 checked
                    // leaves it out.
                    if (isreg == false)
                    {
                        description += System.Environment.NewLine + advertisement;          //添加广告描述
                    }
                    else if (checkBox1.Checked == false)//如果是注册后，广告标记位没有勾选，就显示广告
                    {
                        description += System.Environment.NewLine + advertisement;          //添加广告描述
                    }


                    // The order of the fragments matters: the style id sits between cdataend and
                    // pointcoordhead, and the coordinates sit between pointcoordhead and
                    // pointcoordend. Coordinates are written longitude first, as "lon,lat", which
                    // is the order KML expects.
                    kmldata = kmldata + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString()
                        + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;

                    //创建点样式
                    description = "";

                    // Per-row style text is appended after the placemark, using cells of the same
                    // row, so IconStyle grows with every placemark written.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)//如果有切换功能
                        {
                            // Highlight mode appends three parts per row: the creatzdyiconfrom
                            // entry under the unsuffixed id, a 正常 style from the Normal columns
                            // and a 高亮 style from the Highlight columns. Example: placemarkname 7
                            // gives ids 7号塔, 7号塔正常 and 7号塔高亮.
                            IconStyle += creatzdyiconfrom(placemarkname + "号塔") +

                                creatzdyplacemarkstyle(placemarkname + "号塔正常",
                                dataGridView1[NormalIconColor, i].Value.ToString(),
                                dataGridView1[NormalIconScal, i].Value.ToString(),
                                dataGridView1[NormalIconHref, i].Value.ToString(),
                                dataGridView1[NormalLabelColor, i].Value.ToString(),
                                dataGridView1[NormalLabelScal, i].Value.ToString()) +

                                creatzdyplacemarkstyle(placemarkname + "号塔高亮",
                                dataGridView1[HighlightIconColor, i].Value.ToString(),
                                dataGridView1[HighlightIconScale, i].Value.ToString(),
                                dataGridView1[HighlightIconHref, i].Value.ToString(),
                                dataGridView1[HighlightLabelColor, i].Value.ToString(),
                                dataGridView1[HighlightLabelScale, i].Value.ToString()
                                );

                        }
                        else//没有切换功能
                        {
                            // Without highlighting, only the 正常 style is appended, which is the id
                            // this row's placemark references.
                            IconStyle += creatzdyplacemarkstyle(placemarkname + "号塔正常",
                                dataGridView1[NormalIconColor, i].Value.ToString(),
                                dataGridView1[NormalIconScal, i].Value.ToString(),
                                dataGridView1[NormalIconHref, i].Value.ToString(),
                                dataGridView1[NormalLabelColor, i].Value.ToString(),
                                dataGridView1[NormalLabelScal, i].Value.ToString());
                        }
                    }

                      
                }



                // This block runs for every row, including rows skipped by the coordinate filter.
                // It replaces IconStyle rather than appending, so exactly one ABC style remains.
                // NormalIcon and HiglightIcon must have a BackgroundImage whose Tag is set.
                if (IsShareIconMode )
                {
                    // Highlight mode passes both the normal and the highlight colors, scales and
                    // icon tags to cr.creatpointarraystyle. Colors come from button BackColor
                    // converted by ToHexColor, and scales from the numeric controls' Value.
                    if (isHightlightMode)//如果有切换功能
                    {
                        IconStyle = cr.creatpointarraystyle("ABC",
                        this.ToHexColor(this.NormalIconColorButton8.BackColor),
                        this.NormalIconScale.Value.ToString(),
                        this.NormalIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.NormalLabelColorbutton8.BackColor),
                        this.NormalLabelScale.Value.ToString(),
                        this.ToHexColor(this.HiglightIconColorButton.BackColor),
                        this.HiglightIconScal.Value.ToString(),
                        this.HiglightIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.HiglightLabelColorbutton.BackColor),
                        this.HiglightLabelScal.Value.ToString());

                    }
                    else//没有切换功能
                    {
                        // Without highlighting, only the normal values are passed, through
                        // cr.creatzdyplacemarkstyle under the same ABC id.
                        IconStyle = cr.creatzdyplacemarkstyle("ABC",
                        this.ToHexColor(this.NormalIconColorButton8.BackColor),
                        this.NormalIconScale.Value.ToString(),
                        this.NormalIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.NormalLabelColorbutton8.BackColor),
                        this.NormalLabelScale.Value.ToString());
                    }
                }
                
            }




            

            // The document name is taken from saveFileDialog1.FileName rather than from the
            // savefilename parameter, so the dialog should hold the intended path when this runs.
            // Example: a dialog path ending in holes.kml gives the name holes. Styles are placed
            // ahead of all placemarks.
            kmldata =kmlstartconname+Path.GetFileNameWithoutExtension (saveFileDialog1.FileName) +"</name>" + IconStyle + kmldata + @"</Document></kml>";

            //任务完成后，保存文件
            if (System.IO.Path.GetExtension(savefilename) != ".kml")//获取定义的文件的文件后缀名
            {
                // GetExtension returns an empty string for a name without an extension, and the
                // comparison is case-sensitive. So route becomes route.kml, while route.KML
                // becomes route.KML.kml.
                savefilename += ".kml";
            }
            // WriteAllText replaces any existing file at this path and writes UTF-8 without a byte
            // order mark.
            System.IO.File.WriteAllText(savefilename, kmldata);
            isok = true;  //保存完成标记
        }

        /// <summary>
        /// Runs the same row walk as createpoint but returns the style text followed by the
        /// placemark text, with no header, document name or closing tags, and writes no file. It
        /// leaves isok false, keeps the Form title and adds no first-line entries. It still appends
        /// linking rows to startlon, startlat and xlsnametag.
        /// </summary>
        public string createpointreturn()
        {
            isok = false;
            
            // Reads the same controls as createpoint; the notes there on row numbering and column
            // indexes apply here too.
            TablehasLonStart = Convert.ToInt32(textBox1.Text); //表格是否存在经纬度预设列
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;  //经纬度起始行设定
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;  //配置经度列选择
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;    //配置纬度列选择
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;   //配置常规颜色列
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;     //配置图标比例
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;    //配置图标链接列
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;   //配置高亮列颜色
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;      // 配置高亮图标比例
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;   // 配置高亮图标链接
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;       //配置文本比例
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;     //配置文本颜色
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;      //配置高亮文本比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;      // 配置高亮文本颜色
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;    //配置默认线的颜色
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;    // 配置默认线比例
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;      //配置高亮线颜色
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;    //高亮线比例 
            //------------------------------------------------------------------
            pointnamearray.Clear(); //清空画点时，placemarkname的列数组
            pointdescriptionarray.Clear();  //清空画点时，选择的画placemarkdescription的列数组
            pointpicturearray.Clear();  //清空画点时，选择的图片列数组  
            targetexcellist.Clear();  //清空画点时，选择的要链接的其他表的数组 
            // The text buffers are cleared so the returned string holds only this call's rows.
            description = "";  //清空描述表
            yyfg = "";  //清空样式ID
            kmldata = ""; //清空kmldata
            IconStyle = "";
            placemarkname = "";

            // Checked column positions are gathered exactly as in createpoint.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)  //添加名称列到pointnamearray
            {
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//添加描述列到pointdescriptionarray
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//添加图片列到pointpicturearray
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < targetexcelname.Items.Count; i++)//添加要链接的其他表到targetexcellist
            {
                if (targetexcelname.GetItemChecked(i) == true)
                {
                    targetexcellist.Add(i.ToString());
                }
            }



            // Same start row as createpoint; every grid row through RowCount - 1 is visited.
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)//对每一行几点进行遍历
            {

                // Linking rows are collected exactly as in createpoint, so calling both methods
                // records each such row twice in these lists.
                if (isconnectotherline.Checked && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value != null && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim() != "")//添加其他的线缆
                {


                    startlon.Add(dataGridView1[LongitudeColumn, i].Value.ToString());
                    startlat.Add(dataGridView1[LatitudeColumn, i].Value.ToString());
                    xlsnametag.Add(dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim());//添加文件名标记


                }

                // The same non-blank text filter as createpoint decides which rows become
                // placemarks.
                if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")//过滤掉表格没有经纬度列
                {
                    placemarkname = creatpointname(i);
                    // The style id choice mirrors createpoint: the unsuffixed id in highlight
                    // mode, the 正常 id otherwise, and ABC when icons are shared.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                            yyfg = placemarkname + "号塔";        //高亮切换样式
                        }
                        else
                        {
                            yyfg = placemarkname + "号塔正常";     //正常切换样式
                        }
                    }
                    else
                    {
                        yyfg = "ABC";
                    }





                    kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;//添加placemarkname 和　placemarkdescription 
                    for (int m = 0; m < pointdescriptionarray.Count; m++)//提取画点的列名+列数==描述信息编译
                    {
                        description += "<hr>" + dataGridView1.Columns[System.Convert.ToInt32(pointdescriptionarray[m])].HeaderCell.Value.ToString()
                        + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[m]), i].Value.ToString() + "</hr>";
                    }

                    // Same advertisement rule as createpoint: the text is left out only when
                    // registered and checkBox1 is checked.
                    if (isreg == false)
                    {
                        description += System.Environment.NewLine + advertisement;          //添加广告描述
                    }
                    else if (checkBox1.Checked == false)//如果是注册后，广告标记位没有勾选，就显示广告
                    {
                        description += System.Environment.NewLine + advertisement;          //添加广告描述
                    }


                    // The fragment order is the same as in createpoint: the style id follows
                    // cdataend and precedes the lon,lat pair.
                    kmldata = kmldata + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString()
                        + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;

                    //创建点样式
                    description = "";

                    // Per-row style text accumulates in IconStyle, so the returned string carries
                    // one style group per placemark.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)//如果有切换功能
                        {
                            IconStyle += creatzdyiconfrom(placemarkname + "号塔") +

                                creatzdyplacemarkstyle(placemarkname + "号塔正常",
                                dataGridView1[NormalIconColor, i].Value.ToString(),
                                dataGridView1[NormalIconScal, i].Value.ToString(),
                                dataGridView1[NormalIconHref, i].Value.ToString(),
                                dataGridView1[NormalLabelColor, i].Value.ToString(),
                                dataGridView1[NormalLabelScal, i].Value.ToString()) +

                                creatzdyplacemarkstyle(placemarkname + "号塔高亮",
                                dataGridView1[HighlightIconColor, i].Value.ToString(),
                                dataGridView1[HighlightIconScale, i].Value.ToString(),
                                dataGridView1[HighlightIconHref, i].Value.ToString(),
                                dataGridView1[HighlightLabelColor, i].Value.ToString(),
                                dataGridView1[HighlightLabelScale, i].Value.ToString()
                                );

                        }
                        else//没有切换功能
                        {
                            IconStyle += creatzdyplacemarkstyle(placemarkname + "号塔正常",
                                dataGridView1[NormalIconColor, i].Value.ToString(),
                                dataGridView1[NormalIconScal, i].Value.ToString(),
                                dataGridView1[NormalIconHref, i].Value.ToString(),
                                dataGridView1[NormalLabelColor, i].Value.ToString(),
                                dataGridView1[NormalLabelScal, i].Value.ToString());
                        }
                    }

                  
                }

                // Shared mode rebuilds the ABC style on each visited row and keeps only the last
                // one. When the loop visits no rows, IconStyle stays empty.
                if (IsShareIconMode )
                {
                    if (isHightlightMode)//如果有切换功能
                    {
                        IconStyle = cr.creatpointarraystyle("ABC",
                        this.ToHexColor(this.NormalIconColorButton8.BackColor),
                        this.NormalIconScale.Value.ToString(),
                        this.NormalIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.NormalLabelColorbutton8.BackColor),
                        this.NormalLabelScale.Value.ToString(),
                        this.ToHexColor(this.HiglightIconColorButton.BackColor),
                        this.HiglightIconScal.Value.ToString(),
                        this.HiglightIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.HiglightLabelColorbutton.BackColor),
                        this.HiglightLabelScal.Value.ToString());

                    }
                    else//没有切换功能
                    {
                        IconStyle = cr.creatzdyplacemarkstyle("ABC",
                        this.ToHexColor(this.NormalIconColorButton8.BackColor),
                        this.NormalIconScale.Value.ToString(),
                        this.NormalIcon.BackgroundImage.Tag.ToString(),
                        this.ToHexColor(this.NormalLabelColorbutton8.BackColor),
                        this.NormalLabelScale.Value.ToString());
                    }
                }

            }

            // Styles come before placemarks in the returned text, the same order createpoint uses
            // inside its Document.
            return IconStyle + kmldata;

        }





        /// <summary>
        /// Builds a KML color string in aabbggrr order: a fixed alpha of ff, then blue, green and
        /// red as two lowercase hex digits each. Example: a color with R 10, G 200, B 3 gives
        /// ff03c80a.
        /// </summary>
        private string ToHexColor(Color color)
        {

            //透明度FF;颜色ID
            string a = System.Convert.ToString(0xff, 16);//第一个参数是被转换数据,第二个参数用于指定被转换数据的类型
            if (a == "0")
            {
                a = "00";  //转换字符为00，否则为0 
            }
            string r = System.Convert.ToString(color.R, 16);//第一个参数是被转换数据,第二个参数用于指定被转换数据的类型
            // Convert.ToString with base 16 drops leading zeros, so values below 16 get one
            // padding zero; 10 gives a, which is padded to 0a.
            if (r.Length < 2)
            {
                r = "0" + r;  //补足两位
            }
            string g = System.Convert.ToString(color.G, 16);//第一个参数是被转换数据,第二个参数用于指定被转换数据的类型
            if (g.Length < 2)
            {
                g = "0" + g;  //补足两位
            }
            string b = System.Convert.ToString(color.B, 16);//第一个参数是被转换数据,第二个参数用于指定被转换数据的类型
            if (b.Length < 2)
            {
                b = "0" + b;  //补足两位
            }
            // Blue comes before red because KML orders color channels aabbggrr, the reverse of the
            // usual RGB order.
            string yanseid = a + b +g+r ;
            return yanseid;

        }



        private void textBox20_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }





//===================================================下面的代码生成线样式===============================================================================================================//


        private void button4_Click(object sender, EventArgs e)
        {
            // Builds line placemarks in up to three layouts, chosen by isSameColumn, isinsamexls
            // and isSameRow, then asks for a save path and writes them as one KML file. The button
            // is disabled for the run and enabled again at the end, so an exception before that
            // point leaves it disabled.
            button4.Enabled = false;

            TablehasLonStart = Convert.ToInt32(textBox1.Text); //表格是否存在经纬度预设列
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;  //经纬度起始行设定
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;  //配置经度列选择
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;    //配置纬度列选择
            endLongitudeColumn = LongitudeColumncomboBox2.SelectedIndex;  //配置结束经度位置
            endLatitudeColumn = LatitudeColumncomboBox2.SelectedIndex;    //配置结束纬度位置

            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;   //配置常规颜色列
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;     //配置图标比例
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;    //配置图标链接列
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;   //配置高亮列颜色
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;      // 配置高亮图标比例
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;   // 配置高亮图标链接
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;       //配置文本比例
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;     //配置文本颜色
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;      //配置高亮文本比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;      // 配置高亮文本颜色
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;    //配置默认线的颜色
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;    // 配置默认线比例
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;      //配置高亮线颜色
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;    //高亮线比例 
            LineHight = comboBoxLineHight.SelectedIndex;  //配置相对线高度
            // LonLatColumn names the cell that holds a whole coordinate string for per-row lines.
            // LineHightMode names the cell whose text is written between conaltitudemode and
            // linemodend.
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;  //配置绝对坐标数据条
            LineHightMode = comboBox1LineMode.SelectedIndex;    //配置绝对坐标模式到线样式里了  
            //------------------------------------------------------------------
            pointnamearray.Clear(); //清空画点时，placemarkname的列数组
            pointdescriptionarray.Clear();  //清空画点时，选择的画placemarkdescription的列数组
            pointpicturearray.Clear();  //清空画点时，选择的图片列数组


            // linecolcet gathers the placemarks of every layout and linestyletxt their styles;
            // both are emptied so a second click starts fresh.
            kmldata = ""; //清空kmldata
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;

            // The checked lists are rebuilt as in createpoint; the per-row layout below reads
            // pointdescriptionarray for each line's description.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)//添加名称列到pointnamearray
            {
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//添加描述列到pointdescriptionarray
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//添加图片列到pointpicturearray
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }

           

            //线代码------------------------------------------　 //轨迹描述

            string renwu1 = "";
            // Unlike the point builders, registration alone decides the advertisement here;
            // checkBox1 is not consulted.
            if (isreg == false)
            {
                renwu1 += advertisement;          //广告注释
            }

            // Joins each row to the next: every pair of consecutive rows with non-blank
            // coordinates becomes its own two-point LineString styled #lineshare. Example: usable
            // rows 5, 6 and 7 give segments 5 to 6 and 6 to 7, while a blank row 6 would remove
            // both.
            if (isSameColumn)//数据是多条折现 //同一列
            {
                // The bound RowCount - 2 keeps i + 1 inside the grid and leaves the last grid row
                // out as a segment end.
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount-2; i++)//对每一行几点进行遍历//本来是添加到kml的，现在用作字符串相加在一列里面-
                {
                    if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LongitudeColumn, i + 1].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i + 1].Value.ToString().Trim() != "")//过滤掉表格没有经纬度列
                    {
                        // Both endpoints get the same height from LineHightNumbericUpdown, giving
                        // coordinates as lon,lat,height separated by a space. The altitude mode is
                        // the text of LineModecomboBox1, and the segment name joins the two row
                        // names with 到.
                        kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + condescriptiontxt + renwu1 + "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend +

                         dataGridView1[LongitudeColumn, i].Value.ToString()
                        + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +

                        " " +

                         dataGridView1[LongitudeColumn, i + 1].Value.ToString()
                        + "," + dataGridView1[LatitudeColumn, i + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +

                        lineplaceend;

                        // kmldata holds only the current segment; the segments accumulate in
                        // linecolcet.
                        linecolcet += kmldata;
                    }
                }
            }



            // One placemark per row whose LonLatColumn cell is non-blank. That cell is copied
            // unchanged as the coordinate list, so it must already be in KML coordinate form.
            if (isinsamexls)//数据是多条，不在同一列//线条############################普通模式
            {
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)//对每一行几点进行遍历//本来是添加到kml的，现在用作字符串相加在一列里面-
                {
                    if (dataGridView1[LonLatColumn, i].Value != null && dataGridView1[LonLatColumn, i].Value.ToString().Trim() != "")//过滤掉表格没有经纬度列
                    {
                        // renwu2 restarts from renwu1 on every row, so each line carries only its
                        // own column values after the advertisement text.
                        string renwu2 = renwu1;  //本行描述：广告加上每个描述列
                        for (int m = 0; m < pointdescriptionarray.Count; m++)//提取画点的列名+列数==描述信息编译
                        {
                            renwu2 += "<hr>" + dataGridView1.Columns[System.Convert.ToInt32(pointdescriptionarray[m])].HeaderCell.Value.ToString()
                            + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[m]), i].Value.ToString() + "</hr>";
                        }

                        // Each row gets the style id linestyle plus its row index, e.g.
                        // linestyle12 for row 12, built from the four line color and scale
                        // columns. The index keeps the ids unique and matches the styleUrl written
                        // below.
                        linestyletxt += cr.creatlinearraystyle("linestyle" + i.ToString(),
                            dataGridView1[NormalLineColor, i].Value.ToString(),
                            dataGridView1[NormalLineScale, i].Value.ToString(),
                            dataGridView1[HighlightLineColor, i].Value.ToString(),
                            dataGridView1[HighlightLineScale, i].Value.ToString());

                       

                        // The placemark's styleUrl is #linestyle plus the same row index, and the
                        // cell in the LineHightMode column is written between conaltitudemode and
                        // linemodend.
                        kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + renwu2
                        + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode
                        + dataGridView1[LineHightMode, i].Value.ToString()
                         + linemodend

                      + dataGridView1[LonLatColumn, i].Value.ToString()
                        + lineplaceend;

                        linecolcet += kmldata;
                      

                    }
                }
            }

            if (isSameRow)//如果要求数据是同一行，就用timer定时生成数据
            {
                // isSameRow only arms timer1, with a 4000 ms interval and tourRow at the same
                // first row as the loops above. Nothing for this layout is added to linecolcet
                // here, so the file saved below does not contain its placemarks.
                timer1.Interval = 4000;
                tourRow = LonLatStartRow - 1;
                timer1.Enabled = true;
               
            }

            if (isSameColumn || isSameRow)//如果要求数据是同一行，或者是同一列
            {
                // Both shared layouts reference #lineshare, built from the line color buttons and
                // numeric scales. This assignment replaces linestyletxt, so linestyle entries from
                // isinsamexls are dropped when either flag is also set.
                linestyletxt = cr.creatlinearraystyle("lineshare",
                    this.ToHexColor(this.NormalLineColorButton8.BackColor),
                    this.NormalLineScalnumericUpDown6.Value.ToString(),
                    this.ToHexColor(this.HighLightLineColorbutton9.BackColor),
                    this.HighlighLineScalnumericUpDown8.Value.ToString());
            }

            //================================================上面是分析，下面是生成图形

          
            //保存kml文件
            string savefilename;
            // Cancelling the dialog writes nothing and discards the text built above. Otherwise
            // the document name is the chosen file name without extension.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                savefilename = saveFileDialog1.FileName;
                if (System.IO.Path.GetExtension(savefilename) != ".kml")//获取定义的文件的文件后缀名
                {
                    savefilename += ".kml";
                }
                // The styles are written before all collected placemarks, inside one Document.
                System.IO.File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + @"</name>" + linestyletxt + linecolcet + @"</Document></kml>");
            }


            // Enabled again whether or not a file was saved.
            button4.Enabled = true;
       }


        public void creatline(string savefilename)
        {
            // Writes one LineString through every usable row, in grid order, to savefilename. It
            // uses the same ABC style, the same height from LineHightNumbericUpdown and the same
            // altitude mode from LineModecomboBox1 as button5_Click, but takes its path as a
            // parameter and shows no dialog.
            TablehasLonStart = Convert.ToInt32(textBox1.Text); //表格是否存在经纬度预设列
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;  //经纬度起始行设定
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;  //配置经度列选择
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;    //配置纬度列选择
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;   //配置常规颜色列
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;     //配置图标比例
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;    //配置图标链接列
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;   //配置高亮列颜色
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;      // 配置高亮图标比例
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;   // 配置高亮图标链接
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;       //配置文本比例
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;     //配置文本颜色
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;      //配置高亮文本比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;      // 配置高亮文本颜色
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;    //配置默认线的颜色
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;    // 配置默认线比例
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;      //配置高亮线颜色
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;    //高亮线比例 
            //------------------------------------------------------------------
            pointnamearray.Clear(); //清空画点时，placemarkname的列数组
            pointdescriptionarray.Clear();  //清空画点时，选择的画placemarkdescription的列数组
            pointpicturearray.Clear();  //清空画点时，选择的图片列数组

            for (int i = 0; i < IconNameColumns.Items.Count; i++)//添加名称列到pointnamearray
            {
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//添加描述列到pointdescriptionarray
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//添加图片列到pointpicturearray
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }

            // The buffers are reset; only kmldata and linestyletxt are filled again below.
            kmldata = ""; //清空kmldata
            linecolcet = "";
            linestyletxt = "";

            //线代码------------------------------------------　 //轨迹描述
            string cooridbuffer = "";
            string renwu = "";
            // The advertisement text depends only on isreg here, as in button4_Click.
            if (isreg == false)
            {
                renwu += advertisement;          //广告注释
            }
            // The bound RowCount - 1 stops before the last grid row. Each usable row adds one
            // lon,lat,height line; for example, lon 1.25, lat 2.5 and height 10 add 1.25,2.5,10
            // followed by CRLF.
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount - 1; i++)//对每一行几点进行遍历//本来是添加到kml的，现在用作字符串相加在一列里面- 1
            {
                // Rows with blank longitude or latitude text are left out, so the path runs
                // straight from the row before to the row after.
                if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")//过滤掉表格没有经纬度列
                {
                    cooridbuffer += dataGridView1[LongitudeColumn, i].Value.ToString()
                                 + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "\r\n";
                }
            }

            // The single style gets id ABC from the line color buttons and scale controls; the
            // placemark below references #ABC.
            linestyletxt = cr.creatlinearraystyle("ABC",
            this.ToHexColor(this.NormalLineColorButton8.BackColor),
            this.NormalLineScalnumericUpDown6.Value.ToString(),
            this.ToHexColor(this.HighLightLineColorbutton9.BackColor),
            this.HighlighLineScalnumericUpDown8.Value.ToString());


            // The placemark name comes from saveFileDialog1.FileName, while the document name
            // below comes from savefilename, so the two can differ when the dialog holds another
            // path.
            kmldata = conplacemarkname + System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + condescriptiontxt + renwu +
                "</description><styleUrl>#ABC</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend + cooridbuffer + lineplaceend;


            //任务完成后，保存文件
            if (System.IO.Path.GetExtension(savefilename) != ".kml")//获取定义的文件的文件后缀名
            {
                savefilename += ".kml";
            }
            // Written with the same extension rule and overwrite behavior as createpoint.
            System.IO.File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + linestyletxt + kmldata + @"</Document></kml>");
        }


        private void button5_Click(object sender, EventArgs e)
        {
            // Checked before anything else: when cantuse is set, a message is shown and the method
            // returns with the button still enabled and nothing changed.
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            // Same build as creatline, but the path comes from saveFileDialog1, and the button
            // stays disabled until the method ends.
            button5.Enabled = false;
            TablehasLonStart = Convert.ToInt32(textBox1.Text); //表格是否存在经纬度预设列
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;  //经纬度起始行设定
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;  //配置经度列选择
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;    //配置纬度列选择
            NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;   //配置常规颜色列
            NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;     //配置图标比例
            NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;    //配置图标链接列
            HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;   //配置高亮列颜色
            HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;      // 配置高亮图标比例
            HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;   // 配置高亮图标链接
            NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;       //配置文本比例
            NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;     //配置文本颜色
            HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;      //配置高亮文本比例
            HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;      // 配置高亮文本颜色
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;    //配置默认线的颜色
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;    // 配置默认线比例
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;      //配置高亮线颜色
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;    //高亮线比例 
            //------------------------------------------------------------------
            pointnamearray.Clear(); //清空画点时，placemarkname的列数组
            pointdescriptionarray.Clear();  //清空画点时，选择的画placemarkdescription的列数组
            pointpicturearray.Clear();  //清空画点时，选择的图片列数组
            
            for (int i = 0; i < IconNameColumns.Items.Count; i++)//添加名称列到pointnamearray
            {
                if (IconNameColumns.GetItemChecked(i) == true)
                {
                    pointnamearray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//添加描述列到pointdescriptionarray
            {
                if (IconInnerTextColumns.GetItemChecked(i) == true)
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }

            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//添加图片列到pointpicturearray
            {
                if (IconInnerImageColumns.GetItemChecked(i) == true)
                {
                    pointpicturearray.Add(i.ToString());
                }
            }
            

            kmldata = ""; //清空kmldata
            linecolcet = "";
            linestyletxt = "";

            //线代码------------------------------------------　 //轨迹描述
            string cooridbuffer = "";
            string renwu = "";
            if (isreg == false)
            {
                renwu += advertisement;          //广告注释
            }
            // Collects one lon,lat,height line per usable row up to RowCount - 2, using the same
            // loop as creatline.
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount - 1; i++)//对每一行几点进行遍历//本来是添加到kml的，现在用作字符串相加在一列里面- 1
            {
                if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")//过滤掉表格没有经纬度列
                {
                    cooridbuffer += dataGridView1[LongitudeColumn, i].Value.ToString()
                                 + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + "\r\n";
                }
            }

            linestyletxt = cr.creatlinearraystyle("ABC",
            this.ToHexColor(this.NormalLineColorButton8.BackColor),
            this.NormalLineScalnumericUpDown6.Value.ToString(),
            this.ToHexColor(this.HighLightLineColorbutton9.BackColor),
            this.HighlighLineScalnumericUpDown8.Value.ToString());

            //保存kml文件

            string savefilename;
            // The placemark is assembled only after the user confirms a path, because its name is
            // that path's file name; on Cancel no file is written.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {


                kmldata = conplacemarkname + System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + condescriptiontxt + renwu +
                "</description><styleUrl>#ABC</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend + cooridbuffer + lineplaceend;


                savefilename = saveFileDialog1.FileName;
                if (System.IO.Path.GetExtension(savefilename) != ".kml")//获取定义的文件的文件后缀名
                {
                    savefilename += ".kml";
                }
                
                // The document name and the placemark name are both the chosen file name without
                // extension.
                System.IO.File.WriteAllText(savefilename, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + @"</name>" + linestyletxt + kmldata + @"</Document></kml>");
                
            }

            button5.Enabled = true;
        }
        //把镜头拖动面向北方的功能
        public void cameratonorth()
        {
            // Reads camera 0 from ge, sets Tilt and Azimuth to zero and hands the camera back to
            // ge.SetCamera with the argument 5.
            camera = ge.GetCamera(0);
            camera.Tilt = 0.000000000;
            camera.Azimuth = 0.000000000;
            ge.SetCamera(camera, 5);
        }

       
    }
}
