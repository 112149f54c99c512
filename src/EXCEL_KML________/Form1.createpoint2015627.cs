/*
 * Turns the rows of dataGridView1 into KML placemarks with styles, taking column choices and style
 * defaults from the form's controls, and writes both a KMZ archive and a separate KML file. One
 * pass over the rows fills two parallel strings: kmldata, whose descriptions use
 * creatpointinnerpictureforkmz for the KMZ copy, and kmldata2, which uses creatpointinnerpicture
 * for the standalone KML. Meanwhile IconStyle gathers the style blocks that the placemarks' style
 * references name. When a category column is chosen, consecutive rows with equal category text are
 * wrapped in named Folder elements; otherwise placemarks sit directly under the Document. The
 * method works on form fields that it resets at its start and fills row by row, and on pics, whose
 * paths are zipped with the KMZ version of the KML. Files are written in a fixed order: the
 * KMZ-version KML, the archive, deletion of that KML, then the standalone KML at the same path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
        #region 创建地标方法2

        /// <summary>
        /// 创建KML并保存在文件中
        /// </summary>
        public void createpoint2015627(string savefilename)
        {
            // cantuse is read only here in this method: when it is false a notice is shown, and
            // the conversion still goes on afterwards.
            if (!cantuse)
            {
                MessageBox.Show("使用的功能有限制,注册后才能使用更多功能，目前版本支持小数度的转换，支持更多请注册，点关于可以看到注册信息");
            }
            // The convert button stays disabled while the file is built and is re-enabled on each
            // early return below and in the finally block at the end.
            this.button3.Enabled = false;
            // The try has no catch, so a bad entry, a null cell or a file error leaves the method
            // as an exception to the caller, after the finally block has run.
            try
            {
            // Convert.ToInt32 throws FormatException for text that is not a whole number, which
            // ends the call before any file is written.
            TablehasLonStart = Convert.ToInt32(this.textBox1.Text);
            // The entry is made zero-based here, and the row loops start one lower still: an entry
            // of 3 gives LonLatStartRow 2 and a first grid row index of 1.
            LonLatStartRow = Convert.ToInt32(this.textBox6.Text) - 1;

            // The combo's Text, not its SelectedIndex, is compared with "无", the entry these
            // combos use when no column is chosen; the same test is used for the other column
            // combos below.
            if (LongitudeColumncomboBox1.Text == "无")
            {
                MessageBox.Show(@"开什么完笑，地球这么大，经度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                // The finally block would also re-enable the button on this return.
                this.button3.Enabled = true;
                return;
            }
            if (LatitudeColumncomboBox1.Text == "无")
            {
                this.button3.Enabled = true;
                MessageBox.Show(@"开什么完笑，地球这么大，经纬度都没有怎么定位,请设置经度及纬度所在列，其它可根据需要转换的情况设置！");
                return;
            }

            // Each SelectedIndex from here to kindtag is used unchanged as a column index into
            // dataGridView1, so the position of an item in these combos has to equal the position
            // of its column in the grid.
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;

            // When a combo shows "无", its index is still stored here, but the per-row code checks
            // the combo's Text first and never indexes the grid with it in that case.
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

            // kindtag is the category column used to group rows into folders when comboBox1kindtag
            // does not show "无".
            kindtag = comboBox1kindtag.SelectedIndex;

            // These lists and strings are form fields that the row loops extend with Add and +, so
            // they are emptied first; without this a second conversion would carry over the
            // previous run's columns, placemarks and styles.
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
            // pointcolect collects the finished folders of the KMZ version in grouped mode;
            // clearing it keeps folders from an earlier run out of the new document.
            pointcolect.Clear();

            int i;
            int j;
            // Positions of checked items are stored as strings, for example "4" for the fifth
            // item. pointdescriptionarray and htmltablelist are later read back with
            // Convert.ToInt32 and used as grid column indexes, which ties each item's position to
            // a grid column.
            for (i = 0; i < IconNameColumns.Items.Count; i++)
            {
                if (IconNameColumns.GetItemChecked(i))
                {
                    pointnamearray.Add(i.ToString());
                }

            }

            // Checked columns here supply the header:value lines of each description.
            for (i = 0; i < IconInnerTextColumns.Items.Count; i++)
            {
                if (IconInnerTextColumns.GetItemChecked(i))
                {
                    pointdescriptionarray.Add(i.ToString());
                }

            }

            // Positions of checked picture columns go into pointpicturearray.
            for (i = 0; i < IconInnerImageColumns.Items.Count; i++)
            {
                if (IconInnerImageColumns.GetItemChecked(i))
                {
                    pointpicturearray.Add(i.ToString());
                }

            }

            /*取出 htmltable的序列号*/
            for (i = 0; i < this.checkedListBoxTable.Items.Count; i++)
            {
                // Each checked column's cell text is later passed through Excel2Html and appended
                // to the description.
                if (this.checkedListBoxTable.GetItemChecked(i))
                {
                    htmltablelist.Add(i.ToString());
                }

            }

            // targetexcelname selections are gathered into targetexcellist in the same string
            // form.
            for (i = 0; i < this.targetexcelname.Items.Count; i++)
            {
                if (this.targetexcelname.GetItemChecked(i))
                {
                    targetexcellist.Add(i.ToString());
                }

            }

            // Grouped mode: with a category column chosen, placemarks are wrapped in folders; the
            // else branch lists them without folders.
            if (this.comboBox1kindtag.Text != "无")
            {
                // The first folder's name comes from the start row of the category column.
                temp1 = dataGridView1[kindtag, LonLatStartRow - 1].Value.ToString();
                // Local builder for the standalone KML's folders; the KMZ version's folders go
                // into the pointcolect field, so both documents keep the same folder layout with
                // different description pictures.
                System.Text.StringBuilder pointcolect2 = new System.Text.StringBuilder();
                // This loop stops one row before RowCount, so the grid's last row is not read in
                // grouped mode, while the flat loop below reads up to RowCount.
                for (i = LonLatStartRow - 1; i < dataGridView1.RowCount - 1; i++)
                {
                    // A folder closes as soon as the category text changes, so rows of one
                    // category must sit next to each other; a category that comes back later opens
                    // a second folder with the same name. A null category cell throws here.
                    if (dataGridView1[kindtag, i].Value.ToString() == temp1)
                    {
                        // The longitude and latitude cells are checked for null. A null cell in any
                        // other chosen column throws when ToString is called.
                        if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LatitudeColumn, i].Value != null)
                        {
                            // A row whose coordinates are present but blank adds no placemark, yet
                            // the description reset and style steps after this block still run for
                            // it.
                            if (dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                            {

                                // placemarkname together with the row index i makes up every per-row
                                // style id below. The styleUrl text in yyfg has to match those ids
                                // exactly.
                                placemarkname = creatpointname(i);
                                //处理styleUrl标签////////////////////////////////////////////////

                                if (IsShareIconMode == false)
                                {
                                    // In highlight mode a placemark names the pair style built
                                    // from its normal and highlight styles; otherwise it names its
                                    // own normal style directly.
                                    if (isHightlightMode)
                                    {
                                        if (checkBoxXmlStyle.Checked)
                                        {
                                            // In XML-style mode the id comes from the
                                            // comboBoxPairStyletag column, while the style XML
                                            // itself comes from the comboBoxPairStyle column; the
                                            // id cell must name an id present in that XML.
                                            yyfg = dataGridView1[comboBoxPairStyletag.SelectedIndex, i].Value.ToString();
                                        }
                                        else
                                        {
                                            // For placemarkname "P" on row index 5 this gives
                                            // "P5号塔", the id given to the pair style further down.
                                            yyfg = placemarkname + i.ToString() + "号塔";
                                        }
                                    }
                                    else
                                    {
                                        // Without highlight the id is the row's normal style, e.g.
                                        // "P5号塔正常", built at the end of this row's style steps.
                                        yyfg = placemarkname + i.ToString() + "号塔正常";
                                    }

                                }
                                else
                                {
                                    // The shared id "ABC" matches the single style built later
                                    // when ShareIconCheckedBox is checked; yyfg is picked by
                                    // IsShareIconMode instead, so the two settings have to agree
                                    // for the reference to resolve.
                                    yyfg = "ABC";

                                }

                                // kmldata and kmldata2 get the same placemark opening; they differ
                                // only in the picture HTML placed at the start of the description.
                                kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                                kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;

                                for (j = 0; j < pointdescriptionarray.Count; j++)
                                {
                                    // Each chosen description column adds "<hr>" + header + ":" +
                                    // cell + "</hr>"; a header "Height" with cell "35" gives
                                    // "<hr>Height:35</hr>". A null header or cell in a chosen
                                    // column throws.
                                    description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString() + "</hr>";

                                }

                                for (j = 0; j < htmltablelist.Count; j++)
                                {

                                    // Each chosen table column's cell text is turned into HTML by
                                    // Excel2Html and appended after the header:value lines.
                                    description = description + this.Excel2Html(dataGridView1[Convert.ToInt32(htmltablelist[j]), i].Value.ToString());

                                }

                                // The advertisement text is added unless the copy is registered
                                // and checkBox1 is checked.
                                if (isreg == false)
                                {
                                    description = description + Environment.NewLine + advertisement;
                                }
                                else if (!this.checkBox1.Checked)
                                {
                                    description = description + Environment.NewLine + advertisement;
                                }

                                // The coordinate conversion is picked by the first checked box
                                // among checkBox5DMS, PTKcheckBox5 and RTKcheckBox5; with none
                                // checked the cells are written as they are. Longitude comes
                                // first, as KML expects "lon,lat".
                                if (this.checkBox5DMS.Checked)
                                {
                                    // The placemark is laid out as picture HTML, "<br>",
                                    // description, the style reference yyfg, then the converted
                                    // longitude and latitude joined by a comma.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                    // kmldata2 repeats the same text with creatpointinnerpicture
                                    // in place of creatpointinnerpictureforkmz, and the conversion
                                    // is run again on the same cells.
                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                }
                                else if (PTKcheckBox5.Checked)
                                {
                                    // PTKdmf2d is used only when checkBox5DMS is unchecked.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                                }
                                else if (RTKcheckBox5.Checked)
                                {
                                    // RTKdmf2d is used only when both checkBox5DMS and
                                    // PTKcheckBox5 are unchecked.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;

                                }
                                else
                                {
                                    // With no conversion the cell text goes into the coordinates
                                    // unchanged, so it must already be in decimal degrees.
                                    kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;

                                    kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                                }

                            }
                            // description is a form field built up with +, so it is emptied after
                            // each row; this line sits outside the blank-coordinate test and runs
                            // for every row that passed the null test.
                            description = "";


                            // Each style value below follows one pattern: with "无" the form's own
                            // control supplies it, otherwise the row's cell does, and a blank cell
                            // falls back to the control.
                            if (NormalIconColorcomboBox7.Text == "无")
                            {
                                // The colour button's BackColor is turned into text by ToHexColor.
                                NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                            }
                            else
                            {
                                if (dataGridView1[NormalIconColor, i].Value.ToString().Trim() != "")
                                {
                                    if (checkBox5.Checked)
                                    {
                                        // With checkBox5 checked, the cell holds a level number
                                        // that getColorFromLevelNumber turns into the colour text.
                                        NormalIconColord = getColorFromLevelNumber(dataGridView1[NormalIconColor, i].Value.ToString());
                                    }
                                    else
                                    {
                                        // Without checkBox5 the cell text is used as the colour
                                        // directly, so it has to be in the form the style writer
                                        // expects.
                                        NormalIconColord = dataGridView1[NormalIconColor, i].Value.ToString();
                                    }
                                }
                                else
                                {
                                    NormalIconColord = ToHexColor(NormalIconColorButton8.BackColor);
                                }
                            }


                            if (NormalIconScalcomboBox6.Text == "无")
                            {
                                // With no scale column the NormalIconScale spinner value is used
                                // for every row.
                                NormalIconScald = NormalIconScale.Value.ToString();
                            }
                            else
                            {
                                if (dataGridView1[NormalIconScal, i].Value.ToString().Trim() != "")
                                {
                                    if (checkBox6.Checked)
                                    {
                                        // With checkBox6 checked the scale grows with the cell
                                        // value: base + cell / numericUpDown8 * numericUpDown6.
                                        // Base 1, cell 50, numericUpDown8 100 and numericUpDown6 2
                                        // give 1 + 50 / 100 * 2 = 2. A numericUpDown8 of 0 throws
                                        // DivideByZeroException and non-numeric text throws
                                        // FormatException.
                                        NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
                                    }
                                    else
                                    {
                                        // Without checkBox6 the cell text is the scale as it
                                        // stands.
                                        NormalIconScald = dataGridView1[NormalIconScal, i].Value.ToString();
                                    }

                                }
                                else
                                {
                                    if (checkBox6.Checked)
                                    {
                                        // A blank cell gives scale "0.0" when scaling by value,
                                        // but the spinner value when not.
                                        NormalIconScald = "0.0";
                                    }
                                    else
                                    {
                                        NormalIconScald = NormalIconScale.Value.ToString();
                                    }
                                }
                            }


                            if (NormalIconHrefcomboBox5.Text == "无")
                            {
                                // The icon path is the Tag of NormalIcon's background image; both
                                // the image and its Tag must be set, or this throws.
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


                            // Label colour follows the icon colour pattern without the
                            // level-number option.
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

                            // A chosen label scale column only decides between two values: with
                            // checkBox6 checked a non-blank cell gives NormalLabelScale and a
                            // blank one "0.0"; the cell's number itself is not used.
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
                                    // Without checkBox6 the label scale column has no effect on
                                    // the value.
                                    NormalLabelScald = NormalLabelScale.Value.ToString();
                                }

                            }



                            // The highlight values follow the same pattern as the normal ones, but
                            // cell values are always taken as they stand, with no level-number
                            // colour or checkBox6 scaling.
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

                            if (HighlightIconScalecomboBox8.Text == "无")
                            {
                                // HiglightIconScal is the form's default highlight icon scale.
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


                            if (HighlightIconHrefcomboBox4.Text == "无")
                            {
                                // As for the normal icon, HiglightIcon's background image Tag
                                // supplies the default path.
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


                            // In shared-icon mode IconStyle is replaced on every row with the same
                            // single "ABC" style, so the document ends up with exactly one style.
                            if (ShareIconCheckedBox.Checked)
                            {
                                // The shared style takes every value from the form controls, never
                                // from a row, so the per-row values worked out above do not reach
                                // it.
                                if (this.isHightlightMode)
                                {
                                    // creatpointarraystyle gets the normal icon colour, scale and
                                    // path, the normal label colour and scale, then the same five
                                    // highlight values, all under id "ABC".
                                    IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                                }
                                else
                                {
                                    // Without highlight only the five normal values go into the
                                    // "ABC" style.
                                    IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                                }
                            }
                            else
                            {
                                // Per-row styles are appended, so outside XML-style mode IconStyle
                                // grows by one block per row without highlight and by three with
                                // it.
                                if (this.isHightlightMode)
                                {
                                    if (this.checkBoxXmlStyle.Checked == false)
                                    {
                                        // Highlight mode writes three styles for each row. The
                                        // first, id placemarkname+i+"号塔", pairs the other two, which
                                        // are the "正常" normal and "高亮" highlight styles. The pair
                                        // id is what yyfg points to.
                                        IconStyle = IconStyle + creatzdyiconfrom(placemarkname + i.ToString() + "号塔") + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);
                                    }
                                    else
                                    {
                                        // In XML-style mode the cells hold ready-made style XML.
                                        // The substring test skips a block that is already in
                                        // IconStyle, so rows sharing a style add it only once.
                                        if (IconStyle.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()) == false)
                                        {
                                            // Cells are appended as raw text, so they must hold
                                            // complete style elements for the document to parse.
                                            IconStyle += dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                                        }

                                        // The normal style XML comes from the comboBoxNormalStyrl
                                        // column and the highlight style XML from the
                                        // comboBoxHightligtStyle column.
                                        if (IconStyle.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()) == false)
                                        {
                                            IconStyle += dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();
                                        }
                                        if (IconStyle.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()) == false)
                                        {
                                            IconStyle += dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();
                                        }
                                    }

                                }
                                else
                                {
                                    // One normal style per row, with the id "…号塔正常" that yyfg
                                    // names when highlight is off.
                                    IconStyle = IconStyle + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The category changed: the gathered placemarks are wrapped in a Folder
                        // for the previous category and the next folder's name is taken from this
                        // row, which is then read again into that folder.
                        kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                        // pointcolect2 receives the standalone version of the closed folder under
                        // the same name.
                        pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");
                        // The next folder is named after the row that ended the previous one.
                        temp1 = dataGridView1[kindtag, i].Value.ToString();
                        // pointcolect receives the KMZ version of the closed folder.
                        pointcolect.Append(kmldata);
                        // Setting both strings to null starts the next folder empty, since C#
                        // string concatenation treats null as an empty string.
                        kmldata = null;
                        kmldata2 = null;
                        // Stepping back one lets the loop's i++ land on this same row again, now
                        // matching temp1, so its placemark goes into the new folder. With
                        // categories A, A, B from index 1: rows 1 and 2 go to folder A, row 3
                        // closes A, i becomes 2, then 3 again and is added to B.
                        i--;

                    }
                }
                // The loop ends with the last folder still open, so it is closed here; if the loop
                // read no row, this still yields one empty folder named temp1.
                kmldata = "<Folder><name>" + temp1 + "</name>" + kmldata + "</Folder>";
                pointcolect2.Append("<Folder><name>" + temp1 + "</name>" + kmldata2 + "</Folder>");

                pointcolect.Append(kmldata);
                // kmldata3 is the KMZ version: the document name from saveFileDialog1.FileName
                // without extension, every style in IconStyle, then all folders. The name is taken
                // from the dialog, not from savefilename.
                kmldata3 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) +
                    "</name>" + IconStyle + pointcolect.ToString() + "</Document></kml>";
                // kmldata2 now becomes the standalone document, with the same header and styles
                // and the folders from pointcolect2.
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) +
                    "</name>" + IconStyle + pointcolect2.ToString() + "</Document></kml>";


                // The extension test is case-sensitive: "map.KML" becomes "map.KML.kml", while
                // "map" becomes "map.kml".
                if (Path.GetExtension(savefilename) != ".kml")
                {
                    savefilename += ".kml"; 
                }

                // The KMZ version is written first, under the name that will later hold the
                // standalone version.
                File.WriteAllText(savefilename, kmldata3);
                // Adding the KML to pics puts it into the archive along with whatever paths pics
                // already holds.
                pics.Add(savefilename);

                Ionic.Zip.ZipFile kmz = new Ionic.Zip.ZipFile();


                //files是KMZ 中 图片资料所在的目录名称 ， pi是里面的文件名称
                IEnumerable<string> pi = pics.OfType<string>();
                // OfType keeps the string entries of pics, and AddFiles places each of those paths
                // under the archive folder "files", the KML included.
                kmz.AddFiles(pi, "files");
                // The archive takes the KML path with its extension changed, so "map.kml" gives
                // "map.kmz" beside it.
                kmz.Save(System.IO.Path.ChangeExtension(savefilename, ".kmz"));
                // The KMZ version of the KML is deleted once the archive has been saved.
                File.Delete(savefilename);//删除 kml文件
                // The same path now receives the standalone version, so the caller ends with
                // map.kmz and map.kml side by side.
                File.WriteAllText(savefilename, kmldata2);

                // pics is emptied so paths from this run do not carry into the next archive.
                pics.Clear();

            }
            else
            {
                // Flat mode: rows from the start index to the last grid row are read, and
                // placemarks are listed straight under the Document.
                for (i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
                {

                    // The conditions short-circuit, so the longitude and latitude null tests guard
                    // the ToString calls that follow them.
                    if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LatitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "")
                    {

                        // From here each row is handled as in grouped mode, but the description
                        // reset and style steps run only for rows with non-blank coordinates.
                        placemarkname = creatpointname(i);
                        //处理styleurl对应的

                        if (IsShareIconMode == false)
                        {

                            // yyfg is chosen the same way as in grouped mode, and again has to
                            // match an id that the style steps below put into IconStyle.
                            if (this.isHightlightMode)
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
                        {
                            yyfg = "ABC";
                        }

                        // Both strings open the placemark alike; the picture HTML is the only
                        // difference between them.
                        kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                        kmldata2 = kmldata2 + conplacemarkname + placemarkname + condescriptiontxt;

                        // Header:value lines are built as in grouped mode; a null cell in a chosen
                        // column throws.
                        for (j = 0; j < pointdescriptionarray.Count; j++)
                        {

                            description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString() + "</hr>";
                        }



                        for (j = 0; j < htmltablelist.Count; j++)
                        {

                            description = description + this.Excel2Html(dataGridView1[Convert.ToInt32(htmltablelist[j]), i].Value.ToString());

                        }

                        // Same advertisement rule: it is left out only when registered and
                        // checkBox1 is checked.
                        if (isreg == false)
                        {
                            description = description + Environment.NewLine + advertisement;
                        }
                        else
                        {
                            if (!this.checkBox1.Checked)
                            {
                                description = description + Environment.NewLine + advertisement;
                            }
                        }



                        // Conversion precedence is DMS, then PTK, then RTK, then raw cell text.
                        if (this.checkBox5DMS.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;


                        }
                        else if (RTKcheckBox5.Checked)
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + this.RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + this.RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + pointcoordend;
                        }
                        else
                        {
                            kmldata = kmldata + cdatahead + creatpointinnerpictureforkmz(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                            kmldata2 = kmldata2 + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                        }
                        // Cleared per row so the next placemark's description starts empty.
                        description = "";


                        // The style value rules repeat those of grouped mode for each value.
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
                                    // Same scaling as in grouped mode: base 1, cell 30,
                                    // numericUpDown8 60 and numericUpDown6 4 give 1 + 30 / 60 * 4
                                    // = 3.
                                    NormalIconScald = (NormalIconScale.Value + decimal.Parse(dataGridView1[NormalIconScal, i].Value.ToString()) / numericUpDown8.Value * numericUpDown6.Value).ToString();
                                }
                                else
                                {
                                    // Here the cell text is trimmed before use as the scale.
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
                        }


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

                        // As in grouped mode, the label scale cell only chooses between
                        // NormalLabelScale and "0.0".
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



                        // Highlight values use cell text as it stands, with the highlight controls
                        // as fallback.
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


                        // Shared mode overwrites IconStyle with the one "ABC" style on every row.
                        if (ShareIconCheckedBox.Checked)
                        {
                            // Same "ABC" style built from the controls as in grouped mode.
                            if (this.isHightlightMode)
                            {
                                IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor), HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(), ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                            }
                            else
                            {
                                IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(), NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor), NormalLabelScale.Value.ToString());
                            }

                        }
                        else
                        {
                            if (this.isHightlightMode)
                            {
                                if (this.checkBoxXmlStyle.Checked == false)
                                {
                                    // Three blocks per row: the pair id "…号塔" that yyfg names,
                                    // then its normal and highlight styles.
                                    IconStyle = IconStyle + creatzdyiconfrom(placemarkname + i.ToString() + "号塔") + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald) + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔高亮", HighlightIconColord, HighlightIconScaled, HighlightIconHrefd, HighlightLabelColord, HighlightLabelScaled);

                                }
                                else
                                {
                                    // Style XML from the cells is appended only if the same text
                                    // is not already in IconStyle.
                                    if (IconStyle.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()) == false)
                                    {
                                        IconStyle += dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                                    }

                                    if (IconStyle.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()) == false)
                                    {
                                        IconStyle += dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();
                                    }
                                    if (IconStyle.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()) == false)
                                    {
                                        IconStyle += dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();
                                    }
                                }
                            }
                            else
                            {
                                // One normal style per row, matching yyfg when highlight and
                                // sharing are off.
                                IconStyle = IconStyle + this.creatzdyplacemarkstyle(placemarkname + i.ToString() + "号塔正常", NormalIconColord, NormalIconScald, NormalIconHrefd, NormalLabelColord, NormalLabelScald);
                            }

                        }
                    }
                }


                // The placemark text is wrapped into the KMZ version of the document: header and
                // name, every style in IconStyle, then the placemarks.
                kmldata = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata + "</Document></kml>";
                // kmldata2 becomes the standalone document with the same header and styles.
                kmldata2 = kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + IconStyle + kmldata2 + "</Document></kml>";


                // ".KML" in another case still gets ".kml" appended.
                if (Path.GetExtension(savefilename) != ".kml")
                {
                    savefilename += ".kml"; 
                }



                // Write, add to pics, zip, delete, then rewrite follows the same order as in
                // grouped mode.
                File.WriteAllText(savefilename, kmldata);
                pics.Add(savefilename);

                Ionic.Zip.ZipFile kmz = new Ionic.Zip.ZipFile();


                // files是KMZ 中 图片资料所在的目录名称 ， pi是里面的文件名称

                IEnumerable<string> pi = pics.OfType<string>();

                // Every string entry of pics, the KML included, goes under "files" in the archive.
                kmz.AddFiles(pi, "files");

                // The archive is written next to the KML with the extension .kmz.
                kmz.Save(System.IO.Path.ChangeExtension(savefilename, ".kmz"));

                File.Delete(savefilename);//删除 kml文件

                // The standalone version replaces the deleted KMZ version at savefilename.
                File.WriteAllText(savefilename, kmldata2);
                // Cleared so paths do not carry into the next archive.
                pics.Clear();

            }
            }
            finally
            {
                // The button is re-enabled however the method ends, also when an entry or a cell
                // makes it throw.
                this.button3.Enabled = true;
            }
        }
        #endregion
    }
}
