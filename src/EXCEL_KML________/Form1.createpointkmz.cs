/*
 * Builds point placemarks from the rows of dataGridView1 and writes them out twice: as a KMZ
 * archive and as a loose KML file at the chosen path. Column choices are read from the form's
 * combo boxes and checked lists into shared fields, and the string and list fields from any
 * earlier run are reset. Rows are then walked from the chosen start row. Each row with non-blank
 * longitude and latitude becomes a placemark, appended to two parallel texts that differ only in
 * their per-row picture markup: kmldata for the archive and kmldata2 for the loose file. Each row
 * also gets style text in IconStyle, or the single shared style replaces it. When a category
 * column is chosen, runs of adjacent rows with the same category value are wrapped in folders;
 * otherwise placemarks sit directly in the document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using Microsoft.Win32;
using Microsoft.Office.Interop.Excel;
using ACCESS连接类;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
        #region 生成点的kml和kmz
        /// <summary>
        /// savefile is the output path, with or without a .kml extension. The method leaves a .kmz
        /// and a .kml beside each other under that name. When their default is read, NormalIcon and
        /// HiglightIcon must carry a BackgroundImage whose Tag is set, because the Tag text is used
        /// as the icon reference. Shared mode always reads these defaults.
        /// </summary>
        public void createpointkmz(string savefile)
        {
            // The notice does not return, so an unregistered copy still goes on to convert.
            if (cantuse)
            {
                MessageBox.Show("使用的功能有限制,注册后才能使用更多功能，目前版本支持小数度的转换，支持更多请注册，点关于可以看到注册信息");
            }
            // The button stays disabled for the whole run. The finally block below turns it back
            // on, so every exit path restores it.
            button3.Enabled = false;
            try
            {
            // Convert.ToInt32 throws FormatException for non-numeric text. There is no catch, so
            // the exception leaves the method once the finally block has run.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // The grid rows are read from LonLatStartRow - 1, which is the entered number minus
            // two. For example, an entry of 3 gives LonLatStartRow 2, and the loops start at grid
            // row 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;

            // The test is on the displayed Text, so only the exact entry "无" counts as no column.
            // Both coordinate columns are needed before anything is built.
            if (LongitudeColumncomboBox1.Text == "无")
            {
                MessageBox.Show("开什么完笑，地球这么大，经度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                button3.Enabled = true;

                return;
            }
            // This is the same guard for latitude. The button is re-enabled here before return,
            // and the finally block does it again.
            if (LatitudeColumncomboBox1.Text == "无")
            {
                button3.Enabled = true;
                MessageBox.Show("开什么完笑，地球这么大，经纬度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");

                return;
            }
            // Each SelectedIndex is used directly as a dataGridView1 column index in the reads
            // below. The item order in each combo box therefore has to match the grid's column
            // order.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            // The style column indices are only used when the matching combo's Text is not "无".
            // Otherwise a form control supplies the value.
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
            // kindtag is the column whose value groups rows into folders. It is read only when
            // comboBox1kindtag is not "无".
            kindtag = comboBox1kindtag.SelectedIndex;
            // These lists and the string fields below are shared and carry over between runs. They
            // must be emptied here, or a second conversion would append to the first one's output.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            targetexcellist.Clear();
            // IconStyle, kmldata and kmldata2 are built with +=, so they have to start empty.
            description = "";
            yyfg = "";
            kmldata = "";
            kmldata2 = "";
            IconStyle = "";
            placemarkname = "";
            // pointcolect collects the finished archive folders. It is cleared so folders from an
            // earlier run do not repeat.
            pointcolect.Clear();
            // Checked items are stored as their index text and turned back into int with
            // Convert.ToInt32 later. The scan runs from 0 upward, so the lists follow column
            // order, not the order in which boxes were ticked.
            for (int i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }

            }
            // The method reads pointdescriptionarray directly. It supplies the header:value pairs
            // of each placemark's description.
            for (int i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i))
                {
                    pointdescriptionarray.Add(i.ToString());
                }
            }
            // The code shown never reads pointpicturearray directly. It is filled before the row
            // loop starts.
            for (int i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i))
                {
                    pointpicturearray.Add(i.ToString());
                }
            }
            // targetexcellist is filled here but not read anywhere in this method.
            for (int i = 0; i < targetexcelname.Items.Count; i++)
            {
                if (targetexcelname.GetItemChecked(i))
                {
                    targetexcellist.Add(i.ToString());
                }
            }
            // The category branch runs when a category column is chosen; the flat branch below
            // runs otherwise. Both write the same two output files.
            if (comboBox1kindtag.Text != "无")
            {
                // The first folder's name is taken from the start row of the category column.
                temp1 = dataGridView1[kindtag, LonLatStartRow - 1].Value.ToString();
                // pointcolect2 gathers the loose-file folders built from kmldata2. It is local,
                // while pointcolect is a field.
                System.Text.StringBuilder pointcolect2 = new System.Text.StringBuilder();
                // The loop stops at RowCount - 2, so the grid's last row is never read here. The
                // flat branch goes up to RowCount - 1 and relies on its null check to skip that
                // row when it is empty. Each matching row is handled once. After a category
                // change, the decrement in the else branch sends the same row back through.
                for (int i =  LonLatStartRow-1;i<dataGridView1.RowCount-1;i++)
                {
                    // Every cell read with .Value.ToString() must be non-null. Only the longitude
                    // and latitude cells are checked for null, so an empty category or style cell
                    // in a used column throws.
                    if (dataGridView1[kindtag, i].Value.ToString() == temp1)
                    {
                        // A row whose longitude or latitude cell is null gets no placemark but
                        // stays in the current folder's run.
                        if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LatitudeColumn, i].Value != null)
                        {
                            #region 第一层循环
                            // Trim makes whitespace-only cells count as blank, so a cell holding
                            // only spaces is skipped like an empty one.
                            if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                            {
                                // The name is used in the placemark text and as the start of this
                                // row's style ids. Row index i is added to the ids to keep them
                                // distinct when names repeat.
                                placemarkname = creatpointname(i);

                                // IsShareIconMode decides which style id the placemark points to.
                                // ShareIconCheckedBox.Checked, further down, decides which style
                                // blocks are written. The two must agree for the reference to find
                                // a style.
                                if (!IsShareIconMode)
                                {
                                    if (isHightlightMode)
                                    {
                                        // In highlight mode the id has no suffix. It is the same
                                        // text passed to creatzdyiconfrom for this row further
                                        // down.
                                        yyfg = placemarkname + i.ToString() + "号塔";
                                    }
                                    else
                                    {
                                        // This must equal the id given to the "号塔正常" block built
                                        // below for this row. For row 7 named X, both are
                                        // "X7号塔正常".
                                        yyfg = placemarkname + i.ToString() + "号塔正常";
                                    }
                                }
                                else
                                {
                                    // All placemarks point to the one shared style, which is built
                                    // under the same "ABC" id.
                                    yyfg = "ABC";
                                }

                                // Both texts get the same opening. They differ only in the picture
                                // markup added next.
                                kmldata += conplacemarkname + placemarkname + condescriptiontxt;
                                kmldata2 += conplacemarkname + placemarkname + condescriptiontxt;
                                // Each checked column adds one pair. For example, headers A and B
                                // with values x and y give "<hr>A:x</hr><hr>B:y</hr>". A null cell
                                // or header in a checked column throws.
                                for (int t = 0; t < pointdescriptionarray.Count; t++)
                                {
                                    description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[t])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[t]), i].Value.ToString() + "</hr>";
                                }

                                // The tag is added unless the copy is registered and checkBox1 is
                                // ticked.
                                if (isreg == false)
                                {
                                    description = description + Environment.NewLine + advertisementtag;
                                }
                                else
                                {
                                    if (checkBox1.Checked == false)
                                    {
                                        description = description + Environment.NewLine + advertisementtag;
                                    }
                                    else
                                    {
                                        // When registered with checkBox1 ticked, this branch still
                                        // adds a newline. The flat branch adds nothing in that
                                        // case.
                                        description = description + Environment.NewLine;
                                    }
                                }


                                // Only one conversion applies, in priority order: checkBox5DMS,
                                // then PTKcheckBox5, then RTKcheckBox5, then the raw cell text.
                                // Longitude is written first and latitude second, joined by a
                                // comma.
                                if (checkBox5DMS.Checked)
                                {
                                    // The archive text uses creatpointinnerpictureforkmz for this
                                    // row's picture markup.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    // The loose-file text takes its picture markup from
                                    // creatpointinnerpicture. Everything else in the line matches
                                    // the archive text.
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                }
                                else
                                {
                                    // This applies only when DMS is off. Both coordinate cells
                                    // pass through PTKdmf2d.
                                    if (PTKcheckBox5.Checked)
                                    {
                                        kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                        kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    }
                                    else
                                    {
                                        // RTKdmf2d is used only when neither DMS nor PTK is
                                        // ticked.
                                        if (RTKcheckBox5.Checked)
                                        {
                                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                        }
                                        else
                                        {
                                            // With no conversion ticked, the cell texts go into
                                            // the coordinates exactly as typed.
                                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                        }
                                    }
                                }

                            }

                            // description is cleared after every row with a non-null longitude and
                            // latitude, so text never leaks into the next placemark.
                            description = "";
                            // In category mode the style values below are worked out for every row
                            // with a non-null longitude and latitude, including rows skipped for
                            // blank coordinates. The flat branch only does this for rows that got a
                            // placemark.
                            if (NormalIconColorcomboBox7.Text == "无")
                            {
                                // With no column chosen, the colour comes from the button's
                                // BackColor through ToHexColor.
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                            else
                            {
                                // A blank cell falls back to the button colour. A null cell
                                // throws, because only the coordinate cells are null-checked.
                                if (dataGridView1[NormalIconColor, i].Value.ToString().Trim() != "")
                                {
                                    // With checkBox5 ticked, the cell is treated as a level and
                                    // mapped through getColorFromLevelNumber. Otherwise the cell
                                    // text is used as the colour unchanged.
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
                            }
                            // Icon scale falls back to NormalIconScale when no column is chosen.
                            if (NormalIconScalcomboBox6.Text == "无")
                            {
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[NormalIconScal, i].Value.ToString().Trim() != "")
                                {
                                    // With checkBox6 ticked, the scale grows with the cell value.
                                    // With it unticked, the column is chosen but only the control
                                    // value is used.
                                    if (checkBox6.Checked)
                                    {
                                        // Division and multiplication bind before the addition.
                                        // For example, base 1, cell 50, numericUpDown8 100 and
                                        // numericUpDown6 2 give 1 + 50/100*2 = 2. decimal.Parse
                                        // throws on non-numeric text, and numericUpDown8 at 0
                                        // throws DivideByZeroException.
                                        NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
                                    }
                                    else
                                    {
                                        NormalIconScald = NormalIconScale.Value.ToString();
                                    }
                                }
                                else
                                {
                                    if (checkBox6.Checked)
                                    {
                                        // With checkBox6 ticked, a blank scale cell gives scale
                                        // "0.0" for this row.
                                        NormalIconScald = "0.0";
                                    }
                                    else
                                    {
                                        NormalIconScald = NormalIconScale.Value.ToString();
                                    }
                                }
                            }
                            // The default icon reference is the Tag text of NormalIcon's
                            // BackgroundImage.
                            if (NormalIconHrefcomboBox5.Text == "无")
                            {
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }
                            else
                            {
                                if (dataGridView1[NormalIconHref, i].Value.ToString().Trim() != "")
                                {
                                    NormalIconHrefd = dataGridView1[NormalIconHref, i].Value.ToString();
                                }
                                else
                                {
                                    NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                                }
                            }
                            // The label colour comes from the cell text as written, with no level
                            // mapping.
                            if (NormalLabelColorcomboBox1.Text == "无")
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[NormalLabelColor, i].Value.ToString().Trim() != "")
                                {
                                    NormalLabelColord = dataGridView1[NormalLabelColor, i].Value.ToString();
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
                                // The label scale cell is only tested for blankness; its value is
                                // never used. Non-blank gives the control value, and blank gives
                                // "0.0" when checkBox6 is ticked.
                                if (checkBox6.Checked)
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
                            }
                            // Highlight colours use the raw cell text. checkBox5 has no effect on
                            // them.
                            if (HighlightIconColorcomboBox9.Text == "无")
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconColor, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconColord = dataGridView1[HighlightIconColor, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                                }
                            }
                            // Highlight icon scale uses the cell text directly, without the
                            // checkBox6 formula applied to the normal scale.
                            if (HighlightIconScalecomboBox8.Text == "无")
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconScale, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconScaled = dataGridView1[HighlightIconScale, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconScaled = HiglightIconScal.Value.ToString();
                                }
                            }
                            // A blank highlight icon cell falls back to the Tag text of
                            // HiglightIcon's BackgroundImage.
                            if (HighlightIconHrefcomboBox4.Text == "无")
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconHref, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconHrefd = dataGridView1[HighlightIconHref, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                                }
                            }

                            // This follows the same fallback rule as the other colours, using
                            // HiglightLabelColorbutton.
                            if (HighlightLabelColorcomboBox11.Text == "无")
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[HighlightLabelColor, i].Value.ToString().Trim() != "")
                                {
                                    HighlightLabelColord = dataGridView1[HighlightLabelColor, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                                }
                            }
                            // A blank highlight label scale cell falls back to HiglightLabelScal.
                            if (HighlightLabelScalecomboBox10.Text == "无")
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightLabelScale, i].Value.ToString().Trim() != "")
                                {
                                    HighlightLabelScaled = dataGridView1[HighlightLabelScale, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                                }
                            }

                            // In shared mode IconStyle is replaced each row rather than appended.
                            // It ends up as one "ABC" style built only from the form controls, so
                            // per-row column values are ignored.
                            if (ShareIconCheckedBox.Checked == true)
                            {
                                // In highlight mode the shared style takes both the normal and the
                                // highlight control settings. Otherwise it takes only the normal
                                // ones.
                                if (isHightlightMode)
                                {
                                    IconStyle =
                                     cr.creatpointarraystyle("ABC",ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                                 
                                }
                                else
                                {
                                    IconStyle = cr.creatzdyplacemarkstyle("ABC",ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                                   
                                }
                            }
                            else
                            {
                                // In per-row mode styles are appended, so IconStyle grows by one or
                                // three style blocks for each row.
                                if (isHightlightMode)
                                {
                                    // Three blocks per row, all built from placemarkname plus i:
                                    // the unsuffixed id, "号塔正常" and "号塔高亮". The unsuffixed one is
                                    // the id yyfg references in highlight mode.
                                    IconStyle = IconStyle +   
                                        creatzdyiconfrom(placemarkname  + i.ToString() + "号塔") +
                                        creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald)
                                        + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                                }
                                else
                                {
                                    // There is one block per row, keyed by the same "号塔正常" id that
                                    // yyfg uses for this row.
                                    IconStyle +=
                                        creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                                }
                            }
                            #endregion
                        }
                    }
                  else
                    {
                        // The run has ended at row i. The collected placemarks are wrapped in a
                        // folder named after the previous value, and temp1 moves to the new value.
                        // Row i is then read again into the next folder.
                        kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                        // The loose-file folder is built from kmldata2 and goes into pointcolect2,
                        // kept apart from the archive folders.
                        pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                        // temp1 takes the value of the row that ended the run, and that row opens
                        // the next folder.
                        temp1 = dataGridView1[kindtag, i].Value.ToString();
                        // pointcolect gets the wrapped archive folder. It is later joined into
                        // kmldata3.
                        pointcolect.Append(kmldata);
                        // C# string concatenation treats null as empty, so the next += starts the
                        // new folder from nothing.
                        kmldata = null;
                        kmldata2 = null;
                        // The decrement cancels the loop's i++, so row i is checked again. It now
                        // equals temp1 and takes the match branch, so a row is read twice at most.
                        // For example, categories A, A, B, A give three folders: A, B, A.
                        i--;
                    }

                }
                // The last run is never closed by a change of value, so it is wrapped here. A run
                // whose rows all lack coordinates still produces an empty folder.
                kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                pointcolect.Append(kmldata);
                // Styles come before the folders. The document name is the file name without
                // extension; for example, towers.kml gives "towers".
                kmldata3 = kmlstartconname + Path.GetFileNameWithoutExtension(savefile) + "</name>" + IconStyle + pointcolect.ToString() + "</Document></kml>";
                // kmldata2 is built from its own folders, so the standalone file gets the local
                // picture text.
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(savefile) + "</name>" + IconStyle + pointcolect2.ToString() + "</Document></kml>";
                // The comparison is case-sensitive. For example, "a.KML" becomes "a.KML.kml", and
                // a path with no extension gets ".kml" added.
                if (Path.GetExtension(savefile) != ".kml")
                {
                    savefile += ".kml";
                }
                // The archive text is written to the .kml path only so it can be zipped. It is
                // overwritten a few lines below.
                File.WriteAllText(savefile, kmldata3);
                // The document joins the paths already held in pics, so it is packed into the
                // archive with them.
                pics.Add(savefile);
                // ZipFile is the DotNetZip archive. Nothing is written to disk until Save.
                var destinationZip = new ZipFile();
                IEnumerable<string> filePaths = pics.OfType<string>();//将ArrayList转换为IEnumerable类型参数  
                destinationZip.AddFiles(filePaths, "files");//(将要打包的文件列表,要打包到的文件夹)  

                // The archive path is savefile with its extension swapped; for example,
                // D:\out\towers.kml gives D:\out\towers.kmz.
                destinationZip.Save(Path.ChangeExtension(savefile, ".kmz"));
                // The temporary file is removed before the loose version is written to the same
                // path.
                File.Delete(savefile);
                // After this, savefile holds the loose text from kmldata2, and the .kmz beside it
                // holds the archive text.
                File.WriteAllText(savefile, kmldata2);
                // pics is emptied so the next run does not pack this run's files again.
                pics.Clear();

            }
            else
            {
                #region 以下为非分类点的情况
                // This range includes the grid's last row. If that row is empty, it is skipped by
                // the null check.
                for (int i =  LonLatStartRow-1; i < dataGridView1.RowCount; i++)//转换kml点
                {
                    #region 第一层循环

                    // Rows with a null coordinate cell are passed over entirely, including their
                    // style values.
                    if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LatitudeColumn, i].Value != null)
                    {
                        // Whitespace-only coordinates count as blank, just as in the category
                        // branch.
                        if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                        {
                            // Naming and the style id follow the same rules as the category
                            // branch. The id ends in the row index, so it is unique per row.
                            placemarkname = creatpointname(i);
                           

                            // IsShareIconMode picks the placemark's style id. The matching style
                            // blocks further down depend on ShareIconCheckedBox.Checked.
                            if (!IsShareIconMode)
                            { if (isHightlightMode) {
                                yyfg = placemarkname + i.ToString() + "号塔";
                            }
                                else
                            {
                                yyfg = placemarkname + i.ToString() + "号塔正常";
                            }
                            }
                            else
                            {
                                yyfg = "ABC";
                            }
                            
                            // Both texts start each placemark the same way; only the picture
                            // markup differs.
                            kmldata += conplacemarkname + placemarkname + condescriptiontxt;
                            kmldata2 += conplacemarkname + placemarkname + condescriptiontxt;
                            // Each ticked description column adds an "<hr>header:value</hr>" pair.
                            // A null cell throws.
                            for (int t = 0; t < pointdescriptionarray.Count; t++)
                            {
                                description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[t])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[t]), i].Value.ToString() + "</hr>";
                            }
                            // If registered with checkBox1 ticked, nothing at all is appended
                            // here, not even the newline the category branch adds.
                            if (isreg == false)
                            {
                                description = description + Environment.NewLine + advertisementtag;
                            }
                            else
                            {
                                if (checkBox1.Checked == false)
                                {
                                    description = description + Environment.NewLine + advertisementtag;
                                }
                            }
                            // This has the same order of precedence: DMS, then PTK, then RTK, then
                            // the raw cell text, with longitude first.
                            if (checkBox5DMS.Checked)
                            {
                                // The archive copy uses creatpointinnerpictureforkmz, like the
                                // category branch.
                                kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                            }
                            else
                            {
                                // PTKdmf2d applies only when the DMS box is off.
                                if (PTKcheckBox5.Checked)
                                {
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                }
                                else
                                {
                                    // RTKdmf2d applies only when both DMS and PTK are off.
                                    if (RTKcheckBox5.Checked)
                                    {
                                        kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                        kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                    }
                                    else
                                    {
                                        // The untouched cell text is written as the coordinates.
                                        kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                        kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                    }
                                }
                            }


                            // Clearing here keeps one row's description out of the next placemark.
                            description = "";
                            // The colour rules match the category branch: button colour for "无" or
                            // a blank cell, and a level mapping when checkBox5 is ticked.
                            if (NormalIconColorcomboBox7.Text == "无")
                            {
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[NormalIconColor, i].Value.ToString().Trim() != "")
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
                            }
                            // Scale rules match the category branch, including the checkBox6
                            // formula and "0.0" for blank cells.
                            if (NormalIconScalcomboBox6.Text == "无")
                            {
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[NormalIconScal, i].Value.ToString().Trim() != "")
                                {
                                    if (checkBox6.Checked)
                                    {
                                        // This is the same formula as in the category branch. For
                                        // example, base 1, cell 25, numericUpDown8 50 and
                                        // numericUpDown6 4 give 1 + 25/50*4 = 3.
                                        NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
                                    }
                                    else
                                    {
                                        NormalIconScald = NormalIconScale.Value.ToString();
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
                            }
                            // The icon reference falls back to NormalIcon's BackgroundImage Tag
                            // text.
                            if (NormalIconHrefcomboBox5.Text == "无")
                            {
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }
                            else
                            {
                                if (dataGridView1[NormalIconHref, i].Value.ToString().Trim() != "")
                                {
                                    NormalIconHrefd = dataGridView1[NormalIconHref, i].Value.ToString();
                                }
                                else
                                {
                                    NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                                }
                            }

                            // The label colour is taken from the raw cell text, or from the button
                            // colour when the cell is blank.
                            if (NormalLabelColorcomboBox1.Text == "无")
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[NormalLabelColor, i].Value.ToString().Trim() != "")
                                {
                                    NormalLabelColord = dataGridView1[NormalLabelColor, i].Value.ToString();
                                }
                                else
                                {
                                    NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                                }
                            }
                            // As in the category branch, the cell only decides between the control
                            // value and "0.0".
                            if (NormalLabelScalcomboBox3.Text == "无")
                            {
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }
                            else
                            {
                                if (checkBox6.Checked)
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
                            }
                            // The highlight values use raw cell text with the control defaults,
                            // and have no level or scale mapping.
                            if (HighlightIconColorcomboBox9.Text == "无")
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconColor, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconColord = dataGridView1[HighlightIconColor, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                                }
                            }
                            // A blank highlight icon scale cell falls back to HiglightIconScal.
                            if (HighlightIconScalecomboBox8.Text == "无")
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconScale, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconScaled = dataGridView1[HighlightIconScale, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconScaled = HiglightIconScal.Value.ToString();
                                }
                            }
                            // A blank highlight icon cell falls back to HiglightIcon's
                            // BackgroundImage Tag text.
                            if (HighlightIconHrefcomboBox4.Text == "无")
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightIconHref, i].Value.ToString().Trim() != "")
                                {
                                    HighlightIconHrefd = dataGridView1[HighlightIconHref, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                                }
                            }

                            // A blank highlight label colour cell falls back to
                            // HiglightLabelColorbutton.
                            if (HighlightLabelColorcomboBox11.Text == "无")
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[HighlightLabelColor, i].Value.ToString().Trim() != "")
                                {
                                    HighlightLabelColord = dataGridView1[HighlightLabelColor, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                                }
                            }
                            // A blank highlight label scale cell falls back to HiglightLabelScal.
                            if (HighlightLabelScalecomboBox10.Text == "无")
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[HighlightLabelScale, i].Value.ToString().Trim() != "")
                                {
                                    HighlightLabelScaled = dataGridView1[HighlightLabelScale, i].Value.ToString();
                                }
                                else
                                {
                                    HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                                }
                            }

                            // In shared mode, each row overwrites IconStyle with the same single
                            // "ABC" style, so only one block reaches the file.
                            if (ShareIconCheckedBox.Checked == true)
                            {
                                // This takes the normal and highlight settings in highlight mode,
                                // and only the normal settings otherwise.
                                if (isHightlightMode)
                                {
                                    IconStyle =
                                     cr.creatpointarraystyle("ABC",ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                                  
                                }
                                else
                                {
                                    IconStyle = cr.creatzdyplacemarkstyle("ABC",ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                                    
                                }
                            }
                            else
                            {
                                // Each row appends its own blocks, keyed by name, row index and
                                // suffix, so they line up with the yyfg chosen above.
                                if (isHightlightMode)
                                {
                                    IconStyle = IconStyle +   
                                        creatzdyiconfrom(placemarkname + i.ToString() + "号塔") +
                                        creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald)
                                        + creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                                }
                                else
                                {
                                    // Without highlight, each row adds one "号塔正常" block.
                                    IconStyle +=
                                        creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                                }
                            }
                        }
                    }
                    #endregion

                }
                // The filter only affects saveFileDialog1's later use, because savefile has
                // already been chosen.
                saveFileDialog1.Filter = "KML或KMZ文件|*.kml";
                // In flat mode placemarks sit directly in the Document, with no folders. Each text
                // gets its own picture variant, as in the category branch.
                kmldata = kmlstartconname + Path.GetFileNameWithoutExtension(savefile) + "</name>" + IconStyle + kmldata + "</Document></kml>";
                // The loose text has the same header and styles as the archive text, and uses the
                // kmldata2 placemarks.
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(savefile) + "</name>" + IconStyle + kmldata2 + "</Document></kml>";
                // This is the same case-sensitive extension check as in the category branch.
                if (Path.GetExtension(savefile) != ".kml")
                {
                    savefile += ".kml";
                }
                // The archive text goes to disk only long enough to be zipped.
                File.WriteAllText(savefile, kmldata);
                // The document is added to pics, so the archive holds it alongside the files
                // already listed there.
                pics.Add(savefile);
                // The archive is created and filled in memory; it is written only by Save.
                var destinationZip = new ZipFile();
                IEnumerable<string> filePaths = pics.OfType<string>();//将ArrayList转换为IEnumerable类型参数  
                destinationZip.AddFiles(filePaths, "files");//(将要打包的文件列表,要打包到的文件夹)  

                // The .kmz takes the .kml path with its extension swapped.
                destinationZip.Save(Path.ChangeExtension(savefile, ".kmz"));
                // Deleting the temporary file frees the path for the loose version.
                File.Delete(savefile);
                // This leaves the .kml holding the loose text, beside the new .kmz.
                File.WriteAllText(savefile, kmldata2);
                // Clearing pics keeps this run's files out of the next archive.
                pics.Clear();


                #endregion
            }
            }
            finally
            {
                // The button is put back however the method ends, also when an entry or a cell
                // makes it throw.
                button3.Enabled = true;
            }

        }
        #endregion
    }
}
