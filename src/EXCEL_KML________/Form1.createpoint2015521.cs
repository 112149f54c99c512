/*
 * Turns the rows of dataGridView1 into KML point placemarks and writes two outputs from one pass:
 * a .kmz archive and a .kml file. Columns come from the form's combo boxes and checked list boxes,
 * and each per-row style value falls back to an on-form button or numeric control when its column
 * is unmapped or its cell is blank. Two strings are built side by side: kmldata with the ...forkmz
 * picture markup and kmldata2 with the other markup, while IconStyle collects the style blocks
 * that placemarks refer to by name. When a category column is chosen, placemarks are wrapped in
 * one Folder per run of equal category values; otherwise they sit directly in the document. Both
 * paths end the same way: the KMZ text is written, zipped with the paths in pics, deleted, and
 * replaced by the plain KML text under the same name.
 */
using System;
using System.IO;

using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;

namespace EXCEL转KML高级模式通用版本
{
    partial class Form1
    {
        /// <summary>
        /// savefilename is the target path. A .kml extension is appended when it is missing, and
        /// the .kmz is saved beside the file with the extension swapped. Results pass through
        /// shared fields such as kmldata, kmldata2, IconStyle and pics rather than return values.
        /// The method returns early with a message box when longitude or latitude is unmapped.
        /// </summary>
        public void createpoint2015521(string savefilename)
        {
            // Both text boxes must hold integers, or Convert.ToInt32 throws FormatException.
            // LonLatStartRow is the typed number minus one, and each loop below starts at
            // LonLatStartRow - 1, so typing 3 gives LonLatStartRow 2 and the first row read is
            // grid row index 1. TablehasLonStart is stored but not read in this method.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;

            // The "无" entry means no column is mapped. Both coordinates are required, so if either
            // is unmapped the run stops before any shared field is reset or any file is written.
            if (LongitudeColumncomboBox1.Text == "无")
            {
                MessageBox.Show("开什么完笑，地球这么大，经度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");

                button3.Enabled = true;

                return;
            }
            if (LatitudeColumncomboBox1.Text == "无")
            {
                button3.Enabled = true;

                MessageBox.Show("开什么完笑，地球这么大，经纬度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                return;
            }


            // Each SelectedIndex is used directly as a dataGridView1 column index in every cell
            // lookup below, so each combo box's item order has to line up with the grid's column
            // order.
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


            // The line colour and line scale indexes are captured here but are not read anywhere
            // else in this method.
            NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
            NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;
            HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
            HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;
            // kindtag is the category column index; it is only used when comboBox1kindtag is not
            // set to "无".
            kindtag = comboBox1kindtag.SelectedIndex;



            // These lists and strings are fields shared across runs. They are reset here so that a
            // second run does not append to the first run's output. pics is not cleared at this
            // point.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            targetexcellist.Clear();
            description = "";
            yyfg = "";
            kmldata = "";
            kmldata2 = "";
            IconStyle = "";
            placemarkname = "";
            // pointcolect receives finished folders only in category mode.
            pointcolect.Clear();



            // Each checked list box becomes a list of checked item indexes stored as strings, and
            // position i is used as grid column i. pointdescriptionarray is parsed back with
            // Convert.ToInt32 in the description loop; the name, picture and target lists are
            // filled here but not read in this method.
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



            // Category mode groups rows into one KML Folder per run of equal values in the kindtag
            // column. A new folder starts each time the value changes, so non-adjacent rows with
            // the same value end up in separate folders with the same name. This branch writes its
            // files and returns, so the ungrouped loop further down is skipped.
            if (comboBox1kindtag.Text != "无")
            {

                // The first folder takes its name from the first row the loop reads.
                temp1 = dataGridView1[kindtag, LonLatStartRow - 1].Value.ToString();
                // pointcolect2 holds the finished folders of the plain-KML text, while
                // pointcolect, cleared above, holds the folders of the KMZ text.
                System.Text.StringBuilder pointcolect2 = new System.Text.StringBuilder();





                // This loop stops at RowCount - 1, one row earlier than the ungrouped loop below.
                // Example with categories A, A, B from the first row: both A rows add to kmldata
                // and kmldata2. The B row takes the else branch, which closes folder A and sets
                // temp1 to B. The next pass reads the B row again as the first member of folder B.
                for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount - 1; row++)
                {
                    // Only rows matching the current category are turned into placemarks. The row
                    // where the category changes takes the else branch, closes the folder and
                    // starts the next one, and is then read again into that next folder.
                    if (dataGridView1[kindtag, row].Value.ToString() == temp1)
                    {



                        // Only the longitude cell is null-checked. The latitude cell and every
                        // style cell read below must hold a value, because .ToString() is called
                        // on them directly.
                        if (dataGridView1[LongitudeColumn, row].Value != null)
                        {

                            // A row with a blank longitude or latitude gets no placemark. Its
                            // style values are still computed below, and outside shared mode a
                            // style block is still added to IconStyle.
                            if ((dataGridView1[LongitudeColumn, row].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, row].Value.ToString().Trim() != ""))
                            {
                                placemarkname = creatpointname(row);




                                // yyfg is the style name written between cdataend and
                                // pointcoordhead. Per point it is the placemark name plus the row
                                // index: for name "A" on row 5 it is "A5号塔" in highlight mode and
                                // "A5号塔正常" otherwise. These match the ids given to the styles
                                // built for the same row further down, and the row index keeps the
                                // ids distinct when two rows share a name.
                                if (!IsShareIconMode)
                                {





                                    if (isHightlightMode)
                                    {

                                        yyfg = placemarkname + row.ToString() + "号塔";



                                    }
                                    else
                                    {
                                        yyfg = placemarkname + row.ToString() + "号塔正常";
                                    }

                                }
                                else
                                {
                                    // Every placemark then refers to "ABC", the id of the single
                                    // style built from the on-form controls when
                                    // ShareIconCheckedBox is checked.
                                    yyfg = "ABC";
                                }




                                // The placemark opening, its name and the description prefix go
                                // into both strings. The rest of the placemark is appended by one
                                // of the four coordinate branches below.
                                kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                                kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;
                                // Each chosen description column adds a header:value pair wrapped
                                // in <hr> tags, in column order. For example, header Height with
                                // cell value 30 gives "<hr>Height:30</hr>". description keeps
                                // growing until it is reset after the placemark is written.
                                for (int j = 0; j < pointdescriptionarray.Count; j++)
                                {
                                    description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), row].Value.ToString() + "</hr>";

                                }


                                // The advertisement text is left out only when isreg is true and
                                // checkBox1 is checked. In every other combination it is appended
                                // after a line break.
                                if (!isreg)
                                {
                                    description = description + System.Environment.NewLine + advertisement;
                                }
                                else if (!checkBox1.Checked)
                                {
                                    description = description + System.Environment.NewLine + advertisement;

                                }



                                // The four branches differ only in how the longitude and latitude
                                // cells are converted: dmf2d, PTKdmf2d, RTKdmf2d, or the raw cell
                                // text. Only the first checked box among checkBox5DMS,
                                // PTKcheckBox5 and RTKcheckBox5 applies. Coordinates are written
                                // longitude first, then latitude, as KML expects. kmldata gets the
                                // creatpointinnerpictureforkmz markup for the archive, kmldata2
                                // gets the creatpointinnerpicture markup, and the rest of the two
                                // strings is identical.
                                if (checkBox5DMS.Checked)
                                {
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                }
                                else if (PTKcheckBox5.Checked)
                                {
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                }
                                else if (RTKcheckBox5.Checked)
                                {
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                                }
                                else
                                {
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + pointcoordend;
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + pointcoordend;
                                }
                            }

                            // description is reset after both strings have used it, so the next
                            // row starts empty. The reset sits outside the blank-coordinate check,
                            // so it also runs for rows that produced no placemark.
                            description = "";



                            // Each style property follows the same three-way choice. An unmapped
                            // column ("无") uses the on-form control, a non-blank cell uses the
                            // cell, and a blank cell falls back to the control. ToHexColor turns a
                            // button's BackColor into the colour string passed to the style
                            // builders.
                            if (NormalIconColorcomboBox7.Text == "无")
                            {
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                            else if (dataGridView1[NormalIconColor, row].Value.ToString().Trim() != "")
                            {

                                // With checkBox5 checked, the cell is read as a level number and
                                // mapped through getColorFromLevelNumber. Otherwise the cell text
                                // is used as the colour unchanged.
                                if (checkBox5.Checked)
                                {
                                    NormalIconColord = getColorFromLevelNumber(dataGridView1[NormalIconColor, row].Value.ToString());
                                }
                                else
                                {
                                    NormalIconColord = dataGridView1[NormalIconColor, row].Value.ToString();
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
                            else if (dataGridView1[NormalIconScal, row].Value.ToString().Trim() != "")
                            {
                                // With checkBox6 checked, the icon scale grows with the cell
                                // value: base scale plus value / numericUpDown8 * numericUpDown6.
                                // For example, base 1.0, cell 50, numericUpDown8 100 and
                                // numericUpDown6 2 give 1.0 + 50 / 100 * 2 = 2.0. The cell must
                                // parse as a decimal or decimal.Parse throws FormatException, and
                                // a zero numericUpDown8 makes the division throw
                                // DivideByZeroException.
                                if (checkBox6.Checked)
                                {
                                    NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, row].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
                                }
                                else
                                {
                                    NormalIconScald = NormalIconScale.Value.ToString();
                                }
                            }
                            else
                            {
                                // With checkBox6 checked, a blank cell gives scale "0.0" instead
                                // of the base scale.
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
                                // The default icon href is read from the Tag of NormalIcon's
                                // background image, so that image and its Tag must be set before a
                                // run.
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }
                            else if (dataGridView1[NormalIconHref, row].Value.ToString().Trim() != "")
                            {
                                NormalIconHrefd = dataGridView1[NormalIconHref, row].Value.ToString();
                            }
                            else
                            {
                                NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                            }
                            if (NormalLabelColorcomboBox1.Text == "无")
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                            else if (dataGridView1[NormalLabelColor, row].Value.ToString().Trim() != "")
                            {
                                NormalLabelColord = dataGridView1[NormalLabelColor, row].Value.ToString();
                            }
                            else
                            {
                                NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                            }
                            // The label scale never uses the cell's value. With checkBox6 checked,
                            // a non-blank cell keeps the base label scale and a blank cell gives
                            // "0.0". With checkBox6 unchecked, the cell is not read at all.
                            if (NormalLabelScalcomboBox3.Text == "无")
                            {
                                NormalLabelScald = NormalLabelScale.Value.ToString();
                            }
                            else if (checkBox6.Checked)
                            {
                                if (dataGridView1[NormalLabelScal, row].Value.ToString().Trim() != "")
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
                            // The highlight properties use only the plain three-way choice, with
                            // no level-number or proportional-scale option, and cell text is
                            // passed through unchanged.
                            if (HighlightIconColorcomboBox9.Text == "无")
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                            else if (dataGridView1[HighlightIconColor, row].Value.ToString().Trim() != "")
                            {
                                HighlightIconColord = dataGridView1[HighlightIconColor, row].Value.ToString();
                            }
                            else
                            {
                                HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                            }
                            if (HighlightIconScalecomboBox8.Text == "无")
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                            else if (dataGridView1[HighlightIconScale, row].Value.ToString().Trim() != "")
                            {
                                HighlightIconScaled = dataGridView1[HighlightIconScale, row].Value.ToString();
                            }
                            else
                            {
                                HighlightIconScaled = HiglightIconScal.Value.ToString();
                            }
                            if (HighlightIconHrefcomboBox4.Text == "无")
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }
                            else if (dataGridView1[HighlightIconHref, row].Value.ToString().Trim() != "")
                            {
                                HighlightIconHrefd = dataGridView1[HighlightIconHref, row].Value.ToString();
                            }
                            else
                            {
                                HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                            }
                            if (HighlightLabelColorcomboBox11.Text == "无")
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                            else if (dataGridView1[HighlightLabelColor, row].Value.ToString().Trim() != "")
                            {
                                HighlightLabelColord = dataGridView1[HighlightLabelColor, row].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                            }
                            if (HighlightLabelScalecomboBox10.Text == "无")
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }
                            else if (dataGridView1[HighlightLabelScale, row].Value.ToString().Trim() != "")
                            {
                                HighlightLabelScaled = dataGridView1[HighlightLabelScale, row].Value.ToString();
                            }
                            else
                            {
                                HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                            }


                            // In shared mode IconStyle is overwritten with one "ABC" style taken
                            // from the on-form controls, so the per-row values computed above are
                            // ignored. In per-point mode styles are appended row by row.
                            if (this.ShareIconCheckedBox.Checked)
                            {
                                // Highlight mode passes both the normal and the highlight settings
                                // to cr.creatpointarraystyle. Otherwise only the normal settings
                                // go to cr.creatzdyplacemarkstyle.
                                if (isHightlightMode)
                                {
                                    IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(this.NormalIconColorButton8.BackColor), this.NormalIconScale.Value.ToString(), this.NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.NormalLabelColorbutton8.BackColor), this.NormalLabelScale.Value.ToString(), ToHexColor(this.HiglightIconColorButton.BackColor), this.HiglightIconScal.Value.ToString(), this.HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.HiglightLabelColorbutton.BackColor), this.HiglightLabelScal.Value.ToString());

                                }
                                else
                                {
                                    IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(this.NormalIconColorButton8.BackColor), this.NormalIconScale.Value.ToString(), this.NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.NormalLabelColorbutton8.BackColor), this.NormalLabelScale.Value.ToString());
                                }

                            }
                            else if (isHightlightMode)
                            {
                                // Per-point highlight mode appends three pieces per row, all keyed
                                // by the name plus row index. First comes creatzdyiconfrom with
                                // the bare "号塔" id that yyfg points to, then a "正常" style from the
                                // normal values and a "高亮" style from the highlight values. These
                                // are the form's own builders, not the cr ones used in shared
                                // mode.
                                IconStyle = IconStyle + creatzdyiconfrom(placemarkname + row.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                            }
                            else
                            {
                                // Without highlight mode only the "正常" style is added, matching
                                // the yyfg name used in that case.
                                IconStyle = IconStyle + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                            }

                        }




                    }
                    else
                    {

                        // Closes the folder for the previous category and starts a new one.
                        // Setting kmldata and kmldata2 to null is fine because concatenating a
                        // null string treats it as empty.
                        kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                        // The plain-KML folder goes straight into pointcolect2. The KMZ folder was
                        // rebuilt into kmldata on the previous line and is appended to pointcolect
                        // two lines down.
                        pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                        // temp1 changes only after both folder strings have been built, so each
                        // folder carries the name of the rows it holds.
                        temp1 = dataGridView1[kindtag, row].Value.ToString();
                        pointcolect.Append(kmldata);
                        kmldata = null;
                        kmldata2 = null;
                        // Stepping back makes the loop's row++ land on the same row again. Without
                        // it, the row that changed the category would be skipped entirely.
                        row--;

                    }


                }
                // The last category never reaches the else branch, so its folder is closed here
                // after the loop. Without these three lines, the placemarks of the last category
                // would reach neither collection.
                kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                pointcolect.Append(kmldata);


                // The KMZ is built from pointcolect, which holds the ...forkmz picture markup,
                // and the plain KML from pointcolect2, which holds the other picture markup.
                kmldata3 = kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + IconStyle + pointcolect.ToString() + "</Document></kml>";
                // Both documents share the same header, name and IconStyle. The document name is
                // the file name without extension: "C:\out\towers.kml" gives "towers".
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(savefilename) + "</name>" + IconStyle + pointcolect2.ToString() + "</Document></kml>";


                // The comparison is exact and case-sensitive. "towers" becomes "towers.kml",
                // "towers.KML" becomes "towers.KML.kml", and "towers.kmz" becomes
                // "towers.kmz.kml", whose archive is then saved as "towers.kmz.kmz".
                if (Path.GetExtension(savefilename) != ".kml")
                {
                    savefilename = savefilename + ".kml";
                }

                // The KMZ text is written under the .kml name so it can be zipped, and it is
                // replaced by the plain text a few lines down.
                File.WriteAllText(savefilename, kmldata3);
                
                // The KML path joins whatever paths pics already holds, and all of them are
                // archived together.
                pics.Add(savefilename);


                // Every string in pics is added under the "files" folder inside the archive, so
                // the KML itself sits at files/<name>.kml, and OfType<string>() skips entries of
                // any other type. The archive is saved with the extension changed to .kmz, and the
                // using block disposes the ZipFile afterwards.
                using (ZipFile zipo2 = new ZipFile())
                {


                    var filesin2 = pics.OfType<string>();

                    zipo2.AddFiles(filesin2, "files");

                    zipo2.Save(Path.ChangeExtension(savefilename, ".kmz"));
                }
                // Deleting and then writing leaves the .kml on disk holding kmldata2, the version
                // with creatpointinnerpicture markup, next to the .kmz.
                File.Delete(savefilename);
                File.WriteAllText(savefilename, kmldata2);

                // Clearing pics after the archive is saved means the next run's archive does not
                // carry this run's paths.
                pics.Clear();

                return;

            }


            // Ungrouped mode does the same per-row work as the category loop, but placemarks go
            // straight into kmldata and kmldata2 with no Folder wrapping. This loop runs through
            // the last grid row, RowCount - 1 inclusive.
            for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount; row++)
            {



                // As in the category loop, only the longitude cell is null-checked. A row with a
                // null longitude adds neither a placemark nor a style.
                if (dataGridView1[LongitudeColumn, row].Value != null)
                {

                    if ((dataGridView1[LongitudeColumn, row].Value.ToString().Trim() != "") && (dataGridView1[LatitudeColumn, row].Value.ToString().Trim() != ""))
                    {
                        placemarkname = creatpointname(row);
                        // The style name rule is the same as above: name plus row index, with "正常"
                        // appended outside highlight mode, or "ABC" when IsShareIconMode is set.
                        if (!IsShareIconMode)
                        {





                            if (isHightlightMode)
                            {

                                yyfg = placemarkname + row.ToString() + "号塔";



                            }
                            else
                            {
                                yyfg = placemarkname + row.ToString() + "号塔正常";
                            }

                        }
                        else
                        {
                            yyfg = "ABC";
                        }



                        // kmldata and kmldata2 were emptied at the start of the method, so these
                        // appends never carry text from an earlier run.
                        kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                        kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;
                        for (int j = 0; j < pointdescriptionarray.Count; j++)
                        {
                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), row].Value.ToString() + "</hr>";

                        }

                        // The advertisement rule is the same as in the category loop: it is
                        // omitted only when isreg is true and checkBox1 is checked.
                        if (!isreg)
                        {
                            description = description + System.Environment.NewLine + advertisement;
                        }
                        else if (!checkBox1.Checked)
                        {
                            description = description + System.Environment.NewLine + advertisement;

                        }

                        // Coordinate conversion uses the first checked of checkBox5DMS,
                        // PTKcheckBox5 and RTKcheckBox5, and otherwise the raw cell text. kmldata
                        // again gets the ...forkmz picture markup and kmldata2 gets the other
                        // markup.
                        if (checkBox5DMS.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + PTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                        }
                        else if (RTKcheckBox5.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + RTKdmf2d(dataGridView1[LongitudeColumn, row].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, row].Value.ToString()) + pointcoordend;
                        }
                        else
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(row) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + pointcoordend;
                        }

                        // Here the reset sits inside the blank-coordinate check. A skipped row
                        // never adds to description, so nothing carries over to the next row.
                        description = "";



                        // The style values below repeat the category loop's rules exactly. A
                        // change to one loop needs the same change in the other to keep both
                        // export modes alike.
                        if (NormalIconColorcomboBox7.Text == "无")
                        {
                            NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                        }
                        else if (dataGridView1[NormalIconColor, row].Value.ToString().Trim() != "")
                        {

                            if (checkBox5.Checked)
                            {
                                NormalIconColord = getColorFromLevelNumber(dataGridView1[NormalIconColor, row].Value.ToString());
                            }
                            else
                            {
                                NormalIconColord = dataGridView1[NormalIconColor, row].Value.ToString();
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
                        else if (dataGridView1[NormalIconScal, row].Value.ToString().Trim() != "")
                        {
                            // The proportional scale works as above: base + cell / numericUpDown8
                            // * numericUpDown6. For example, base 0.5, cell 20, divisor 40 and
                            // factor 1 give 0.5 + 0.5 = 1.0.
                            if (checkBox6.Checked)
                            {
                                NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, row].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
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
                        if (NormalIconHrefcomboBox5.Text == "无")
                        {
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }
                        else if (dataGridView1[NormalIconHref, row].Value.ToString().Trim() != "")
                        {
                            NormalIconHrefd = dataGridView1[NormalIconHref, row].Value.ToString();
                        }
                        else
                        {
                            NormalIconHrefd = NormalIcon.BackgroundImage.Tag.ToString();
                        }
                        if (NormalLabelColorcomboBox1.Text == "无")
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }
                        else if (dataGridView1[NormalLabelColor, row].Value.ToString().Trim() != "")
                        {
                            NormalLabelColord = dataGridView1[NormalLabelColor, row].Value.ToString();
                        }
                        else
                        {
                            NormalLabelColord = ToHexColor(NormalLabelColorbutton8.BackColor);
                        }
                        // The label-scale rule is the same as above: when checkBox6 is checked,
                        // the cell only decides between the base scale and "0.0".
                        if (NormalLabelScalcomboBox3.Text == "无")
                        {
                            NormalLabelScald = NormalLabelScale.Value.ToString();
                        }
                        else if (checkBox6.Checked)
                        {
                            if (dataGridView1[NormalLabelScal, row].Value.ToString().Trim() != "")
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
                        else if (dataGridView1[HighlightIconColor, row].Value.ToString().Trim() != "")
                        {
                            HighlightIconColord = dataGridView1[HighlightIconColor, row].Value.ToString();
                        }
                        else
                        {
                            HighlightIconColord = ToHexColor(HiglightIconColorButton.BackColor);
                        }
                        if (HighlightIconScalecomboBox8.Text == "无")
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }
                        else if (dataGridView1[HighlightIconScale, row].Value.ToString().Trim() != "")
                        {
                            HighlightIconScaled = dataGridView1[HighlightIconScale, row].Value.ToString();
                        }
                        else
                        {
                            HighlightIconScaled = HiglightIconScal.Value.ToString();
                        }
                        if (HighlightIconHrefcomboBox4.Text == "无")
                        {
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                        }
                        else if (dataGridView1[HighlightIconHref, row].Value.ToString().Trim() != "")
                        {
                            HighlightIconHrefd = dataGridView1[HighlightIconHref, row].Value.ToString();
                        }
                        else
                        {
                            HighlightIconHrefd = HiglightIcon.BackgroundImage.Tag.ToString();
                        }
                        if (HighlightLabelColorcomboBox11.Text == "无")
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }
                        else if (dataGridView1[HighlightLabelColor, row].Value.ToString().Trim() != "")
                        {
                            HighlightLabelColord = dataGridView1[HighlightLabelColor, row].Value.ToString();
                        }
                        else
                        {
                            HighlightLabelColord = ToHexColor(HiglightLabelColorbutton.BackColor);
                        }
                        if (HighlightLabelScalecomboBox10.Text == "无")
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }
                        else if (dataGridView1[HighlightLabelScale, row].Value.ToString().Trim() != "")
                        {
                            HighlightLabelScaled = dataGridView1[HighlightLabelScale, row].Value.ToString();
                        }
                        else
                        {
                            HighlightLabelScaled = HiglightLabelScal.Value.ToString();
                        }


                        // Shared mode rewrites IconStyle on every qualifying row with the same
                        // single "ABC" style, so the document ends up with one style however many
                        // rows there are. Per-point modes instead append one or three style blocks
                        // per row.
                        if (this.ShareIconCheckedBox.Checked)
                        {
                            if (isHightlightMode) {
                                IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(this.NormalIconColorButton8.BackColor), this.NormalIconScale.Value.ToString(), this.NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.NormalLabelColorbutton8.BackColor), this.NormalLabelScale.Value.ToString(), ToHexColor(this.HiglightIconColorButton.BackColor), this.HiglightIconScal.Value.ToString(), this.HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.HiglightLabelColorbutton.BackColor), this.HiglightLabelScal.Value.ToString());
                            }

                            else
                            {

                                IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(this.NormalIconColorButton8.BackColor), this.NormalIconScale.Value.ToString(), this.NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(this.NormalLabelColorbutton8.BackColor), this.NormalLabelScale.Value.ToString());
                            }
                        }

                        else if (isHightlightMode)
                        {
                            IconStyle = IconStyle + creatzdyiconfrom(placemarkname + row.ToString() + "号塔") + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                        }
                        else
                        {
                            IconStyle = IconStyle + creatzdyplacemarkstyle(placemarkname + row.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                        }
                    }

                }

            }


            // The filter change does not affect this method's output, since the files go to
            // savefilename.
            saveFileDialog1.Filter = "KML或KMZ文件|*.kml";

            // The <name> text here is taken from saveFileDialog1.FileName, not from savefilename
            // as in the category branch.
            kmldata = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata + "</Document></kml>";
            kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata2 + "</Document></kml>";

            // This is the same exact, case-sensitive extension check as in the category branch.
            if (Path.GetExtension(savefilename) != ".kml")
            {
                savefilename = savefilename + ".kml";
            }

            // This follows the same write, zip, delete and rewrite sequence as the category
            // branch: the .kmz gets kmldata with the KMZ picture markup, and the .kml left on disk
            // holds kmldata2.
            File.WriteAllText(savefilename, kmldata);
            pics.Add(savefilename);
            using (var zipo = new ZipFile())
            {
                var filesin = pics.OfType<string>();
                zipo.AddFiles(filesin, "files");
                zipo.Save(Path.ChangeExtension(savefilename, ".kmz"));
            }
            File.Delete(savefilename);
            File.WriteAllText(savefilename, kmldata2);

            // Emptying pics after the archive is saved keeps this run's paths out of the next
            // archive.
            pics.Clear();
        }
    }
}
