/*
 * Builds a KML document of line placemarks from the rows of dataGridView1 and writes it to the
 * chosen path. The method first copies column choices and style settings from the form's controls
 * into shared fields and clears the output buffers. It then runs each of three independent modes
 * whose flag is on: consecutive rows joined into segments, one coordinate-string column per row,
 * or start and end columns on the same row. Each mode appends placemark text to linecolcet and
 * style text to linestyletxt. The file is written as header, name, styles, placemarks and closing
 * tag, and the style and placemark text is returned.
 */
using System;
using System.ServiceModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections;

using Excel = Microsoft.Office.Interop.Excel;
using EARTHLib;


using Ionic.Zip;

using System.Management;
using 读取EXCEL;




namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {
                          #region 创建线的kml

                          /// <summary>
                          /// The mode flags isSameColumn, isinsamexls and isSameRow are only read
                          /// here, so they must be set before the call. Because the flags are
                          /// checked one after another rather than as alternatives, placemarks from
                          /// several modes can end up in one file. The return value holds styles
                          /// and placemarks without the header or the closing Document tag.
                          /// </summary>
                          public string createline2015627noxmlheader(string savepath)
                          {
                              // When cantuse is false, nothing below runs and no file is written.
                              // The return value is whatever linestyletxt and linecolcet still
                              // hold from an earlier run, because they are cleared only further
                              // down.
                              if (cantuse==false)
                              {
                                  // Shows a notice that the feature needs registration before it
                                  // can be used.
                                  MessageBox.Show("限止使用此功能,注册后才能使用");
                                  return linestyletxt + linecolcet;
                              }
                              // button4 is enabled again only after the file is written. It
                              // therefore stays off during the run, and it also stays off if any
                              // later step throws.
                              this.button4.Enabled = false;
                              // Convert.ToInt32 throws a FormatException when textBox1 or textBox6
                              // holds text that is not a whole number.
                              TablehasLonStart = Convert.ToInt32(this.textBox1.Text);//首行行坐标
                              // The value is kept one below the typed row number. Each loop below
                              // subtracts one more to get its first grid row index.
                              LonLatStartRow = Convert.ToInt32(this.textBox6.Text) - 1;//经纬首点行定位，在数据行中定位出经度和纬度所在的行
                              // Each SelectedIndex is used directly as a dataGridView1 column
                              // index. The combo boxes must therefore list the columns in the
                              // grid's order.
                              LongitudeColumn = this.LongitudeColumncomboBox1.SelectedIndex;//经度
                              LatitudeColumn = this.LatitudeColumncomboBox1.SelectedIndex;//纬度
                              // These end-point columns are read only by the same-row mode.
                              endLongitudeColumn = this.LongitudeColumncomboBox2.SelectedIndex;//经度
                              endLatitudeColumn = this.LatitudeColumncomboBox2.SelectedIndex;//纬度
                              NormalIconColor = this.NormalIconColorcomboBox7.SelectedIndex;//图标颜色
                              NormalIconScal = this.NormalIconScalcomboBox6.SelectedIndex;//图标比例
                              NormalIconHref = NormalIconHrefcomboBox5.SelectedIndex;
                              HighlightIconColor = this.HighlightIconColorcomboBox9.SelectedIndex;
                              HighlightIconScale = HighlightIconScalecomboBox8.SelectedIndex;
                              HighlightIconHref = HighlightIconHrefcomboBox4.SelectedIndex;
                              NormalLabelScal = NormalLabelScalcomboBox3.SelectedIndex;
                              NormalLabelColor = this.NormalLabelColorcomboBox1.SelectedIndex;

                              HighlightLabelScale = this.HighlightLabelScalecomboBox10.SelectedIndex;
                              HighlightLabelColor = this.HighlightLabelColorcomboBox11.SelectedIndex;


                              // These indexes are used only when the matching combo box text is
                              // not "无". In that case each row's own cell supplies the value.
                              NormalLineColor = NormalLineColorcomboBox13.SelectedIndex;
                              NormalLineScale = NormalLineScalecomboBox12.SelectedIndex;

                              HighlightLineColor = HighlightLineColorcomboBox15.SelectedIndex;
                              HighlightLineScale = HightlightLineScalecomboBox14.SelectedIndex;

                              LineHight = comboBoxLineHight.SelectedIndex;

                              // LonLatColumn is the single column that holds a whole coordinate
                              // string per row. Only the coordinate-string mode reads it.
                              LonLatColumn = comboBox1LonLatarray.SelectedIndex;
                              LineHightMode = comboBox1LineMode.SelectedIndex;
                              // The three lists are rebuilt on every call, so checks from a
                              // previous run do not carry over.
                              pointnamearray.Clear();
                              pointdescriptionarray.Clear();
                              pointpicturearray.Clear();
                              // All output buffers start empty. Without this reset, placemarks and
                              // styles would pile up across repeated runs.
                              kmldata = "";
                              linecolcet = "";
                              linestyletxt = "";
                              sameicon = true;

                              // A checked item's position i is stored as a string and later turned
                              // back into a grid column index. This only works if the checked
                              // lists hold the columns in grid order.
                              for (int i = 0; i < IconNameColumns.Items.Count; i++)
                              {
                                  if (IconNameColumns.GetItemChecked(i))
                                  {
                                      pointnamearray.Add(i.ToString());
                                  }

                              }
                              // The positions collected here choose which columns are written into
                              // each placemark's description.
                              for (int i = 0; i < this.IconInnerTextColumns.Items.Count; i++)
                              {
                                  if (IconInnerTextColumns.GetItemChecked(i))
                                  {
                                      pointdescriptionarray.Add(i.ToString());
                                  }
                              }
                              for (int i = 0; i < this.IconInnerImageColumns.Items.Count; i++)
                              {
                                  if (IconInnerImageColumns.GetItemChecked(i))
                                  {
                                      pointpicturearray.Add(i.ToString());
                                  }
                              }
                                // An unregistered user's advertisement text is put in first. Only
                                // the coordinate-string mode keeps it, and only on its first
                                // placemark, because the other two modes reset description before
                                // each row.
                                string description = "";
                                if (isreg==false)
                                {
                                    description += advertisement;
                                }

                                // Segment mode reads only form controls for altitude mode, height
                                // and style. Per-row colour, width, height and mode columns are
                                // not used here.
                                if (isSameColumn == true)
                                {
                                    // The start index is the 1-based row typed in textBox6 minus
                                    // two, because LonLatStartRow already subtracts one. For example, 3
                                    // in textBox6 gives row index 1. The bound RowCount - 2 keeps
                                    // i + 1 inside the grid, because each segment joins row i to
                                    // row i + 1. The last row therefore only ever appears as an
                                    // end point.
                                    for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount - 2; i++)
                                    {
                                        // A segment is only made when row i has a non-blank
                                        // longitude and the next row a non-blank longitude and
                                        // latitude. A gap in the data therefore ends one chain,
                                        // and the following rows start a new one.
                                        if (this.dataGridView1[this.LongitudeColumn, i].Value != null && this.dataGridView1[this.LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LongitudeColumn, i + 1].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i + 1].Value.ToString().Trim() != "")
                                        {
                                            // In this mode the description is rebuilt for every
                                            // segment. Any advertisement text set before the modes is
                                            // dropped here.
                                            description = "";
                                            for (int j = 0; j < pointdescriptionarray.Count; j++)
                                            {
                                                // Each chosen column adds its header text and the
                                                // value from row i, XML-escaped, wrapped in hr tags.
                                                description += "<hr>" + System.Security.SecurityElement.Escape(this.dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                                            }
                                            if (checkBox5DMS.Checked == true)
                                            {
                                                // Each segment is named "start到end" from the two
                                                // rows' names. All segments point at the one shared
                                                // style "#lineshare", defined after the modes. Both
                                                // end points get the same height from
                                                // LineHightNumbericUpdown.
                                                kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + condescriptiontxt + description + "</description><styleUrl>#lineshare" + "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + this.LineModecomboBox1.Text + linemodend + dmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value + " " + dmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value + lineplaceend;
                                            }
                                            else if (PTKcheckBox5.Checked == true)
                                            {
                                                // This branch is reached only when checkBox5DMS is
                                                // unchecked. PTK is tested before RTK, so with both
                                                // boxes checked PTKdmf2d wins.
                                                kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + condescriptiontxt + description + "</description><styleUrl>#lineshare" + "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + this.LineModecomboBox1.Text + linemodend + PTKdmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value + " " + PTKdmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value + lineplaceend;
                                            }
                                            else if (RTKcheckBox5.Checked == true)
                                            {
                                                // RTKdmf2d is applied separately to each of the four
                                                // coordinate values of the segment.
                                                kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + condescriptiontxt + description + "</description><styleUrl>#lineshare" + "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + this.LineModecomboBox1.Text + linemodend + RTKdmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value + " " + RTKdmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value + lineplaceend;
                                            }
                                            else
                                            {
                                                // With none of the three boxes checked, the cell
                                                // text is copied as is. It must therefore already be
                                                // a plain number in the form KML expects.
                                                kmldata = conplacemarkname + creatpointname(i) + "到" + creatpointname(i + 1) + condescriptiontxt + description + "</description><styleUrl>#lineshare" + "</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + this.LineModecomboBox1.Text + linemodend + this.dataGridView1[LongitudeColumn, i].Value.ToString() + "," + this.dataGridView1[LatitudeColumn, i].Value.ToString() + "," + this.LineHightNumbericUpdown.Value + " " + dataGridView1[LongitudeColumn, i + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, i + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value + lineplaceend;
                                            }
                                            // kmldata holds only the latest placemark. linecolcet
                                            // collects every placemark across all modes.
                                            linecolcet += kmldata;
                                        }

                                    }

                                }
                                // The description is not cleared before this loop. When the user
                                // is unregistered, the first row's description therefore starts
                                // with the advertisement text set before the modes. It is cleared
                                // after each row.
                                if (isinsamexls == true)
                                {
                                    // Each row stands alone in this mode, so the loop runs through
                                    // the last grid row. No following row is needed.
                                    for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount; i++)
                                    {
                                        // Rows whose coordinate cell is null or blank are skipped.
                                        // The null test comes first, so ToString is never called
                                        // on a null value of this column.
                                        if (this.dataGridView1[LonLatColumn, i].Value != null && this.dataGridView1[LonLatColumn, i].Value.ToString().Trim() != "")
                                        {
                                            for (int j = 0; j < pointdescriptionarray.Count; j++)
                                            {
                                                description += "<hr>" + System.Security.SecurityElement.Escape(this.dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                                            }
                                            // When the combo box shows "无", the colour comes from
                                            // the button's BackColor through ToHexColor and is the
                                            // same for every row. Otherwise the row's cell text in
                                            // the chosen column is used unchanged.
                                            if (this.NormalLineColorcomboBox13.Text == "无")
                                            {
                                                NormalLineColord = this.ToHexColor(NormalLineColorButton8.BackColor);
                                            }
                                            else
                                            {
                                                NormalLineColord = this.dataGridView1[NormalLineColor, i].Value.ToString();
                                            }
                                            // Line width follows the same rule. Either the numeric
                                            // box value is used for all rows, or each row's cell
                                            // is used.
                                            if (this.NormalLineScalecomboBox12.Text == "无")
                                            {
                                                NormalLineScaled = this.NormalLineScalnumericUpDown6.Value.ToString();
                                            }
                                            else
                                            {
                                                NormalLineScaled = this.dataGridView1[NormalLineScale, i].Value.ToString();
                                            }


                                            // The highlight colour and width below use the same
                                            // "无" test, but draw on their own buttons and numeric
                                            // box.
                                            if (this.HighlightLineColorcomboBox15.Text == "无")
                                            {
                                                HighlightLineColord = this.ToHexColor(HighLightLineColorbutton9.BackColor);
                                            }
                                            else
                                            {
                                                HighlightLineColord = this.dataGridView1[HighlightLineColor, i].Value.ToString();
                                            }
                                            if (HightlightLineScalecomboBox14.Text == "无")
                                            {
                                                HighlightLineScaled = this.HighlighLineScalnumericUpDown8.Value.ToString();
                                            }
                                            else
                                            {
                                                HighlightLineScaled = dataGridView1[HighlightLineScale, i].Value.ToString();
                                            }

                                            // LineHightd is not put into the text directly in this
                                            // mode. It is later used to replace zero altitudes in
                                            // the coordinates.
                                            if (comboBoxLineHight.Text == "无")
                                            {
                                                LineHightd = this.LineHightNumbericUpdown.Value.ToString();
                                            }
                                            else
                                            {
                                                LineHightd = this.dataGridView1[LineHight, i].Value.ToString();
                                            }
                                            // The altitude mode text is written between
                                            // conaltitudemode and linemodend. It comes either from
                                            // LineModecomboBox1 or from the row's cell.
                                            if (comboBox1LineMode.Text == "无")
                                            {
                                                LineHightModed = this.LineModecomboBox1.Text;
                                            }
                                            else
                                            {
                                                LineHightModed = this.dataGridView1[LineHightMode, i].Value.ToString();
                                            }
                                            // With checkBoxXmlStyle unchecked, one style is
                                            // generated per row from the colours and widths
                                            // resolved above. For example, grid row 4 gets the id
                                            // "linestyle4", so the ids in this mode never repeat.
                                            if (checkBoxXmlStyle.Checked == false)
                                            {
                                                linestyleurl = "linestyle" + i.ToString();
                                                // linestyleurl is set without a leading "#". The
                                                // placemark text below places it right after
                                                // descriptionconid.
                                                linestyletxt += cr.creatlinearraystyle("linestyle" + i.ToString(), NormalLineColord, NormalLineScaled, HighlightLineColord, HighlightLineScaled);
                                            }
                                            else
                                            {

                                                // With checkBoxXmlStyle checked, the style reference
                                                // and the style XML are taken as ready-made text
                                                // from three grid columns.
                                                linestyleurl = dataGridView1[comboBoxPairStyletag.SelectedIndex, i].Value.ToString();
                                                // The Contains test adds each distinct style text
                                                // only once. For example, ten rows sharing one pair
                                                // style add it a single time. A text already found
                                                // inside a longer, earlier appended text is skipped
                                                // as well.
                                                if (linestyletxt.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()) == false)
                                                {
                                                    linestyletxt += dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                                                }
                                                // The normal and highlight style texts are
                                                // deduplicated in the same way as the pair style.
                                                if (linestyletxt.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()) == false)
                                                {
                                                    linestyletxt += dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();


                                                }
                                                if (linestyletxt.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()) == false)
                                                {
                                                    linestyletxt += dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();


                                                }
                                            }

                                            // The order here differs from the segment mode. When
                                            // checkBox5DMS is unchecked, the raw string is used
                                            // even if PTK or RTK is checked. PTK and RTK
                                            // conversion therefore applies only when DMS is also
                                            // checked.
                                            if (checkBox5DMS.Checked == false)
                                            {
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + this.LineHightModed + linemodend + this.dataGridView1[LonLatColumn, i].Value.ToString() + lineplaceend;

                                            }
                                            else if (PTKcheckBox5.Checked == true)
                                            {
                                                // PTKdmf2d receives the whole coordinate string of
                                                // the row here, not a single number.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + this.LineHightModed + linemodend + PTKdmf2d(this.dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                                            }
                                            else if (RTKcheckBox5.Checked == true)
                                            {
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + this.LineHightModed + linemodend + RTKdmf2d(this.dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                                            }
                                            else
                                            {
                                                // Reached when only checkBox5DMS is checked among
                                                // the three. dmf2d is then applied to the entire
                                                // coordinate string.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + this.LineHightModed + linemodend + dmf2d(this.dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                                            }
                                            // Every zero altitude (",0" before a space or the
                                            // closing tag) in the coordinates is replaced by the
                                            // line height. For example, "116.1,39.9,0 116.2,39.95,0"
                                            // with height 50 becomes "116.1,39.9,50
                                            // 116.2,39.95,50". Name, description, ",0.5" and
                                            // ",05" are left as they are.
                                            int coordstart = kmldata.LastIndexOf(linemodend);
                                            // LastIndexOf finds the last linemodend. This keeps
                                            // the replacement in the coordinate part even if the
                                            // same text appears earlier, for example inside the
                                            // description.
                                            kmldata = kmldata.Substring(0, coordstart) + System.Text.RegularExpressions.Regex.Replace(kmldata.Substring(coordstart), ",0(?=\\s|<)", "," + this.LineHightd);
                                            // Clearing here gives every row after the first a
                                            // description built only from its own columns.
                                            description = "";
                                            linecolcet += kmldata;
                                            
                                        }
                                    }
                                }
                                // Same-row mode draws one two-point line per row, from the start
                                // columns to the end columns. No neighbouring row is read.
                                if (isSameRow == true)
                                {
                                    // As in the coordinate-string mode, the loop runs through the
                                    // last row, because each line is complete within one row.
                                    for (int i = this.LonLatStartRow - 1; i < this.dataGridView1.RowCount; i++)
                                    {
                                        // Only the start longitude is tested for null. The other
                                        // three cells are tested only for blank text after Trim.
                                        if (this.dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[endLongitudeColumn, i].Value.ToString().Trim() != "" && dataGridView1[endLatitudeColumn, i].Value.ToString().Trim() != "")
                                        {
                                            // Resetting here drops the advertisement text and any
                                            // text left from the row before.
                                            description = "";
                                            for (int j = 0; j < pointdescriptionarray.Count; j++)
                                            {
                                                description += "<hr>" + System.Security.SecurityElement.Escape(this.dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                                            }
                                            // Colour, width, height and altitude mode are resolved
                                            // per row with the same "无" rules as in the
                                            // coordinate-string mode.
                                            if (this.NormalLineColorcomboBox13.Text == "无")
                                            {
                                                NormalLineColord = this.ToHexColor(NormalLineColorButton8.BackColor);
                                            }
                                            else
                                            {
                                                NormalLineColord = this.dataGridView1[NormalLineColor, i].Value.ToString();
                                            }
                                            if (this.NormalLineScalecomboBox12.Text == "无")
                                            {
                                                NormalLineScaled = this.NormalLineScalnumericUpDown6.Value.ToString();
                                            }
                                            else
                                            {
                                                NormalLineScaled = this.dataGridView1[NormalLineScale, i].Value.ToString();
                                            }


                                            if (this.HighlightLineColorcomboBox15.Text == "无")
                                            {
                                                HighlightLineColord = this.ToHexColor(HighLightLineColorbutton9.BackColor);
                                            }
                                            else
                                            {
                                                HighlightLineColord = this.dataGridView1[HighlightLineColor, i].Value.ToString();
                                            }
                                            if (HightlightLineScalecomboBox14.Text == "无")
                                            {
                                                HighlightLineScaled = this.HighlighLineScalnumericUpDown8.Value.ToString();
                                            }
                                            else
                                            {
                                                HighlightLineScaled = dataGridView1[HighlightLineScale, i].Value.ToString();
                                            }

                                            if (comboBoxLineHight.Text == "无")
                                            {
                                                LineHightd = this.LineHightNumbericUpdown.Value.ToString();
                                            }
                                            else
                                            {
                                                LineHightd = this.dataGridView1[LineHight, i].Value.ToString();
                                            }
                                            if (comboBox1LineMode.Text == "无")
                                            {
                                                LineHightModed = this.LineModecomboBox1.Text;
                                            }
                                            else
                                            {
                                                LineHightModed = this.dataGridView1[LineHightMode, i].Value.ToString();
                                            }
                                            // One style is always generated per row here, whatever
                                            // checkBoxXmlStyle says. For example, 100 drawn rows
                                            // add 100 style blocks.
                                            linestyletxt += cr.creatlinearraystyle("linestyle" + i.ToString(), NormalLineColord, NormalLineScaled, HighlightLineColord, HighlightLineScaled);
                                            // All three boxes unchecked means the raw cell text is
                                            // used. Among the converted branches, RTK is tested
                                            // before PTK, the reverse of the segment mode.
                                            if (checkBox5DMS.Checked == false && PTKcheckBox5.Checked == false && RTKcheckBox5.Checked == false)
                                            {
                                                // Both ends use the same height LineHightd. Unlike
                                                // the coordinate-string mode, no replacement is done here.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + this.LineHightModed + linemodend + this.dataGridView1[LongitudeColumn, i].Value.ToString() + "," + this.dataGridView1[LatitudeColumn, i].Value.ToString() + "," + this.LineHightd + " " + this.dataGridView1[endLongitudeColumn, i].Value.ToString() + "," + this.dataGridView1[endLatitudeColumn, i].Value.ToString() + "," + this.LineHightd + lineplaceend;

                                            }
                                            else if (RTKcheckBox5.Checked == true)
                                            {
                                                // RTKdmf2d converts each of the four values on its
                                                // own. Both end points get height LineHightd.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + this.LineHightModed + linemodend + RTKdmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + " " + RTKdmf2d(this.dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(this.dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + lineplaceend;
                                            }
                                            else if (PTKcheckBox5.Checked == true)
                                            {
                                                // Reached only when RTK is unchecked and PTK is
                                                // checked.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + this.LineHightModed + linemodend + PTKdmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + " " + PTKdmf2d(this.dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(this.dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + lineplaceend;
                                            }
                                            else
                                            {
                                                // Reached when checkBox5DMS is the only one of the
                                                // three boxes checked.
                                                kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + this.LineHightModed + linemodend + dmf2d(this.dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(this.dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + " " + dmf2d(this.dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + dmf2d(this.dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + this.LineHightd + lineplaceend;
                                            }
                                            // description is cleared after the row as well as
                                            // before it, so nothing carries over to the next mode.
                                            description = "";
                                            // Same-row placemarks are appended after any
                                            // placemarks from the earlier modes.
                                            linecolcet += kmldata;
                                        }

                                    }

                                }
                                // This runs after all three loops and sets linestyletxt by
                                // assignment, not by appending. When segment mode is on, only the
                                // shared style is written, and styles added by the other modes are
                                // replaced.
                                if (isSameColumn == true)
                                {
                                    // The shared style uses only the button colours and the
                                    // numeric widths. The colour and width column choices do not
                                    // affect it.
                                    linestyletxt = cr.creatlinearraystyle("lineshare", this.ToHexColor(NormalLineColorButton8.BackColor), this.NormalLineScalnumericUpDown6.Value.ToString(), this.ToHexColor(this.HighLightLineColorbutton9.BackColor), this.HighlighLineScalnumericUpDown8.Value.ToString());

                                }
                                // The comparison is case-sensitive. For example, "out" becomes
                                // "out.kml", and "out.KML" becomes "out.KML.kml".
                                if (Path.GetExtension(savepath) != ".kml")
                                {
                                    savepath += ".kml";

                                }
                              // File.WriteAllText replaces any existing file. The document name
                              // comes from saveFileDialog1.FileName, not from savepath, so the two
                              // can differ when savepath was chosen some other way.
                              File.WriteAllText(savepath, kmlstartconnameNoXmlHeader + Path.GetFileNameWithoutExtension(this.saveFileDialog1.FileName) + "</name>" + this.linestyletxt + this.linecolcet + "</Document>");
                              this.button4.Enabled = true;




                              // Returns the same style and placemark text that was written between
                              // the name and the closing Document tag.
                              return linestyletxt + linecolcet;
                          }
                            #endregion


    }
}
