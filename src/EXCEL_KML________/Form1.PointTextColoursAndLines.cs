/*
 * Turns the rows of dataGridView1 into KML text, either as point placemarks with icon and label
 * styles or as line placemarks written to a file. Both main methods first copy the combo box
 * selections into shared form fields. They then rebuild the checked-column lists from the checked
 * list boxes and walk the grid from the chosen start row, appending markup into the shared string
 * fields kmldata, description and linecolcet. createpointreturn hands its result back to the
 * caller as a string, while createline2015627 writes the file itself. The two ToHexColor overloads
 * turn a System.Drawing colour into the aabbggrr hex text that KML colour elements use.
 */
using 读取EXCEL;

using ACCESS连接类;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace EXCEL转KML高级模式通用版本
{
    public partial class Form1 : Form
    {











        /// <summary>
        /// Builds one point placemark for each grid row that has both coordinates, plus the icon
        /// styles those placemarks name. It returns the style block ahead of the placemarks. Before
        /// the row loop it resets the shared strings and column lists, so any state left by an
        /// earlier call is discarded except the three connect lists filled below.
        /// </summary>
        public string createpointreturn()
        {

            isok = false;
            // 新需求增加自定义起行列号
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            // The start row box is one-based and the loop below subtracts one more. For example,
            // "3" in textBox6 gives LonLatStartRow 2, and the loop begins at grid index 1.
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            // Each SelectedIndex is used directly as a grid column index, so the combo items must
            // be in the same order as the grid columns. A combo with nothing selected gives -1,
            // and the DataGridView indexer rejects -1 once that column is read.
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
            // These lists hold column positions as strings, and the loops that read them parse
            // them back with Convert.ToInt32.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();

            targetexcellist.Clear();
            description = "";
            yyfg = "";
            kmldata = "";
            IconStyle = "";
            placemarkname = "";
            // Only the position of each checked item is stored, not its text, so checked item i
            // stands for grid column i.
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



            // Every row from the start index is visited. Rows that lack a coordinate get no
            // placemark, but they still pass through the connect-list step and the shared-style
            // step in this loop.
            for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
            {

                // With connection to other tables switched on, each row that has a nonblank tag in
                // the chosen column appends its longitude, latitude and trimmed tag. The three
                // lists therefore stay index-aligned, one entry per tagged row. This method does
                // not clear them, so entries from earlier calls remain.
                if (isconnectotherline.Checked && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value != null && dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim() != "")
                {
                    //开始存储所有数据到另一个列表中

                    startlon.Add(dataGridView1[LongitudeColumn, i].Value.ToString());
                    startlat.Add(dataGridView1[LatitudeColumn, i].Value.ToString());
                    xlsnametag.Add(dataGridView1[targetexcelnamecomboBox1.SelectedIndex, i].Value.ToString().Trim());
                }


                // A placemark is written only when the longitude cell is non-null and both
                // coordinate cells have text after trimming.
                if (dataGridView1[LongitudeColumn, i].Value != null && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != ""
                    && dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != ""

                    )
                {
                    placemarkname = creatpointname(i);
                    // yyfg becomes the style reference written after cdataend, so it must equal an
                    // id that ends up in IconStyle. In highlight mode "号塔" matches the id given to
                    // creatzdyiconfrom. Otherwise "号塔正常" matches the normal style id, and in
                    // shared mode "ABC" matches the single shared style.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                            yyfg = placemarkname + "号塔";
                        }
                        else
                        {
                            yyfg = placemarkname + "号塔正常";
                        }

                    }
                    else
                    {
                        yyfg = "ABC";
                    }

                    // Each placemark is appended to kmldata. For example, a row whose
                    // creatpointname result is "5", in per-row normal mode, references the style
                    // id "5号塔正常".
                    kmldata = kmldata + conplacemarkname + placemarkname + condescriptiontxt;
                    for (int j = 0; j < pointdescriptionarray.Count; j++)
                    {
                        // Each checked description column adds one "<hr>header:value</hr>" block
                        // in checked order, using the column header text and this row's cell text
                        // as they are.
                        description = description + "<hr>" + dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString() + "</hr>";
                    }
                    // The advertisement is appended unless the program is registered and checkBox1
                    // is checked.
                    if (!isreg)
                    {
                        description = description + Environment.NewLine + advertisement;
                    }
                    else
                    {
                        if (!checkBox1.Checked)
                        {
                            description = description + Environment.NewLine + advertisement;
                        }
                    }
                    // The coordinates go out as "lon,lat" with no altitude, and no DMS or other
                    // conversion is applied in this method.
                    kmldata = kmldata + cdatahead + creatpointinnerpicture(i) + "<br>" + description + cdataend + yyfg + pointcoordhead + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + pointcoordend;
                    // The description is reset to the advertisement rather than to empty. From the
                    // second placemark on, each description therefore starts with the
                    // advertisement text, while the first starts from the empty string set at the
                    // top.
                    description = advertisement;

                    // In per-row mode every style value is read from this row's cells in the
                    // columns chosen in the combos, so each placemark can have its own icon
                    // colour, scale, href, label colour and label scale. Highlight mode emits the
                    // icon-from entry plus a normal style and a highlight style for the row.
                    if (!IsShareIconMode)
                    {
                        if (isHightlightMode)
                        {
                            IconStyle = IconStyle + creatzdyiconfrom(placemarkname + "号塔") + creatzdyplacemarkstyle(placemarkname + "号塔正常",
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
                                     dataGridView1[HighlightLabelScale, i].Value.ToString());
                        }
                        else
                        {
                            IconStyle = IconStyle + creatzdyplacemarkstyle(placemarkname + "号塔正常", dataGridView1[NormalIconColor, i].Value.ToString(),
                                                  dataGridView1[NormalIconScal, i].Value.ToString(),
                                                  dataGridView1[NormalIconHref, i].Value.ToString(),
                                                  dataGridView1[NormalLabelColor, i].Value.ToString(),
                                                  dataGridView1[NormalLabelScal, i].Value.ToString());
                        }
                    }
                }

                // In shared icon mode the single "ABC" style is rebuilt on every row; only the
                // last assignment counts and it replaces everything IconStyle held.
                if (IsShareIconMode)
                {
                    if (isHightlightMode)
                    {
                        // The shared style takes its values from the form's buttons, numeric boxes
                        // and icon image Tag, not from grid cells. Highlight mode passes both a
                        // normal and a highlight set of values.
                        IconStyle = cr.creatpointarraystyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(),
                                                                NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor),
                                                                NormalLabelScale.Value.ToString(), ToHexColor(HiglightIconColorButton.BackColor),
                                                                HiglightIconScal.Value.ToString(), HiglightIcon.BackgroundImage.Tag.ToString(),
                                                                ToHexColor(HiglightLabelColorbutton.BackColor), HiglightLabelScal.Value.ToString());
                    }
                    else
                    {
                        IconStyle = cr.creatzdyplacemarkstyle("ABC", ToHexColor(NormalIconColorButton8.BackColor), NormalIconScale.Value.ToString(),
                                                             NormalIcon.BackgroundImage.Tag.ToString(), ToHexColor(NormalLabelColorbutton8.BackColor),
                                                             NormalLabelScale.Value.ToString());
                    }
                }

            }




            // Styles are placed before the placemarks in the returned text, and the caller
            // supplies any enclosing document markup.
            return IconStyle + kmldata;



        }

        /// <summary>
        /// Produces an eight-digit lower-case hex string in KML order: alpha, blue, green, red.
        /// Alpha is fixed at ff and the colour's own alpha is ignored. Each channel is padded to
        /// two digits. For example, R 255, G 128, B 0 gives r "ff", g "80" and b "00", so the
        /// result is "ff0080ff".
        /// </summary>
        private string ToHexColor(System.Drawing.Color color)
        {
            string a = Convert.ToString(255, 16);
            if (a.Length == 1)
            {
                a = "0" + a;
            }
            string r = Convert.ToString(color.R, 16);
            if (r.Length == 1)
            {
                r = "0" + r;
            }

            string g = Convert.ToString(color.G, 16);
            if (g.Length == 1)
            {
                g = "0" + g;
            }

            string b = Convert.ToString(color.B, 16);
            if (b.Length == 1)
            {
                b = "0" + b;
            }
            string hColor = a + b + g + r;
            return hColor;
        }

        /// <summary>
        /// Same as the fixed-alpha overload, except that alpha is 255 times the percentage divided
        /// by 100 with integer division. For example, 50 gives 12750/100 = 127, which is "7f", so
        /// pure blue becomes "7fff0000". A percentage of 0 gives "00" and 100 gives "ff".
        /// Percentages from 0 to 100 keep the result at eight digits.
        /// </summary>
        private string ToHexColor(System.Drawing.Color color, int opacitypercent)
        {
            string a = Convert.ToString((255 * opacitypercent / 100), 16);
            if (a.Length == 1)
            {
                a = "0" + a;
            }
            string r = Convert.ToString(color.R, 16);
            if (r.Length == 1)
            {
                r = "0" + r;
            }

            string g = Convert.ToString(color.G, 16);
            if (g.Length == 1)
            {
                g = "0" + g;
            }

            string b = Convert.ToString(color.B, 16);
            if (b.Length == 1)
            {
                b = "0" + b;
            }
            string hColor = a + b + g + r;
            return hColor;
        }


        private void textBox20_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Writes a KML file of line placemarks to savepath. The three layout flags are checked
        /// independently, so more than one can run, and every layout appends its placemarks to
        /// linecolcet. The styles go into linestyletxt, and both strings are combined into the file
        /// at the end. When cantuse is false, a message is shown and the method returns before any
        /// field changes.
        /// </summary>
        public void createline2015627(string savepath)
        {
            if (!cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            // button4 is disabled while the file is built and enabled again at the end.
            button4.Enabled = false;

            TablehasLonStart = Convert.ToInt32(textBox1.Text);
            LonLatStartRow = Convert.ToInt32(textBox6.Text) - 1;
            LongitudeColumn = LongitudeColumncomboBox1.SelectedIndex;
            LatitudeColumn = LatitudeColumncomboBox1.SelectedIndex;
            // The end-point columns are read only by the same-row layout.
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

            // These three indexes are read only by the coordinate-list layout, where each is used
            // when its combo is not set to "无".
            LineHight = comboBoxLineHight.SelectedIndex;
            LonLatColumn = comboBox1LonLatarray.SelectedIndex;
            LineHightMode = comboBox1LineMode.SelectedIndex;
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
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
            // Column positions are collected as strings, the same way createpointreturn does it,
            // and are parsed back when each description is built.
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

            // Unregistered runs start with the advertisement. The same-column loop clears it per
            // segment; the coordinate list loop below starts each row from the advertisement.
            string description = "";
            if (!isreg)
            {
                description += advertisement;
            }


            // Same-column layout: consecutive filled rows are joined pairwise into two-point
            // segments. For example, filled rows 3, 4 and 5 give the segments "3到4" and "4到5",
            // named from creatpointname of each end.
            if (isSameColumn)
            {
                // The bound RowCount - 2 keeps i + 1 at or below RowCount - 2, so the last grid
                // row is never read as either end of a segment.
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount - 2; i++)
                {

                    // A segment needs a longitude in row i and a longitude and latitude in row
                    // i+1, so a blank row ends one chain and the rows after it start the next.
                    if (dataGridView1[LongitudeColumn, i].Value != null
                        && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != ""
                        && dataGridView1[LongitudeColumn, i + 1].Value.ToString().Trim() != ""
                        && dataGridView1[LatitudeColumn, i + 1].Value.ToString().Trim() != "")
                    {
                        description = "";
                        for (int j = 0; j < pointdescriptionarray.Count; j++)
                        {
                            // SecurityElement.Escape turns &, <, >, " and ' into entities, so
                            // header and cell text cannot break the surrounding KML markup.
                            description = description + "<hr>" + System.Security.SecurityElement.Escape(dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                        }
                        // The coordinate format is chosen in this order: DMS, then PTK, then RTK,
                        // and otherwise as typed. Every segment uses the #lineshare style, the
                        // altitude mode text from LineModecomboBox1, and the
                        // LineHightNumbericUpdown value as the altitude at both ends.
                        if (checkBox5DMS.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + "到" +
                                creatpointname(i + 1) + condescriptiontxt + description +
                                "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text +
                                linemodend + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," +
                            dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() +
                            " " + dmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + "到" +
                               creatpointname(i + 1) + condescriptiontxt + description +
                               "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text +
                               linemodend + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," +
                           PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() +
                           " " + PTKdmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        }
                        else if (RTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + "到" +
                              creatpointname(i + 1) + condescriptiontxt + description +
                              "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text +
                              linemodend + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," +
                          RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() +
                          " " + RTKdmf2d(dataGridView1[LongitudeColumn, i + 1].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i + 1].Value.ToString()) + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        }
                        else
                        {
                            kmldata = conplacemarkname + creatpointname(i) + "到" +
                                creatpointname(i + 1) + condescriptiontxt + description +
                                "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text +
                                linemodend + dataGridView1[LongitudeColumn, i].Value.ToString() + "," +
                            dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() +
                            " " + dataGridView1[LongitudeColumn, i + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, i + 1].Value.ToString() + "," + LineHightNumbericUpdown.Value.ToString() + lineplaceend;
                        }



                        // kmldata holds only the current segment, and linecolcet collects all of
                        // them in row order.
                        linecolcet += kmldata;
                    }
                }
            }


            // Coordinate-list layout: each row whose LonLatColumn cell has text becomes one
            // placemark, and that single cell supplies the whole coordinate list.
            if (isinsamexls)
            {
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
                {

                    if (dataGridView1[LonLatColumn, i].Value != null
                        && dataGridView1[LonLatColumn, i].Value.ToString().Trim() != "")
                    {


                        // Each row's line carries its own description columns, after the
                        // advertisement text that unregistered runs start with.
                        description = isreg ? "" : advertisement;
                        for (int j = 0; j < pointdescriptionarray.Count; j++)
                        {
                            description = description + "<hr>" + System.Security.SecurityElement.Escape(dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                        }


                        // For each of the six line settings, the "无" item means no column is used
                        // and the fixed form value applies to every row. Otherwise the value comes
                        // from this row's cell in the chosen column. For example, with
                        // NormalLineScalecomboBox12 on "无" and NormalLineScalnumericUpDown6 at 3,
                        // every row gets width "3".
                        if (NormalLineColorcomboBox13.Text == "无")
                        {
                            NormalLineColord = ToHexColor(NormalLineColorButton8.BackColor);
                        }
                        else
                        {
                            NormalLineColord = dataGridView1[NormalLineColor, i].Value.ToString();
                        }

                        if (NormalLineScalecomboBox12.Text == "无")
                        {
                            NormalLineScaled = NormalLineScalnumericUpDown6.Value.ToString();
                        }
                        else
                        {
                            NormalLineScaled = dataGridView1[NormalLineScale, i].Value.ToString();
                        }

                        if (HighlightLineColorcomboBox15.Text == "无")
                        {
                            HighlightLineColord = ToHexColor(HighLightLineColorbutton9.BackColor);
                        }
                        else
                        {
                            HighlightLineColord = dataGridView1[HighlightLineColor, i].Value.ToString();
                        }

                        if (HightlightLineScalecomboBox14.Text == "无")
                        {
                            HighlightLineScaled = HighlighLineScalnumericUpDown8.Value.ToString();
                        }
                        else
                        {
                            HighlightLineScaled = dataGridView1[HighlightLineScale, i].Value.ToString();
                        }

                        if (comboBoxLineHight.Text == "无")
                        {
                            LineHightd = LineHightNumbericUpdown.Value.ToString();
                        }
                        else
                        {
                            LineHightd = dataGridView1[LineHight, i].Value.ToString();
                        }

                        if (comboBox1LineMode.Text == "无")
                        {
                            LineHightModed = LineModecomboBox1.Text;
                        }
                        else
                        {
                            LineHightModed = dataGridView1[LineHightMode, i].Value.ToString();
                        }
                        // Without XML styles, each row gets a generated style with the id
                        // "linestyle" plus the row index, so ids stay unique per row.
                        if (!checkBoxXmlStyle.Checked)
                        {
                            linestyleurl = "linestyle" + i.ToString();
                            linestyletxt = linestyletxt + cr.creatlinearraystyle("linestyle" + i.ToString(), NormalLineColord, NormalLineScaled, HighlightLineColord, HighlightLineScaled);
                        }
                        else
                        {
                            // In XML style mode, the style reference comes from the pair-tag
                            // column, and the three raw style texts come from cells. Each text is
                            // appended only if linestyletxt does not already contain it, so rows
                            // that share a style add it once. An empty cell adds nothing, because
                            // every string contains "".
                            linestyleurl = dataGridView1[comboBoxPairStyletag.SelectedIndex, i].Value.ToString();
                            if (!linestyletxt.Contains(dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString()))
                            {
                                linestyletxt = linestyletxt + dataGridView1[comboBoxPairStyle.SelectedIndex, i].Value.ToString();
                            }

                            if (!linestyletxt.Contains(dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString()))
                            {
                                linestyletxt = linestyletxt + dataGridView1[comboBoxNormalStyrl.SelectedIndex, i].Value.ToString();
                            }

                            if (!linestyletxt.Contains(dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString()))
                            {
                                linestyletxt = linestyletxt + dataGridView1[comboBoxHightligtStyle.SelectedIndex, i].Value.ToString();
                            }
                        }
                        // With DMS unchecked, the list is written as typed whatever the PTK and
                        // RTK boxes say. PTK and RTK conversion are reached only when DMS is also
                        // checked, and DMS alone uses dmf2d.
                        if (!checkBox5DMS.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + LineHightModed + linemodend + dataGridView1[LonLatColumn, i].Value.ToString() + lineplaceend;
                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + LineHightModed + linemodend + PTKdmf2d(dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                        }
                        else if (RTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + LineHightModed + linemodend + RTKdmf2d(dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                        }
                        else
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + descriptionconid + linestyleurl + conaltitudemode + LineHightModed + linemodend + dmf2d(dataGridView1[LonLatColumn, i].Value.ToString()) + lineplaceend;
                        }
                        //解决旧版的直角坐标问题
                        // Only zero altitudes in the coordinates (",0" before a space or the
                        // closing tag) take the line height; name and description stay as they are.
                        int coordstart = kmldata.LastIndexOf(linemodend);
                        // Only the text after the last linemodend, which is where the coordinates
                        // start, is searched. For example, "116.1,39.9,0 116.2,39.9,0<" with
                        // LineHightd "30" becomes "116.1,39.9,30 116.2,39.9,30<". Values such as
                        // ",0.5" or ",05" stay unchanged, because the lookahead requires
                        // whitespace or "<" right after the zero.
                        kmldata = kmldata.Substring(0, coordstart) + System.Text.RegularExpressions.Regex.Replace(kmldata.Substring(coordstart), ",0(?=\\s|<)", "," + LineHightd);
                        linecolcet = linecolcet + kmldata;

                    }
                }
            }

            // Same-row layout: each row with all four coordinate cells filled gives one two-point
            // line from the start longitude and latitude to the end longitude and latitude. Both
            // ends are at LineHightd.
            if (isSameRow)
            {
                for (int i = LonLatStartRow - 1; i < dataGridView1.RowCount; i++)
                {

                    if (dataGridView1[LongitudeColumn, i].Value != null
                        && dataGridView1[LongitudeColumn, i].Value.ToString().Trim() != "" &&
                        dataGridView1[LatitudeColumn, i].Value.ToString().Trim() != "" &&
                        dataGridView1[endLongitudeColumn, i].Value.ToString().Trim() != "" &&
                        dataGridView1[endLatitudeColumn, i].Value.ToString().Trim() != "")
                    {
                        description = "";
                        for (int j = 0; j < pointdescriptionarray.Count; j++)
                        {
                            description = description + "<hr>" + System.Security.SecurityElement.Escape(dataGridView1.Columns[Convert.ToInt32(pointdescriptionarray[j])].HeaderCell.Value.ToString()) + ":" + System.Security.SecurityElement.Escape(dataGridView1[Convert.ToInt32(pointdescriptionarray[j]), i].Value.ToString()) + "</hr>";
                        }

                        if (NormalLineColorcomboBox13.Text == "无")
                        {
                            NormalLineColord = ToHexColor(NormalLineColorButton8.BackColor);
                        }
                        else
                        {
                            NormalLineColord = dataGridView1[NormalLineColor, i].Value.ToString();
                        }

                        if (NormalLineScalecomboBox12.Text == "无")
                        {
                            NormalLineScaled = NormalLineScalnumericUpDown6.Value.ToString();
                        }
                        else
                        {
                            NormalLineScaled = dataGridView1[NormalLineScale, i].Value.ToString();
                        }

                        if (HighlightLineColorcomboBox15.Text == "无")
                        {
                            HighlightLineColord = ToHexColor(HighLightLineColorbutton9.BackColor);
                        }
                        else
                        {
                            HighlightLineColord = dataGridView1[HighlightLineColor, i].Value.ToString();
                        }

                        if (HightlightLineScalecomboBox14.Text == "无")
                        {
                            HighlightLineScaled = HighlighLineScalnumericUpDown8.Value.ToString();
                        }
                        else
                        {
                            HighlightLineScaled = dataGridView1[HighlightLineScale, i].Value.ToString();
                        }

                        if (comboBoxLineHight.Text == "无")
                        {
                            LineHightd = LineHightNumbericUpdown.Value.ToString();
                        }
                        else
                        {
                            LineHightd = dataGridView1[LineHight, i].Value.ToString();
                        }

                        if (comboBox1LineMode.Text == "无")
                        {
                            LineHightModed = LineModecomboBox1.Text;
                        }
                        else
                        {
                            LineHightModed = dataGridView1[LineHightMode, i].Value.ToString();
                        }


                        // A generated style is always added here, and the placemark below
                        // references it as "#linestyle" plus the row index. This layout has no XML
                        // style option.
                        linestyletxt = linestyletxt + cr.creatlinearraystyle("linestyle" + i.ToString(), NormalLineColord, NormalLineScaled, HighlightLineColord, HighlightLineScaled);

                        // In this layout the order is: as typed when none of the three boxes is
                        // checked, then RTK, then PTK, and otherwise DMS via dmf2d.
                        if (!checkBox5DMS.Checked && !PTKcheckBox5.Checked && !RTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + LineHightModed + linemodend + dataGridView1[LongitudeColumn, i].Value.ToString() + "," + dataGridView1[LatitudeColumn, i].Value.ToString() + "," + LineHightd + " " + dataGridView1[endLongitudeColumn, i].Value.ToString() + "," + dataGridView1[endLatitudeColumn, i].Value.ToString() + "," + LineHightd + lineplaceend;
                        }
                        else if (RTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + LineHightModed + linemodend + RTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightd + " " + RTKdmf2d(dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + RTKdmf2d(dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + LineHightd + lineplaceend;
                        }
                        else if (PTKcheckBox5.Checked)
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + LineHightModed + linemodend + PTKdmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightd + " " + PTKdmf2d(dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + PTKdmf2d(dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + LineHightd + lineplaceend;
                        }
                        else
                        {
                            kmldata = conplacemarkname + creatpointname(i) + condescriptiontxt + description + "</description><styleUrl>#linestyle" + i.ToString() + conaltitudemode + LineHightModed + linemodend + dmf2d(dataGridView1[LongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[LatitudeColumn, i].Value.ToString()) + "," + LineHightd + " " + dmf2d(dataGridView1[endLongitudeColumn, i].Value.ToString()) + "," + dmf2d(dataGridView1[endLatitudeColumn, i].Value.ToString()) + "," + LineHightd + lineplaceend;
                        }
                        description = "";
                        linecolcet = linecolcet + kmldata;
                    }
                }
            }

            // This assignment replaces linestyletxt with one lineshare style built from the form's
            // colour buttons and numeric boxes. When same-column runs together with another
            // layout, the styles those loops appended are not written to the file.
            if (isSameColumn)
            {
                linestyletxt = cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }

            // The extension test is exact and case-sensitive. A name with no extension gets
            // ".kml", and "route.KML" becomes "route.KML.kml".
            if (Path.GetExtension(savepath) != ".kml")
            {
                savepath = savepath + ".kml";
            }
            // The document name is taken from saveFileDialog1.FileName without its extension, not
            // from savepath. Styles come before the placemarks, and File.WriteAllText replaces any
            // existing file at that path.
            File.WriteAllText(savepath, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");
            button4.Enabled = true;
        }



    }
}
