using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {

            /// <summary>
            /// Produces both a .kml and a .kmz for the current grid. It reads settings from the
            /// controls into fields, builds placemark and style text for each row that has
            /// coordinates, writes and zips the package variant, then replaces the .kml with the
            /// plain variant. savefilename only decides where the files go.
            /// </summary>
            public void createpoint2015107(string savefilename)//开始进行自由模式转换
            {
                // The button stays disabled for the whole run. It is re-enabled on both early
                // validation exits and at the end, and stays disabled if an exception escapes.
                button3.Enabled = false;
                // Convert.ToInt32 throws on non-numeric text in textBox1 or textBox6.
                TablehasLonStart = Convert.ToInt32(textBox1.Text);//得到经纬度数据开始的那一列
                // textBox6 holds a one-based row number, and this subtraction is the first of the
                // two offsets applied before the grid is indexed; textBox1 is read the same way
                // but is not offset.
                LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//设置经纬度数据开始的行
                // The run is refused when either coordinate column is unset. In that case nothing
                // is written and the button is restored.
                if (LongitudeColumncomboBox1.Text == "无")
                {
                    // Only the exact text "无" stops the run here, because the check compares the
                    // combo box Text rather than its SelectedIndex.
                    MessageBox.Show("开什么完笑，地球这么大，经度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                    button3.Enabled = true;
                    return;
                }
                if (LatitudeColumncomboBox1.Text == "无")
                {
                    // Unlike the longitude branch, the button is re-enabled before the message box
                    // opens, so it is already usable while the dialog is shown.
                    button3.Enabled = true;
                    MessageBox.Show("开什么完笑，地球这么大，经纬度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                    return;
                }
                // SelectedIndex is used directly as a dataGridView1 column index further down, so
                // item i of each of these combo boxes has to name grid column i.
                LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//用户在自由模式输入的经度列名称
                LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//用户在自由模式输入的纬度列名称 
                // The style column indices are stored even when the combo shows "无"; the per-row
                // code below tests the Text first and only indexes the grid with these values when
                // a column is really chosen.
                NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//正常图标使用 图标颜色所在列
                NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
                NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
                HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
                HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
                HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;
                NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
                NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
                HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;
                HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
                // The four line settings are stored in shared fields here, but the point loop in
                // this method does not read them.
                NormalLineColor = NormalLineColorcomboBox13.SelectedIndex ;
                NormalLineScale = NormalLineScalecomboBox12.SelectedIndex ;
                HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex ;
                HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex ;
                // These lists are cleared so that checks from a previous run do not carry over.
                pointnamearray.Clear();//清空图标名称数组
                pointdescriptionarray.Clear();//清空图标说明列数组
                pointpicturearray.Clear();//清空图标内图片配置数组
                targetexcellist.Clear();//清空 目标EXCEL数组
                // description is emptied here and again after each row, because every row builds
                // its bubble text by appending to it.
                description = "";//备用数组
                // yyfg holds the style id that the current placemark references; it is set once
                // per row before the coordinates are appended.
                yyfg = "";//备用数组
                // kmldata collects the package variant and kmldata2 the plain variant across all
                // rows; both have to start empty or a previous run's placemarks would be written
                // again.
                kmldata = "";//清空kml输出数据  
                kmldata2= "";//清空kml输出数据
                // IconStyle collects the style block placed right after the document name; outside
                // shared mode it grows by one or three entries per placemark.
                IconStyle = "";//kml内占位符清空
                // placemarkname is set per row by creatpointname(j) and then reused both in the
                // placemark text and in the row's style ids.
                placemarkname = "";//名称 
                // Checked item indices are stored as strings and converted back to column indices
                // when used, so item order must match the grid's column order.
                for (int i = 0; i < IconNameColumns.Items.Count; i++)//设置图标名称占坑符列表启用
                {
                    if (IconNameColumns.GetItemChecked(i))
                    {
                        pointnamearray.Add(i.ToString());//导入图标名称占位符数组

                    }
                }
                for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//设置图标描述内容占坑符列表
                {
                    if (IconInnerTextColumns.GetItemChecked(i))
                    {
                        // This list drives the header:value lines added to each bubble below; with
                        // nothing checked, a bubble holds only the picture part and, when shown,
                        // the advertisement.
                        pointdescriptionarray.Add(i.ToString());//导入图标描述文本占位符数组

                    }
                }

                for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//设置图标描述内容占坑符列表
                {
                    if (IconInnerImageColumns.GetItemChecked(i))
                    {
                        pointpicturearray.Add(i.ToString() );//导入图标描述图片占位符数组
                    }
                }

                for (int i = 0; i < targetexcelname.Items.Count; i++)//设置列改名占坑符列表启用
                {
                    if (targetexcelname.GetItemChecked(i))
                    {
                        targetexcellist.Add(i.ToString());//导入目标EXCEL数据占位符数组

                    }
                }
              


                // The loop starts at the entered row number minus two, because LonLatStartRow
                // already subtracts one and the loop subtracts another. For example, typing "3" in
                // textBox6 gives LonLatStartRow 2 and a first grid index of 1.
                for (int j = LonLatStartRow - 1; j < dataGridView1.RowCount; j++)//开始检索列表数据，生成kml点坐标数据
                {
                    // Only rows whose longitude and latitude cells hold non-blank text become
                    // placemarks. Other rows produce neither a placemark nor a style.
                    if (dataGridView1[LongitudeColumn, j].Value != null && dataGridView1[LongitudeColumn, j].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, j].Value.ToString().Trim() != "")
                    {
                        //生成mark名称
                        placemarkname = creatpointname(j);
                         // The style id referenced here must match an id emitted in the style
                         // block below. Here the id carries the row index j, so "A" in row 5
                         // refers to "A5号塔正常" or "A5号塔".
                         if (!IsShareIconMode)
                         {
                             // The suffix here follows isHightlightMode, while the style block
                             // further down follows HighlightModeCheckedBox.Checked; the placemark
                             // only finds its style when both say the same.
                             if (isHightlightMode)
                             {
                                 yyfg =placemarkname + j.ToString() + "号塔";
                             }
                             else
                             {
                                 yyfg = placemarkname + j.ToString() + "号塔正常";
                             }
                         }
                         else
                         {
                             // In shared mode every placemark points to the single "ABC" style.
                             // yyfg follows IsShareIconMode while the style block below follows
                             // ShareIconCheckedBox, so the two settings need to agree for the
                             // reference to resolve.
                             yyfg = "ABC";//共享图标模式将高亮关掉，相关数据改为 ABC
                         }
                        // The placemark opens the same way in both buffers; the two differ only in
                        // the picture helper used for the bubble further down.
                        kmldata += conplacemarkname + placemarkname + condescriptiontxt;//生成kml

                        kmldata2 += conplacemarkname + placemarkname + condescriptiontxt;//生成kml

                        // The checked columns are visited in index order. Each one adds a
                        // "header:value" line wrapped in hr tags.
                        for (int a=0;a<pointdescriptionarray.Count ;a++)            //遍历图标描述占位符数组，用于在气泡中添加说明行
                        {
                            // Example: with columns 2 and 4 checked, headers "H" and "T", and row
                            // cells "x" and "y", description becomes "<hr>H:x</hr><hr>T:y</hr>".
                            // The column index is parsed back from the string stored in
                            // pointdescriptionarray.
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[a])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[a]), j].Value.ToString() + "</hr>";

                        }
                        // The advertisement is appended unless the copy is registered and
                        // checkBox1 is checked.
                        if (!isreg)
                        {
                            // The advertisement is added after a line break, so it sits after the
                            // last header:value line inside the same bubble text.
                            description = description + System.Environment.NewLine + advertisement;//generate the advertisement
                        }
                        else
                        {
                            if (!checkBox1.Checked)
                            {
                                description = description + System.Environment.NewLine + advertisement;
                            }
                        }
                       // Coordinate formatting is chosen by precedence: DMS first, then PTK, then
                       // RTK, otherwise the raw cell text. Longitude comes before latitude, as KML
                       // coordinates require.
                       if (checkBox5DMS.Checked )//生成坐标文本框，文本框用于生成描述气泡
                        {
                            // The package output and the plain output differ only in the picture
                            // helper they call. Everything else in the two lines must stay
                            // identical so the two files describe the same points.
                            kmldata += cdatahead + creatpointinnerpictureforkmz(j).ToString() + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;

                            // The same description goes into both buffers; it is cleared only
                            // after both lines for this row have been built.
                            kmldata2 += cdatahead + creatpointinnerpicture(j).ToString() + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend; 
                        }
                      else if (PTKcheckBox5.Checked)//生成坐标文本框，文本框用于生成描述气泡
                        {
                            kmldata += cdatahead + creatpointinnerpictureforkmz(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend ;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend ;
                        }
                       else if (RTKcheckBox5.Checked)//生成RTK坐标文本框
                        {
                            kmldata += cdatahead + creatpointinnerpictureforkmz(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                        }
                        else
                        {                                                     //生成普通坐标文本框
                            // With no conversion box checked, the cell text is copied into the
                            // coordinates unchanged, so the cells have to hold values a KML reader
                            // accepts as longitude and latitude.
                            kmldata += cdatahead + creatpointinnerpictureforkmz(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + pointcoordend ;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + pointcoordend ;
                        }
                      
                        //生成图标样式语句并添加到kml文件  #icon-1899-0288D1-nodesc-normal这种格式
                        description = "";
                        // "无" means no column was chosen, so the control default is used. When a
                        // column is chosen, a blank cell in this row also falls back to the same
                        // default.
                        if (NormalIconColorcomboBox7.Text == "无")
                        {
                            // ToHexColor turns the button's BackColor into the colour text passed
                            // to the style helpers; every colour default below uses the same
                            // conversion of its own button.
                            NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                        }
                        else
                        {
                            if (dataGridView1[NormalIconColor, j].Value.ToString().Trim() != "")
                            {
                                // Only the emptiness test trims; the stored value keeps any
                                // surrounding spaces from the cell.
                                NormalIconColord = dataGridView1[NormalIconColor, j].Value.ToString();
                            }
                            else
                            {
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                        }
                        if (NormalIconScalcomboBox6.Text == "无")
                        {
                            // Scale defaults come from the Value of the matching control, turned
                            // to text, and are used unchanged in the style entry.
                            NormalIconScald = NormalIconScale.Value.ToString();
                        }
                        else
                        {
                            if (dataGridView1[NormalIconScal, j].Value.ToString().Trim() != "")
                            {
                                NormalIconScald = dataGridView1[NormalIconScal, j].Value.ToString();
                            }
                            else
                            {
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                        }
                        if (NormalIconHrefcomboBox5.Text == "无")
                        {
                            // The default icon reference is the text in the Tag of NormalIcon's
                            // background image, so that image and its Tag have to be set before a
                            // run.
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }
                        else
                        {
                            if (dataGridView1[NormalIconHref, j].Value.ToString().Trim() != "")
                            {
                                NormalIconHrefd = dataGridView1[NormalIconHref, j].Value.ToString();
                            }
                            else
                            {
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }


                        }
                        if (NormalLabelColorcomboBox1.Text == "无")
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }
                        else
                        {
                            if (dataGridView1[NormalLabelColor, j].Value.ToString().Trim() != "")
                            {
                                NormalLabelColord = dataGridView1[NormalLabelColor, j].Value.ToString();
                            }
                            else
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                        }
                        if (NormalLabelScalcomboBox3.Text == "无")
                        {
                            NormalLabelScald = NormalLabelScale.Value.ToString();
                        }
                        else
                        {
                            if (dataGridView1[NormalLabelScal, j].Value.ToString().Trim() != "")
                            {
                                NormalLabelScald = dataGridView1[NormalLabelScal, j].Value.ToString();
                            }
                            else
                            {
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }
                        }
                        // Highlight values are worked out for every row even when highlight mode
                        // is off; only the highlight style branch below reads them.
                        if (HighlightIconColorcomboBox9.Text == "无")
                        {
                            HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                        }
                        else
                        {
                            if (dataGridView1[HighlightIconColor, j].Value.ToString().Trim() != "")
                            {
                                HighlightIconColord = dataGridView1[HighlightIconColor, j].Value.ToString();
                            }
                            else
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                        }
                        if (HighlightIconScalecomboBox8.Text == "无")
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }
                        else
                        {
                            if (dataGridView1[HighlightIconScale, j].Value.ToString().Trim() != "")
                            {
                                HighlightIconScaled = dataGridView1[HighlightIconScale, j].Value.ToString();
                            }
                            else
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                        }
                        if (HighlightIconHrefcomboBox4.Text == "无")
                        {
                            // As with the normal icon, the highlight default comes from the Tag of
                            // HiglightIcon's background image.
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();

                        }
                        else
                        {
                            if (dataGridView1[HighlightIconHref, j].Value.ToString().Trim() != "")
                            {
                                HighlightIconHrefd = dataGridView1[HighlightIconHref, j].Value.ToString();
                            }
                            else
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }


                        }
                        if (HighlightLabelColorcomboBox11.Text == "无")
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }
                        else
                        {
                            if (dataGridView1[HighlightLabelColor, j].Value.ToString().Trim() != "")
                            {
                                HighlightLabelColord = dataGridView1[HighlightLabelColor, j].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                        }
                        if (HighlightLabelScalecomboBox10.Text == "无")
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }
                        else
                        {
                            if (dataGridView1[HighlightLabelScale, j].Value.ToString().Trim() != "")
                            {
                                HighlightLabelScaled = dataGridView1[HighlightLabelScale, j].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }  
                        }
                        // In shared mode IconStyle is assigned rather than appended, so only one
                        // "ABC" style is ever emitted, built purely from the form defaults.
                        if (ShareIconCheckedBox.Checked)
                        {
                            if (HighlightModeCheckedBox.Checked)
                            {
                                // Column choices in the combo boxes do not affect the output in
                                // shared mode, since every placemark points at this one style.
                                IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());//在kml中生成高亮图标样式
                            }
                            else
                            {
                                IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());//在kml中生成普通模式图标样式
                            }
                        }
                        else if (HighlightModeCheckedBox.Checked)
                        {
                            // Highlight mode emits three pieces per row: an icon entry named with
                            // the "号塔" id, plus a normal and a highlight style. The placemark
                            // references the "号塔" id.
                            IconStyle += creatzdyiconfrom(placemarkname + j.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                        }
                        else
                        {
                            // Outside highlight mode each placemark gets one style whose id ends
                            // in "号塔正常", the same id assigned to yyfg above for this row.
                            IconStyle += creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                        }
                    }
                }
                // The document name comes from saveFileDialog1.FileName, not from the savefilename
                // argument. Both outputs share the same header and the same IconStyle block.
                kmldata = kmlstartconname + System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata + "</Document></kml>";
                kmldata2 = kmlstartconname + System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata2 + "</Document></kml>";

                //自动补全扩展名
                if (System.IO.Path.GetExtension(savefilename) != ".kml")
                {
                    // Example: "C:\out\towers" becomes "C:\out\towers.kml". The comparison is
                    // case-sensitive, so "a.KML" also gets the suffix and becomes "a.KML.kml".
                    savefilename += ".kml";
                }
                // This step writes the package variant (kmldata, with creatpointinnerpictureforkmz
                // bubbles) to disk first, so that it can be zipped.
                File.WriteAllText(savefilename, kmldata);//将KML写入硬盘

                // The kml is zipped together with the collected pictures. Every entry goes under a
                // "files" folder inside the package.
                pics.Add(savefilename);//将kml添加到kmz打包列表
                // OfType<String> drops null entries, so AddFiles only receives real paths.
                IEnumerable<String> filesToAdd = pics.OfType<String>();
                // pics holds the paths gathered before this point, and the kml path added just
                // above is packed along with them; the ZipFile is disposed when the using block
                // ends, after Save.
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())  //准备ZIP到Files文件夹
                {
                    zip.AddFiles(filesToAdd, "files");//去除列表里的null，如果不这样做，会当null不存在，抛出异常                          
                    // ChangeExtension swaps the extension, so "a.kml" is saved as "a.kmz" beside it.
                    zip.Save(System.IO.Path.ChangeExtension(savefilename, ".kmz"));//save kml into kmz 
                }
                // The package copy is deleted and the plain variant (kmldata2, with
                // creatpointinnerpicture bubbles) is written to the same path. The .kml left on
                // disk is therefore not the one inside the .kmz.
                File.Delete(savefilename);//删除kml
                File.WriteAllText(savefilename, kmldata2);//将KML写入硬盘
                // The picture list is emptied so the next run does not zip this run's files again.
                pics.Clear();//清空列表为kmz打包做准备

                button3.Enabled = true;

            }
            /// <summary>
            /// This variant writes only the plain kml, with no package. Cell values are used as
            /// they are, with no blank-cell fallback. isok signals completion.
            /// </summary>
            public void createpoint(string savefilename)//开始进行自由模式转换
            {
                // isok stays false unless the file write below finishes.
                isok = false;//进程正常退出通知变量
                // The window title shows the target path while the conversion runs.
                this.Text = savefilename;
                // Unlike createpoint2015107, this method does not check that the longitude and
                // latitude columns are chosen, and it does not touch button3.
                TablehasLonStart = Convert.ToInt32(textBox1.Text);//得到经纬度数据开始的那一列
                LonLatStartRow = Convert.ToInt32 (textBox6.Text) - 1;//设置经纬度数据开始的行
                // These values overwrite the same shared fields as createpoint2015107, so
                // whichever method ran last decides them.
                LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//用户在自由模式输入的经度列名称
                LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;//用户在自由模式输入的纬度列名称 
                NormalIconColor = NormalIconColorcomboBox7.SelectedIndex;//正常图标使用 图标颜色所在列
                NormalIconScal = NormalIconScalcomboBox6.SelectedIndex;
                NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
                HighlightIconColor = HighlightIconColorcomboBox9.SelectedIndex;
                HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
                HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;
                NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
                NormalLabelColor = NormalLabelColorcomboBox1.SelectedIndex;
                HighlightLabelScale = HighlightLabelScalecomboBox10.SelectedIndex;
                HighlightLabelColor = HighlightLabelColorcomboBox11.SelectedIndex;
                NormalLineColor = NormalLineColorcomboBox13.SelectedIndex ;
                NormalLineScale = NormalLineScalecomboBox12.SelectedIndex ;
                HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex ;
                HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex ;
                pointnamearray.Clear();//清空图标名称数组
                pointdescriptionarray.Clear();//清空图标说明列数组
                pointpicturearray.Clear();//清空图标内图片配置数组
                targetexcellist.Clear();//清空 目标EXCEL数组
                description = "";//备用数组
                yyfg = "";//备用数组
                // kmldata is the buffer written at the end of this method, so it has to start
                // empty for the file to hold only this run's placemarks.
                kmldata = "";//清空kml输出数据             
                IconStyle = "";//kml内占位符清空
                placemarkname = "";//名称 
                for (int i = 0; i < IconNameColumns.Items.Count; i++)//设置图标名称占坑符列表启用
                {
                    if (IconNameColumns.GetItemChecked(i))
                    {
                        pointnamearray.Add(i.ToString());//导入图标名称占位符数组
                    }
                }
                for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)//设置图标描述内容占坑符列表
                {
                    if (IconInnerTextColumns.GetItemChecked(i))
                    {
                        pointdescriptionarray.Add(i.ToString());//导入图标描述文本占位符数组
                    }
                }
                for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)//设置图标描述内容占坑符列表
                {
                    if (IconInnerImageColumns.GetItemChecked(i))
                    {
                        pointpicturearray.Add(i.ToString() );//导入图标描述图片占位符数组
                    }
                }
                for (int i = 0; i < targetexcelname.Items.Count; i++)//设置列改名占坑符列表启用
                {
                    if (targetexcelname.GetItemChecked(i))
                    {
                        targetexcellist.Add(i.ToString());//导入目标EXCEL数据占位符数组
                    }
                }
                // The first data row's coordinates are recorded under this file's name. Other
                // sheets can then connect lines to this one. The index matches the loop's first
                // row.
                if (isconnectotherline.Checked)//在这里添加目标EXCEL列表与当前EXCEL列表相同项的，设置起始点坐标
                {
                    // Example: savefilename "D:\lines\B1.kml" is stored as "B1", with surrounding
                    // spaces trimmed.
                    firstxlsname.Add(System.IO.Path.GetFileNameWithoutExtension(savefilename).Trim());
                    // firstxlsname, firstlon and firstlat grow in step, one entry per run with the
                    // box checked, so the same index in all three belongs to the same file; they
                    // are not cleared in this method, so entries from earlier runs remain.
                    firstlon.Add(dataGridView1[LongitudeColumn, LonLatStartRow - 1].Value.ToString().Trim());
                    firstlat.Add(dataGridView1[LatitudeColumn, LonLatStartRow - 1].Value.ToString().Trim());
                }
                for (int j = LonLatStartRow - 1; j < dataGridView1.RowCount; j++)//开始检索列表数据，生成kml点坐标数据
                {
                    // A row with a non-blank target-sheet name records its coordinates as a line
                    // start, whether or not it later becomes a placemark.
                    if (isconnectotherline.Checked && dataGridView1[targetexcelnamecomboBox1.SelectedIndex , j].Value != null && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, j].Value.ToString().Trim() != "")
                    {
                        // startlon, startlat and xlsnametag also grow in step, one entry per row
                        // that names a target sheet; the coordinates are stored untrimmed while
                        // the sheet name is trimmed.
                        startlon.Add(dataGridView1[LongitudeColumn, j].Value.ToString());
                        startlat.Add(dataGridView1[LatitudeColumn, j].Value.ToString());
                        xlsnametag.Add(dataGridView1[targetexcelnamecomboBox1.SelectedIndex , j].Value.ToString().Trim());
                    }
                    if (dataGridView1[LongitudeColumn, j].Value != null && dataGridView1[LongitudeColumn, j].Value.ToString().Trim() != ""  && dataGridView1[LatitudeColumn, j].Value.ToString().Trim() != "")//生成kml点坐标数据前排除坐标是空的行
                    {
                        //生成mark名称
                        placemarkname= creatpointname(j);
                        // The style id carries the row index j, so rows that share a name still
                        // refer to their own styles.
                        if (!IsShareIconMode)
                        {
                            if (isHightlightMode)
                            {
                                // The ids follow the same scheme as createpoint2015107, so a given
                                // row gets the same style id from either method.
                                yyfg = placemarkname + j.ToString() + "号塔";
                            }
                            else
                            {
                                yyfg = placemarkname + j.ToString() + "号塔正常";
                            }
                        }
                        else
                        {
                            yyfg = "ABC";//共享图标模式将高亮关掉，相关数据改为 ABC
                        }
                        kmldata += conplacemarkname + placemarkname  + condescriptiontxt;//生成kml
                        kmldata2 += conplacemarkname + placemarkname + condescriptiontxt;
                        for (int a = 0; a < pointdescriptionarray.Count; a++)            //遍历图标描述占位符数组，用于在气泡中添加说明行
                        {
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[a])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[a]), j].Value.ToString() + "</hr>";
                        }
                        if (!isreg)
                        {
                            description = description + System.Environment.NewLine + advertisement;//generate the advertisement
                        }
                        else
                        {
                            if (!checkBox1.Checked)
                            {
                                description = description + System.Environment.NewLine + advertisement;
                            }
                        }
                        if (checkBox5DMS.Checked )//生成坐标文本框，文本框用于生成描述气泡
                        {
                            // This method calls creatpointinnerpicture for both buffers, so both
                            // hold the same bubble picture part.
                            kmldata += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend; 
                        }
                        else if (PTKcheckBox5.Checked)//生成PTK坐标文本框，文本框用于生成描述气泡
                        {
                            kmldata += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend ;
                        }
                        else if (RTKcheckBox5.Checked)//生成RTK坐标文本框
                        {
                            kmldata += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, j].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, j].Value.ToString()) + pointcoordend;
                        }
                        else
                        {
                            kmldata += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + pointcoordend ;
                            kmldata2 += cdatahead + creatpointinnerpicture(j) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, j].Value.ToString() + "," + dataGridView1[LatitudeColumn, j].Value.ToString() + pointcoordend ;
                        }
                       //生成图标样式语句并添加到kml文件  #icon-1899-0288D1-nodesc-normal这种格式
                        description = "";
                        // When a column is chosen, its cell text is taken as is. A blank cell
                        // yields an empty style value, not the default.
                        if (NormalIconColorcomboBox7.Text == "无")
                        {
                            NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                        }
                        else
                        {
                            // The cell text is taken untrimmed, exactly as it appears in the grid.
                            NormalIconColord = dataGridView1[NormalIconColor, j].Value.ToString();
                        }
                        if (NormalIconScalcomboBox6.Text == "无")
                        {
                            NormalIconScald = NormalIconScale.Value.ToString();
                        }
                        else
                        {
                            NormalIconScald = dataGridView1[NormalIconScal, j].Value.ToString();
                        }
                        if (NormalIconHrefcomboBox5.Text == "无")
                        {
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }
                        else
                        {
                            NormalIconHrefd = dataGridView1[NormalIconHref, j].Value.ToString();
                        }
                        if (NormalLabelColorcomboBox1.Text == "无")
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }
                        else
                        {
                            NormalLabelColord = dataGridView1[NormalLabelColor, j].Value.ToString();
                        }
                        if (NormalLabelScalcomboBox3.Text == "无")
                        {
                            NormalLabelScald = NormalLabelScale.Value.ToString();
                        }
                        else
                        {
                            NormalLabelScald = dataGridView1[NormalLabelScal, j].Value.ToString();
                        }
                        if (HighlightIconColorcomboBox9.Text == "无")
                        {
                            HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                        }
                        else
                        {
                            HighlightIconColord = dataGridView1[HighlightIconColor, j].Value.ToString();
                        }
                        if (HighlightIconScalecomboBox8.Text == "无")
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }
                        else
                        {
                            HighlightIconScaled = dataGridView1[HighlightIconScale, j].Value.ToString();
                        }
                        if (HighlightIconHrefcomboBox4.Text == "无")
                        {
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                        }
                        else
                        {
                            HighlightIconHrefd = dataGridView1[HighlightIconHref, j].Value.ToString();
                        }
                        if (HighlightLabelColorcomboBox11.Text == "无")
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }
                        else
                        {
                            HighlightLabelColord = dataGridView1[HighlightLabelColor, j].Value.ToString();
                        }
                        if (HighlightLabelScalecomboBox10.Text == "无")
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }
                        else
                        {
                            HighlightLabelScaled = dataGridView1[HighlightLabelScale, j].Value.ToString();
                        }
                        // Per-row styles are appended only outside shared mode.
                        if (!IsShareIconMode)//如果不是共享图标模式，生成对应行的的高亮及正常图标
                        {
                            // Here the mode comes from IsShareIconMode and isHightlightMode, the
                            // same flags that chose yyfg, so the style ids and the placemark
                            // references follow one setting.
                            if (isHightlightMode)
                            {  
                                IconStyle += creatzdyiconfrom(placemarkname + j.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);//在kml中生成高亮图标样式
                            }
                            else
                            {
                                IconStyle +=  creatzdyplacemarkstyle(placemarkname + j.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);//在kml中生成普通模式图标样式
                            }
                        }
                    }
                    // This block runs for every row, including skipped ones, and reassigns
                    // IconStyle each time. The result is one "ABC" style whenever at least one row
                    // is visited.
                    if (IsShareIconMode)//如果是共享图标模式，按高亮开关生成共享图标样式
                    {
                        // The shared style is built only from control values, so rebuilding it for
                        // each row yields the same text every time.
                        if (isHightlightMode)
                        {
                            IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());//在kml中生成高亮图标样式
                        }
                        else
                        {
                            IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());//在kml中生成普通模式图标样式
                        }
                    }
                }

                // Only kmldata goes to disk in this variant.
                kmldata = kmlstartconname + System.IO.Path.GetFileNameWithoutExtension(savefilename) + "</name>" + IconStyle + kmldata + "</Document></kml>";//生成最终kml数据
                //自动补全扩展名
                if (System.IO.Path.GetExtension(savefilename) != ".kml")
                {
                    savefilename += ".kml";
                }
                // WriteAllText replaces any existing file at this path; isok is set only after it
                // returns.
                File.WriteAllText(savefilename, kmldata);//将KML写入硬盘
                // This point is reached only after a successful write.
                isok = true;
            }
        }
    }
