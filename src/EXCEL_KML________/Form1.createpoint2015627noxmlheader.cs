/*
 * Turns grid rows into KML point placemarks and writes a .kmz archive and a .kml file at the given
 * path. Column choices are read from the combo boxes and checked lists, and form-level buffers are
 * reset. Each row with coordinates is then built twice, with picture text for the archive and for
 * the plain file, next to a style block whose id matches the reference in yyfg. A chosen category
 * column wraps consecutive rows of one value in Folder elements; otherwise placemarks stay flat.
 * The archive takes the document and every path in pics, after which the .kml on disk is replaced
 * by the plain document.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Collections;
using System.Management;
using Message = System.String;
using Subject = System.String;
using 读取EXCEL;
using System.Security.Cryptography;
using EARTHLib;
using System.ServiceModel;
using System.Linq;
using Ionic.Zip;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
        //2015-6-27新版酷炫对话内容
        public string createpoint2015627noxmlheader(string savefilename)//NoXmlHeader表示只预先加载常规的Style，该版本为紧凑模式，简洁明了，没有特性
        {
            // This is only a notice. Execution continues either way, so unregistered users still
            // get the conversion, limited to what the rest of this method allows.
            if (!cantuse)
            {
                MessageBox.Show("使用的功能有限制,注册后才能使用更多功能，目前版本支持小数度的转换，支持更多请注册，点关于可以看到注册信息");
            }
            // The button is disabled for the whole run. Every return path must turn it back on;
            // the early returns below and the final line both do.
            button3.Enabled = false;
            // Convert.ToInt32 throws on text that is not a number, so these boxes must hold
            // integers before the run starts.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // The box holds a 1-based row number, and grid rows are 0-based. For example, an entry
            // of 3 becomes index 2.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;//设置读取的起始行

            // Only the literal placeholder item is rejected here. The placeholder is the empty
            // column appended on reload, so it has a real column index. A box with nothing
            // selected has empty Text, passes this check, and keeps SelectedIndex at -1 for the
            // lookups below.
            if (LongitudeColumncomboBox1.Text == "无")
            {
                MessageBox.Show("开什么完笑，地球这么大，经度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                // Restoring the button before returning lets the user set the columns and run
                // again.
                button3.Enabled = true;
                return "";
            }
            // The latitude check mirrors the longitude one. Both exits re-enable button3 before
            // returning an empty string, and nothing is written to disk on these paths.
            if (LatitudeColumncomboBox1.Text == "无")
            {
                button3.Enabled = true;
                MessageBox.Show("开什么完笑，地球这么大，经纬度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                return "";
            }
            // SelectedIndex is used directly as a grid column index. The order of the combo items
            // must therefore match the grid's column order.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;//改变列时重新获取值
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;

            // Any of these style indexes may point at the placeholder column. The per-row code
            // tests each combo's Text against 无 before reading a cell, so the placeholder column
            // is never read for a style value. A real column is read on every row that reaches the
            // style code.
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

            // kindtag is the category column used for grouping. It is read only when
            // comboBox1kindtag is not on the placeholder.
            kindtag = comboBox1kindtag.SelectedIndex;

            // These fields persist on the form between runs. They are reset here so that output
            // from a previous conversion does not leak into this one.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            targetexcellist.Clear();
            htmltablelist.Clear();
            description = "";
            yyfg = "";
            kmldata = "";
            kmldata2 = "";
            IconStyle = "";
            placemarkname = "";
            // pointcolect collects the closed packed folders across the grouped loop. Its plain
            // counterpart, pointcolect2, is a local created fresh below, so only this builder
            // needs clearing.
            pointcolect.Clear();
            // Checked positions are stored as strings and parsed back with Convert.ToInt32 when
            // used. The list position must equal the grid column index.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }
            }//待目标EXCEL创建才可以获得，这里只是初始化

            // The order of the checked text columns fixes the order of the header:value lines in
            // each description.
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i))
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }//待目标EXCEL创建才可以获得，这里只是初始化

            // Picture columns are stored the same way, as grid column indexes in text form.
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i))
                {
                    pointpicturearray.Add(i.ToString());
                }
            }//待目标EXCEL创建才可以获得，这里只是初始化

            // Each checked table column's cell is later passed through Excel2Html. The result
            // follows the header:value lines in the description.
            for (int i = 0; i < checkedListBoxTable.Items.Count; i++)
            {
                if (checkedListBoxTable.GetItemChecked(i))
                {
                    htmltablelist.Add(i.ToString());//默认匹配第一列的名称
                }
            }

            // Target columns are gathered by index in the same way as the lists above.
            for (int i = 0; i < targetexcelname.Items.Count; i++)
            {
                if (targetexcelname.GetItemChecked(i))
                {
                    targetexcellist.Add(i.ToString());//用于创建目标文件，列表下id与文件名的匹配
                }
            }
            
            // Grouped mode. Rows are expected to be sorted by the category column, because a
            // folder is closed whenever the category value differs from the one being collected.
            if (comboBox1kindtag.Text != "无")
            {
                // The first folder's name comes from the start row of the category column.
                temp1 = dataGridView1[kindtag, LonLatStartRow - 1].Value.ToString();//默认匹配第一列的名称
                // pointcolect2 holds the plain-file folders. As a local, it starts empty on every
                // run.
                System.Text.StringBuilder pointcolect2 = new System.Text.StringBuilder();

                //排序归类从LonLatStartRow - 1开始，因为被分离过的先出现  //
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount - 1; i++)
                {

                    // The comparison uses the exact cell text, so values that differ only by
                    // spaces or letter case start a new folder. A null category cell makes
                    // ToString throw.
                    if (dataGridView1[kindtag, i].Value.ToString() == temp1)  //排序归类从LonLatStartRow - 1开始，因为被分离过的先出现
                    {

                        // A blank longitude cell skips the placemark text. The style-building code
                        // below still runs for that row.
                        if (dataGridView1[LongitudeColumn, i].Value != null)//避免遇到空格
                        {
                            // Both coordinate cells must hold non-blank text. A null latitude
                            // value makes ToString throw here.
                            if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                            {
                                // The row index is appended to this name to form the style ids
                                // below. The ids therefore stay unique even when two rows share a
                                // name.
                                placemarkname = creatpointname(i);
                                // The id chosen here follows IsShareIconMode, while the style
                                // block built later follows ShareIconCheckedBox.Checked. The two
                                // must agree, or placemarks refer to ids that no style block
                                // defines.
                                if (!IsShareIconMode)
                                {
                                    if (isHightlightMode)
                                    {
                                        if (checkBoxXmlStyle.Checked)
                                        {
                                            // In XML-style mode, the style URL comes from a grid
                                            // column. That column's text must match an id
                                            // contained in the style text appended further down.
                                            yyfg = dataGridView1[comboBoxPairStyletag.SelectedIndex, i].Value.ToString();
                                        }
                                        else
                                        {
                                            // Example: placemark name A on row 5 gives the pair id
                                            // A5号塔. The style code below then emits A5号塔正常 and
                                            // A5号塔高亮 for the same row.
                                            yyfg = placemarkname + i.ToString() + "号塔";
                                        }

                                    }
                                    else
                                    {
                                        // Without highlight mode, the placemark points straight at
                                        // its normal style, A5号塔正常 in the example above, so no
                                        // pair block is needed.
                                        yyfg = placemarkname + i.ToString() + "号塔正常";
                                    }
                                }
                                else
                                {//共享标记时样式一致
                                    // In shared mode, every placemark refers to one style with the
                                    // id ABC. The style blocks built below must use the same id.
                                    yyfg = "ABC";
                                }
                                // Two documents are built side by side. kmldata is meant for the
                                // packed file and kmldata2 for the plain file; they differ only in
                                // how pictures are referenced.
                                kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                                // Both buffers receive identical text up to the picture part of
                                // the description.
                                kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;
                                // Each line reads its header from the grid column at the stored
                                // index. A null cell in a checked column makes ToString throw.
                                for (int k = 0; k < pointdescriptionarray.Count; k++)
                                {
                                    // Each checked text column adds one header:value line. The
                                    // column header text is taken from the grid, not from the
                                    // source sheet.
                                    description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[k])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[k]), i].Value.ToString() + "</hr>";
                                }

                                for (int p = 0; p < htmltablelist.Count; p++)
                                {  //用于对含四则运算的单元格内容进行计算求值,如Excel中的公式

                                    // Table columns are appended after all text columns, one
                                    // Excel2Html result per checked column, in checked order.
                                    description = description + Excel2Html(dataGridView1[Convert.ToInt32(htmltablelist[p]), i].Value.ToString());

                                }

                                // The advertisement is added unless the user is registered and
                                // checkBox1 is ticked.
                                if (!isreg)
                                {
                                    description = description + System.Environment.NewLine + advertisement;
                                }
                                else if (!checkBox1.Checked)
                                {
                                    description = description + System.Environment.NewLine + advertisement;
                                }

                                // Only one coordinate conversion applies. DMS is checked first,
                                // then PTK, then RTK; with none ticked, cell text is written
                                // unchanged as "lon,lat".
                                if (checkBox5DMS.Checked)//经纬度使用度格式,保留6位小数
                                {
                                    // The packed variant uses the picture helper meant for paths
                                    // inside the archive. The plain variant on the next line uses
                                    // the other helper.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                }
                                else if (PTKcheckBox5.Checked)
                                {
                                    // PTK conversion is applied to longitude and latitude
                                    // separately. It is used only when the DMS box is clear.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                }
                                else if (RTKcheckBox5.Checked)//经纬度使用度格式,保留6位小数
                                {
                                    // RTK conversion is reached only when both the DMS and the PTK
                                    // boxes are clear.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                }
                                else
                                {
                                    // The cell text goes out unchanged, so it must already be in
                                    // decimal degrees. The order is longitude then latitude, which
                                    // is the order KML coordinates use.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                }

                            }

                            // The description is cleared per row, even when the coordinates were
                            // blank, so the next placemark starts empty.
                            description = "";
                            // For each style property, the value comes from the grid column when
                            // one is chosen and the cell is not blank. Otherwise it falls back to
                            // the matching form control.
                            if (NormalIconColorcomboBox7.Text == "无")
                            {
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                            else if (dataGridView1[NormalIconColor, i].Value.ToString().Trim() != "")
                            {                              
                                // Level mapping applies only to the normal icon colour. No other
                                // property checks checkBox5.
                                if (checkBox5.Checked)
                                {
                                    // When checkBox5 is ticked, the cell holds a level number that
                                    // is mapped to a colour, not a colour string.
                                    NormalIconColord = getColorFromLevelNumber(dataGridView1[NormalIconColor, i].Value.ToString());
                                }
                                else
                                {
                                    // The cell text goes into the style unchanged, so it must
                                    // already be in the colour form the style text expects.
                                    NormalIconColord = dataGridView1[NormalIconColor, i].Value.ToString();
                                }                                
                            }
                            else
                            {                                
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }

                            if (NormalIconScalcomboBox6.Text == "无")
                            {
                                // With no scale column, every row gets the same base scale from
                                // NormalIconScale.
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                            else if (dataGridView1[NormalIconScal, i].Value.ToString().Trim() != "")
                            {
                                if (checkBox6.Checked)
                                {
                                    // Proportional scale is base + cell / divisor * factor. For
                                    // example, base 1.0, cell 50, divisor 100 and factor 2 give
                                    // 1.0 + 0.5 * 2 = 2.0. A zero divisor throws
                                    // DivideByZeroException, and a non-numeric cell makes
                                    // decimal.Parse throw.
                                    NormalIconScald = (NormalIconScale.Value + (decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString()) / numericUpDown8.Value) * numericUpDown6.Value).ToString();
                                }
                                else
                                {
                                    // Without proportional mode, the untrimmed cell text itself
                                    // becomes the scale, so any surrounding spaces reach the
                                    // output.
                                    NormalIconScald = dataGridView1[NormalIconScal, i].Value.ToString();
                                }
                            }
                            else
                            {
                                if (checkBox6.Checked)
                                {                                 
                                    // In proportional mode, a blank cell gives scale 0.0, so that
                                    // point's icon is drawn at zero size.
                                    NormalIconScald = "0.0";
                                }
                                else
                                {
                                    // Outside proportional mode, a blank cell falls back to the
                                    // base scale instead of 0.0.
                                    NormalIconScald = NormalIconScale.Value.ToString();//初始值
                                }
                            }

                            if (NormalIconHrefcomboBox5.Text == "无")
                            {
                                // The default icon link is read from the Tag of the picture box
                                // image. NormalIcon therefore needs a background image with a
                                // non-null Tag, or this line throws.
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }
                            else if (dataGridView1[NormalIconHref, i].Value.ToString().Trim() != "")
                            {
                                // A non-blank cell supplies its own icon link for this row only.
                                NormalIconHrefd = dataGridView1[NormalIconHref, i].Value.ToString();
                            }
                            else
                            {
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }

                            if (NormalLabelColorcomboBox1.Text == "无")
                            {
                                // Label colours follow the same cell-or-button rule as icon
                                // colours, but without the level-number mapping.
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                            else if (dataGridView1[NormalLabelColor, i].Value.ToString().Trim() != "")
                            {
                                NormalLabelColord = dataGridView1[NormalLabelColor, i].Value.ToString();
                            }
                            else
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }

                            if (NormalLabelScalcomboBox3.Text == "无")
                            {
                                // The label scale column is read only in proportional mode.
                                // Otherwise every label uses the base scale, even when a column is
                                // chosen.
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }
                            else if (checkBox6.Checked)
                            {
                                if (dataGridView1[NormalLabelScal, i].Value.ToString().Trim() != "")
                                {
                                    // In proportional mode, the label cell's content is not used.
                                    // Only whether it is blank matters: non-blank keeps the base
                                    // scale, and blank sets 0.0 to hide the label.
                                    NormalLabelScald = NormalLabelScale.Value.ToString();
                                }
                                else
                                {
                                    NormalLabelScald = "0.0";
                                }
                            }
                            else
                            {
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }

                            // Highlight properties never use level mapping or proportional
                            // scaling. A non-blank cell is copied as is; otherwise the matching
                            // highlight control supplies the value.
                            if (HighlightIconColorcomboBox9.Text == "无")
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                            else if (dataGridView1[HighlightIconColor, i].Value.ToString().Trim() != "")
                            {
                                HighlightIconColord = dataGridView1[HighlightIconColor, i].Value.ToString();
                            }
                            else
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }

                            if (HighlightIconScalecomboBox8.Text == "无")
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                            else if (dataGridView1[HighlightIconScale, i].Value.ToString().Trim() != "")
                            {
                                HighlightIconScaled = dataGridView1[HighlightIconScale, i].Value.ToString();
                            }
                            else
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }

                            if (HighlightIconHrefcomboBox4.Text == "无")
                            {
                                // Like the normal icon, the highlight default needs HiglightIcon
                                // to carry an image whose Tag holds the link.
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }
                            else if (dataGridView1[HighlightIconHref, i].Value.ToString().Trim() != "")
                            {
                                HighlightIconHrefd = dataGridView1[HighlightIconHref, i].Value.ToString();
                            }
                            else
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }

                            if (HighlightLabelColorcomboBox11.Text == "无")
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                            else if (dataGridView1[HighlightLabelColor, i].Value.ToString().Trim() != "")
                            {
                                HighlightLabelColord = dataGridView1[HighlightLabelColor, i].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }

                            if (HighlightLabelScalecomboBox10.Text == "无")
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }
                            else if (dataGridView1[HighlightLabelScale, i].Value.ToString().Trim() != "")
                            {
                                HighlightLabelScaled = dataGridView1[HighlightLabelScale, i].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }

                            // In shared mode, IconStyle is overwritten on every row rather than
                            // appended. It ends up holding exactly one style built from the form
                            // controls.
                            if (ShareIconCheckedBox.Checked)
                            {
                                if (isHightlightMode)
                                {
                                    // Shared mode ignores the per-row values resolved above. The
                                    // single ABC style is built only from the form controls, with
                                    // both normal and highlight parts.
                                    IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                                }
                                else
                                {
                                    // Without highlight mode, the shared style has only the normal
                                    // part.
                                    IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                                }
                            }
                            else if (isHightlightMode)
                            {
                                // Without XML style, every row gets its own set of blocks.
                                // IconStyle therefore grows by three blocks per row, even when
                                // rows share identical settings.
                                if (!checkBoxXmlStyle.Checked)
                                {//未知分都已经分过类了，由dataGridView列来识别管理，而产生StyleMap
                                    // Three blocks are appended per row: the pair with suffix 号塔,
                                    // plus its normal and highlight styles. The names must match
                                    // the yyfg value chosen above.
                                    IconStyle = IconStyle + creatzdyiconfrom(placemarkname + i.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                                }
                                else
                                {
                                    // The style text is taken whole from the cell. Contains keeps
                                    // identical blocks from being appended twice when many rows
                                    // share one style.
                                    if (!IconStyle.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()))
                                    {
                                        // Contains is a substring test on the whole accumulated
                                        // text. A cell whose block already appears inside an
                                        // earlier block is therefore skipped as well.
                                        IconStyle = IconStyle + dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                                    }
                                    // The normal and highlight style cells are added under the
                                    // same once-only rule as the pair cell.
                                    if (!IconStyle.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()))
                                    {
                                        IconStyle = IconStyle + dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();
                                    }
                                    if (!IconStyle.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()))
                                    {
                                        IconStyle = IconStyle + dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();
                                    }
                                }
                            }
                            else
                            {//只有正常状态，高亮状态在其它应用中能显示
                                // Without highlight mode, only the normal style with suffix 号塔正常
                                // is generated, matching yyfg.
                                IconStyle = IconStyle + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                            }

                        }

                    }
                    else
                    {
                        // A category change closes the collected placemarks into a folder named
                        // after the previous category, then starts collecting under the new one
                        // from this row, which is read again into that folder.
                        kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                        // The plain folder goes straight into pointcolect2. The packed folder is
                        // first kept in kmldata and then appended to pointcolect.
                        pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                        temp1 = dataGridView1[kindtag, i].Value.ToString();
                        pointcolect.Append(kmldata);
                        // Both buffers are emptied so that the next folder holds only its own
                        // placemarks.
                        kmldata = "";
                        kmldata2 = "";
                        i--;
                    }//是否改变类为开
                }
                
                // The last group is never closed inside the loop, so it is closed here.
                kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                // If the loop read no rows, this still writes one empty folder named after the
                // start row's category.
                pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                pointcolect.Append(kmldata);
                // The packed document takes its folders from pointcolect and the plain one from
                // pointcolect2, so only the plain file refers to pictures by their own paths.
                kmldata3 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + pointcolect + "</Document></kml>";
                // The document name is taken from saveFileDialog1.FileName, not from the
                // savefilename argument. The dialog must therefore hold the intended path when
                // this runs.
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + pointcolect2 + "</Document></kml>";
                // The extension is forced so that ChangeExtension below gives the same base name
                // with .kmz.
                if (Path.GetExtension(savefilename) != ".kml")
                {
                    // The test is case-sensitive, so a path ending in .KML gets .kml appended.
                    savefilename = savefilename + ".kml";
                }
                                
                // The order matters. The document is written first, added to the archive's file
                // list, and zipped together with any pictures under the folder "files". Only then
                // is it replaced by the plain version on disk.
                File.WriteAllText(savefilename, kmldata3);
                // The document itself is always added, so the archive is never empty even when no
                // pictures were collected.
                pics.Add(savefilename);//添加没有图片时形成0KB压缩空包的问题，404错误,添加adnrid有问题亲测KMZ能打开，kml不行

                // OfType keeps only the string entries of pics, so any other entry is left out of
                // the archive.
                IEnumerable<string> allFiles = pics.OfType<string>();
                // The using block disposes the archive object once it has been saved.
                using (Ionic.Zip.ZipFile zip3 = new Ionic.Zip.ZipFile())
                {
                    // Files are placed under the archive folder "files" by their own names,
                    // without their folders on disk.
                    zip3.AddFiles(allFiles, "files"); // 在压缩包内加入临时目录名，加入临时目录里面的文件
                    // ChangeExtension swaps .kml for .kmz, so a.kml is packed as a.kmz in the same
                    // folder.
                    zip3.Save(Path.ChangeExtension(savefilename, ".kmz"));
                }
                // The file is deleted and rewritten, so the .kml left on disk holds the plain
                // document and the .kmz holds the packed one.
                File.Delete(savefilename);////先保存kml了，再改成kmz,删除kml的存在，留下kmz，可使用中文名
                // Writing after the delete leaves the plain document at the .kml path.
                File.WriteAllText(savefilename, kmldata2);
                // The picture list is emptied, so the next run does not pack this run's files
                // again.
                pics.Clear();

            }
            else
            {
                // Ungrouped mode uses the same per-row logic as above but without folders.
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
                {
                    
                    // Unlike the grouped loop, this one runs up to RowCount, so the grid's last
                    // row is read as well.
                    if (dataGridView1[LongitudeColumn, i].Value != null)//避免遇到空格
                    {
                        if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                        { 
                        placemarkname = creatpointname(i);

                        if (!IsShareIconMode)
                        {
                            if (isHightlightMode)
                            {
                                if (checkBoxXmlStyle.Checked)
                                {
                                    yyfg = dataGridView1[comboBoxPairStyletag.SelectedIndex, i].Value.ToString();
                                }
                                else
                                {
                                    yyfg = placemarkname + i.ToString() + "号塔";
                                }

                            }
                            else
                            {
                                yyfg = placemarkname + i.ToString() + "号塔正常";
                            }

                        }
                        else
                        {//共享标记时样式一致
                            // ABC is the same id that the shared style builders below are given.
                            yyfg = "ABC";
                        }

                        kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                        kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;
                        for (int k = 0; k < pointdescriptionarray.Count; k++)
                        {
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[k])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[k]), i].Value.ToString() + "</hr>";
                        }

                        for (int p = 0; p < htmltablelist.Count; p++)
                        {  //用于对含四则运算的单元格内容进行计算求值,如Excel中的公式

                            description = description + Excel2Html(dataGridView1[Convert.ToInt32(htmltablelist[p]), i].Value.ToString());

                        }//end  for

                        if (!isreg)
                        {
                            description = description + System.Environment.NewLine + advertisement;
                        }
                        else if (!checkBox1.Checked)
                        {
                            description = description + System.Environment.NewLine + advertisement;
                        }

                        if (checkBox5DMS.Checked)//经纬度使用度格式,保留6位小数
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                        }
                        else if (RTKcheckBox5.Checked)//经纬度使用度格式,保留6位小数
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                        }
                        else
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                        }

                        // In this branch, clearing and all the style code below sit inside the
                        // coordinate check. A row with blank coordinates therefore adds neither a
                        // placemark nor a style block.
                        description = "";
                        if (NormalIconColorcomboBox7.Text == "无")
                        {
                            NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                        }
                        else if (dataGridView1[NormalIconColor, i].Value.ToString().Trim() != "")
                        {                          
                            if (checkBox5.Checked)
                            {
                                NormalIconColord = getColorFromLevelNumber(dataGridView1[NormalIconColor, i].Value.ToString());
                            }
                            else
                            {
                                NormalIconColord = dataGridView1[NormalIconColor, i].Value.ToString();
                            }
                        }
                        else
                        {
                            NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                        }

                        if (NormalIconScalcomboBox6.Text == "无")
                        {
                            NormalIconScald = NormalIconScale.Value.ToString();
                        }
                        else if (dataGridView1[NormalIconScal, i].Value.ToString().Trim() != "")
                        {
                            if (checkBox6.Checked)
                            {
                                // This version trims the cell before parsing, so surrounding
                                // spaces are accepted. Example: base 0.8, cell 20, divisor 10 and
                                // factor 0.5 give 0.8 + 2 × 0.5 = 1.8.
                                NormalIconScald = (NormalIconScale.Value + (decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString().Trim()) / numericUpDown8.Value) *numericUpDown6.Value).ToString();
                            }
                            else
                            {
                                // The trimmed cell text becomes the scale.
                                NormalIconScald = dataGridView1[NormalIconScal, i].Value.ToString().Trim();
                            }
                        }
                        else
                        {
                            if (checkBox6.Checked)
                            {
                             
                                NormalIconScald = "0.0";
                            }
                            else
                            {
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                        }

                        if (NormalIconHrefcomboBox5.Text == "无")
                        {
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }
                        else if (dataGridView1[NormalIconHref, i].Value.ToString().Trim() != "")
                        {
                            NormalIconHrefd = dataGridView1[NormalIconHref, i].Value.ToString();
                        }
                        else
                        {
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }

                        if (NormalLabelColorcomboBox1.Text == "无")
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }
                        else if (dataGridView1[NormalLabelColor, i].Value.ToString().Trim() != "")
                        {
                            NormalLabelColord = dataGridView1[NormalLabelColor, i].Value.ToString();
                        }
                        else
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }

                        if (NormalLabelScalcomboBox3.Text == "无")
                        {
                            NormalLabelScald = NormalLabelScale.Value.ToString();
                        }
                        else if (checkBox6.Checked)
                        {
                            if (dataGridView1[NormalLabelScal, i].Value.ToString().Trim() != "")
                            {
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }
                            else
                            {
                                NormalLabelScald = "0.0";
                            }
                        }
                        else
                        {
                            NormalLabelScald = NormalLabelScale.Value.ToString();
                        }

                        if (HighlightIconColorcomboBox9.Text == "无")
                        {
                            HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                        }
                        else if (dataGridView1[HighlightIconColor, i].Value.ToString().Trim() != "")
                        {
                            HighlightIconColord = dataGridView1[HighlightIconColor, i].Value.ToString();
                        }
                        else
                        {
                            HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);

                        }

                        if (HighlightIconScalecomboBox8.Text == "无")
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }
                        else if (dataGridView1[HighlightIconScale, i].Value.ToString().Trim() != "")
                        {
                            HighlightIconScaled = dataGridView1[HighlightIconScale, i].Value.ToString();
                        }
                        else
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }

                        if (HighlightIconHrefcomboBox4.Text == "无")
                        {
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                        }
                        else if (dataGridView1[HighlightIconHref, i].Value.ToString().Trim() != "")
                        {
                            HighlightIconHrefd = dataGridView1[HighlightIconHref, i].Value.ToString();
                        }
                        else
                        {
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                        }

                        if (HighlightLabelColorcomboBox11.Text == "无")
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }
                        else if (dataGridView1[HighlightLabelColor, i].Value.ToString().Trim() != "")
                        {
                            HighlightLabelColord = dataGridView1[HighlightLabelColor, i].Value.ToString();
                        }
                        else
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }

                        if (HighlightLabelScalecomboBox10.Text == "无")
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }
                        else if (dataGridView1[HighlightLabelScale, i].Value.ToString().Trim() != "")
                        {
                            HighlightLabelScaled = dataGridView1[HighlightLabelScale, i].Value.ToString();
                        }
                        else
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }

                        if (ShareIconCheckedBox.Checked)
                        {
                            if (isHightlightMode)
                            {
                                // As in the grouped branch, the shared style is rebuilt on every
                                // row, so after the loop IconStyle holds a single ABC block.
                                IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                            }
                            else
                            {
                                IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                            }
                        }
                        else if (isHightlightMode)
                        {
                            {
                                if (!checkBoxXmlStyle.Checked)
                                {
                                    // Each row adds its pair, normal and highlight blocks, named
                                    // from placemarkname and the row index to match the yyfg id
                                    // set above.
                                    IconStyle = IconStyle + creatzdyiconfrom(placemarkname + i.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                                }
                                else
                                {
                                    // XML-style blocks are copied from the grid cells and appended
                                    // at most once each, checked by substring against the text
                                    // collected so far.
                                    if (!IconStyle.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()))
                                    {
                                        IconStyle = IconStyle + dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                                    }
                                    if (!IconStyle.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()))
                                    {
                                        IconStyle = IconStyle + dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();
                                    }
                                    if (!IconStyle.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()))
                                    {
                                        IconStyle = IconStyle + dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();
                                    }
                                }
                            }
                            
                        }
                        else
                        {//只有正常状态，高亮状态在其它应用中能显示
                            IconStyle = IconStyle + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                        }
                        }
                    }//if (dataGridView1[LongitudeColumn, i])......                     

                }//end  for
                // Styles go in front of the placemarks. This text, without a document header, is
                // what is packed into the .kmz and what the method returns.
                kmldata = IconStyle + kmldata;
                // The plain file uses the no-XML-header opening and ends at </Document>.
                kmldata2 = kmlstartconnameNoXmlHeader + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata2 + "</Document>";
                
                 
                   // The test is case-sensitive. The forced .kml suffix lets the archive name
                   // below be derived by changing the extension.
                   if (Path.GetExtension(savefilename) != ".kml")
                    {
                        savefilename = savefilename + ".kml";
                    }
                    // The archive receives IconStyle plus placemarks with no document header or
                    // footer, which is the same text the method returns.
                    File.WriteAllText(savefilename, kmldata);
                    pics.Add(savefilename);//添加没有图片时形成0KB压缩空包的问题，404错误,添加adnrid有问题亲测KMZ能打开，kml不行

                // Only the string entries of pics become archive members.
                IEnumerable<string> allFiles = pics.OfType<string>();
                using (Ionic.Zip.ZipFile zip3 = new Ionic.Zip.ZipFile())
                {
                    zip3.AddFiles(allFiles, "files"); // 在压缩包内加入临时目录名，加入临时目录里面的文件
                    zip3.Save(Path.ChangeExtension(savefilename, ".kmz"));
                }
                // Deleting and rewriting leaves only the plain version at the .kml path. The
                // packed text remains only inside the archive.
                File.Delete(savefilename);////先保存kml了，再改成kmz,删除kml的存在，留下kmz，可使用中文名
                File.WriteAllText(savefilename, kmldata2);
                pics.Clear();
            
            }//else
            // If any step above throws, control never reaches this line and button3 stays
            // disabled.
            button3.Enabled = true;
            // An empty string is returned only by the early validation exits. In grouped mode,
            // kmldata holds the last folder text.
            return kmldata;

           
        }
    }
}
