/*
 * Exports rows of dataGridView1 as KML polygons, using the form's combo boxes, check boxes and
 * colour buttons as settings. button18_Click can assemble polygons in three ways, chosen by the
 * isSameColumn, isSameColumAndName and isinsamexls flags: one ring from all rows, one ring per run
 * of equal column-0 names, or one placemark per row grouped into folders. button19_Click computes
 * sector outlines around each row's point through 坐标解算.Class1.getcoordslist and wraps each as a
 * polygon placemark. Both handlers gather style text and placemark text in form fields, ask for a
 * target path, and write header, styles, placemarks and closing tags into one file. The two colour
 * buttons hold the default fill and outline colours that both exports read through ToHexColor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace EXCEL转KML高级模式通用版本
{
  public partial class Form1 : Form
  {
    /// <summary>
    /// Builds and saves a polygon KML. It first copies settings into form fields, then runs each
    /// enabled assembly block in order, so style text ends up in linestyletxt and placemark text in
    /// linecolcet. Nothing is written if the save dialog is cancelled, but the fields keep what was
    /// built.
    /// </summary>
    private void button18_Click(object sender, EventArgs e)
    {
      // While cantuse is set, only the message box is shown and no settings are read.
      if (this.cantuse)
      {
        MessageBox.Show("限止使用此功能,注册后才能使用");
      }
      else
      {
        // Convert.ToInt32 throws FormatException on non-numeric text, which ends the handler
        // before any KML is built.
        this.TablehasLonStart = Convert.ToInt32(this.textBox1.Text);
        // The typed row number is stored one lower, and the loops below start one lower again.
        // Entering 3 gives LonLatStartRow 2, so reading starts at grid row index 1.
        this.LonLatStartRow = Convert.ToInt32(this.textBox6.Text) - 1;
        // SelectedIndex is -1 when a combo has no selection, and using -1 as a grid column index
        // below would throw.
        this.LongitudeColumn = this.LongitudeColumncomboBox1.SelectedIndex;
        this.LatitudeColumn = this.LatitudeColumncomboBox1.SelectedIndex;
        this.endLongitudeColumn = this.LongitudeColumncomboBox2.SelectedIndex;
        this.endLatitudeColumn = this.LatitudeColumncomboBox2.SelectedIndex;
        this.NormalIconColor = this.NormalIconColorcomboBox7.SelectedIndex;
        this.NormalIconScal = this.NormalIconScalcomboBox6.SelectedIndex;
        this.NormalIconHref = this.NormalIconHrefcomboBox5.SelectedIndex;
        this.HighlightIconColor = this.HighlightIconColorcomboBox9.SelectedIndex;
        this.HighlightIconScale = this.HighlightIconScalecomboBox8.SelectedIndex;
        this.HighlightIconHref = this.HighlightIconHrefcomboBox4.SelectedIndex;
        this.NormalLabelScal = this.NormalLabelScalcomboBox3.SelectedIndex;
        this.NormalLabelColor = this.NormalLabelColorcomboBox1.SelectedIndex;
        this.HighlightLabelScale = this.HighlightLabelScalecomboBox10.SelectedIndex;
        this.HighlightLabelColor = this.HighlightLabelColorcomboBox11.SelectedIndex;
        this.NormalLineColor = this.NormalLineColorcomboBox13.SelectedIndex;
        this.NormalLineScale = this.NormalLineScalecomboBox12.SelectedIndex;
        this.HighlightLineColor = this.HighlightLineColorcomboBox15.SelectedIndex;
        this.HighlightLineScale = this.HightlightLineScalecomboBox14.SelectedIndex;
        this.LineHight = this.comboBoxLineHight.SelectedIndex;
        this.LonLatColumn = this.comboBox1LonLatarray.SelectedIndex;
        this.LineHightMode = this.comboBox1LineMode.SelectedIndex;
        this.PolygonAltitude = this.comboBox4PolygonAltitude.SelectedIndex;
        this.PolygonDescrtionColumn = this.comboBox1PolygonDes.SelectedIndex;
        this.PolygonFillColor = this.comboBox6PolorFillColor.SelectedIndex;
        this.PolygonNameColumn = this.comboBox1PolygonName.SelectedIndex;
        this.PolygonOuterCoordnateColumn = this.comboBox2PolygonOuter.SelectedIndex;
        this.PolygonOuterLineColor = this.comboBox3PolygonOutColor.SelectedIndex;
        this.PolygonOuterLineWidth = this.comboBox5PolyonLineWidth.SelectedIndex;
        // "无" in a column combo means no column is chosen. Here kindtag then keeps whatever value
        // it already had.
        if (this.comboBox1kindtag.Text != "无")
          this.kindtag = this.comboBox1kindtag.SelectedIndex;
        // These output buffers are reset so that a second click does not add to the text from the
        // last export.
        this.polygoncoordnates = null;
        this.pointnamearray.Clear();
        this.pointdescriptionarray.Clear();
        this.pointpicturearray.Clear();
        this.kmldata = "";
        this.linecolcet = "";
        this.linestyletxt = "";
        this.linefolder.Clear();
        this.sameicon = true;
        // Each checked list index is stored as a string and parsed back to an int where the grid
        // is read, so item i stands for grid column i.
        for (int index = 0; index < this.IconNameColumns.Items.Count; ++index)
        {
          if (this.IconNameColumns.GetItemChecked(index))
            this.pointnamearray.Add(index.ToString());
        }
        for (int index = 0; index < this.IconInnerTextColumns.Items.Count; ++index)
        {
          if (this.IconInnerTextColumns.GetItemChecked(index))
            this.pointdescriptionarray.Add(index.ToString());
        }
        for (int index = 0; index < this.IconInnerImageColumns.Items.Count; ++index)
        {
          if (this.IconInnerImageColumns.GetItemChecked(index))
            this.pointpicturearray.Add(index.ToString());
        }
        // The advertisement text is added to the description only for unregistered use, and only
        // the first placemark written by a block gets it, because the description is set to null
        // after use.
        string description = "";
        if (!this.isreg)
          description += advertisement;
        // Builds one polygon from every readable row, in grid order.
        if (this.isSameColumn)
        {
          // RowCount can include the grid's empty new row, whose cells are null; the null check
          // below skips it.
          for (int row = this.LonLatStartRow - 1; row < this.dataGridView1.RowCount; ++row)
          {
            if (this.dataGridView1[this.LongitudeColumn, row].Value != null)
            {
              // Fill colour comes from the colour button when no column is chosen or the cell is
              // blank. Otherwise it is the cell text, passed through getColorFromLevelNumber when
              // checkBox5 is checked.
              if (this.comboBox6PolorFillColor.Text == "无")
                this.PolygonFillColord = this.ToHexColor(this.pfillcolorbutton20.BackColor);
              else if (this.dataGridView1[this.PolygonFillColor, row].Value.ToString().Trim() != "")
              {
                if (this.checkBox5.Checked)
                  this.PolygonFillColord = this.getColorFromLevelNumber(this.dataGridView1[this.PolygonFillColor, row].Value.ToString());
                else
                  this.PolygonFillColord = this.dataGridView1[this.PolygonFillColor, row].Value.ToString();
              }
              else
                this.PolygonFillColord = this.ToHexColor(this.pfillcolorbutton20.BackColor);
              // Outline width, outline colour and altitude mode follow the same rule: the control
              // value when the combo reads "无", else the row's cell, read without a blank check.
              if (this.comboBox5PolyonLineWidth.Text == "无")
                this.PolygonOuterLineWidthd = this.outerlinescalenumericUpDown6.Value.ToString();
              else
                this.PolygonOuterLineWidthd = this.dataGridView1[this.PolygonOuterLineWidth, row].Value.ToString();
              if (this.comboBox3PolygonOutColor.Text == "无")
                this.PolygonOuterLineColord = this.ToHexColor(this.outerlinecolorbutton21.BackColor);
              else
                this.PolygonOuterLineColord = this.dataGridView1[this.PolygonOuterLineColor, row].Value.ToString();
              if (this.comboBox4PolygonAltitude.Text == "无")
                this.PolygonAltituded = this.polygonHeightModecomboBox1.Text;
              else
                this.PolygonAltituded = this.dataGridView1[this.PolygonAltitude, row].Value.ToString();
              // Each vertex is written as "lon,lat,height" plus CRLF, with the height taken from
              // LineHightNumbericUpdown. Cells 116.3 and 39.9 with height 10 give "116.3,39.9,10".
              // Concatenating to the initial null acts like concatenating to an empty string.
              if (!this.checkBox5DMS.Checked)
                this.polygoncoordnates = this.polygoncoordnates + this.dataGridView1[this.LongitudeColumn, row].Value.ToString() + "," + this.dataGridView1[this.LatitudeColumn, row].Value.ToString() + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
              else
                this.polygoncoordnates = this.polygoncoordnates + this.dmf2d(this.dataGridView1[this.LongitudeColumn, row].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, row].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
            }
          }
          // The shared style uses the colour and width values from the last row read, because the
          // loop overwrites them on each row.
          this.linestyletxt = this.creatpolygonStyle("polygonstyleshare", this.PolygonOuterLineColord, this.PolygonOuterLineWidthd, this.PolygonFillColord);
          // A KML ring must end on its first vertex, so the first row read (LonLatStartRow - 1) is
          // appended again to close the ring. In DMS mode this closing vertex goes through dmf2d
          // like the loop vertices, whatever the PTK and RTK boxes say.
          if (!this.checkBox5DMS.Checked)
            this.kmldata = this.creatpolygonplacemark(this.creatpointname(1), description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " " + this.dataGridView1[this.LongitudeColumn, this.LonLatStartRow - 1].Value.ToString() + "," + this.dataGridView1[this.LatitudeColumn, this.LonLatStartRow - 1].Value.ToString() + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n");
          else if (this.PTKcheckBox5.Checked)
            this.kmldata = this.creatpolygonplacemark(this.creatpointname(1), description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " " + this.dmf2d(this.dataGridView1[this.LongitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n");
          else if (this.RTKcheckBox5.Checked)
            this.kmldata = this.creatpolygonplacemark(this.creatpointname(1), description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " " + this.dmf2d(this.dataGridView1[this.LongitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n");
          else
            this.kmldata = this.creatpolygonplacemark(this.creatpointname(1), description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " " + this.dmf2d(this.dataGridView1[this.LongitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, this.LonLatStartRow - 1].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n");
          // The finished placemark is appended to linecolcet, which the later blocks and the final
          // write both read.
          this.linecolcet = this.linecolcet + this.kmldata;
          description = null;
          this.kmldata = null;
        }
        // Builds one polygon per run of consecutive rows that share the same column-0 value. Each
        // run is closed and emitted when the name changes.
        if (this.isSameColumAndName)
        {
          // temp1 is seeded from grid row 0, not from the first row read. A start row whose name
          // differs from row 0's therefore first emits a placemark named after row 0 that holds no
          // vertices.
          this.temp1 = this.dataGridView1[0, 0].Value.ToString();
          this.temp2 = this.dataGridView1[1, 0].Value.ToString();
          for (int index = this.LonLatStartRow - 1; index < this.dataGridView1.RowCount; ++index)
          {
            if (this.dataGridView1[this.LongitudeColumn, index].Value != null)
            {
              if (this.comboBox6PolorFillColor.Text == "无")
                this.PolygonFillColord = this.ToHexColor(this.pfillcolorbutton20.BackColor);
              else
                this.PolygonFillColord = this.dataGridView1[this.PolygonFillColor, index].Value.ToString();
              if (this.comboBox5PolyonLineWidth.Text == "无")
                this.PolygonOuterLineWidthd = this.outerlinescalenumericUpDown6.Value.ToString();
              else
                this.PolygonOuterLineWidthd = this.dataGridView1[this.PolygonOuterLineWidth, index].Value.ToString();
              if (this.comboBox3PolygonOutColor.Text == "无")
                this.PolygonOuterLineColord = this.ToHexColor(this.outerlinecolorbutton21.BackColor);
              else
                this.PolygonOuterLineColord = this.dataGridView1[this.PolygonOuterLineColor, index].Value.ToString();
              if (this.comboBox4PolygonAltitude.Text == "无")
                this.PolygonAltituded = this.polygonHeightModecomboBox1.Text;
              else
                this.PolygonAltituded = this.dataGridView1[this.PolygonAltitude, index].Value.ToString();
              if (!this.checkBox5DMS.Checked)
              {
                // A row with the current name adds its vertex to the open ring. Any other name
                // emits the ring under temp1 and starts a new ring with this row's vertex.
                if (this.dataGridView1[0, index].Value.ToString() == this.temp1)
                {
                  this.polygoncoordnates = this.polygoncoordnates + this.dataGridView1[this.LongitudeColumn, index].Value.ToString() + "," + this.dataGridView1[this.LatitudeColumn, index].Value.ToString() + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
                  // Alongside the KML text, each vertex of the current run is also added as a
                  // PointF to the list p.
                  this.p.Add(new PointF(Convert.ToSingle(this.dataGridView1[this.LongitudeColumn, index].Value.ToString()), Convert.ToSingle(this.dataGridView1[this.LongitudeColumn, index].Value.ToString())));
                }
                else
                {
                  // Vertices before this point belong to the previous name. The placemark is
                  // emitted before temp1 moves on, so it carries the old name.
                  this.kmldata = this.creatpolygonplacemark(this.temp1, description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " \r\n");
                  this.temp1 = this.dataGridView1[0, index].Value.ToString();
                  this.linecolcet = this.linecolcet + this.kmldata;
                  description = null;
                  this.kmldata = null;
                  // Setting the ring to null and then concatenating leaves it holding only this
                  // row's vertex.
                  this.polygoncoordnates = null;
                  this.polygoncoordnates = this.polygoncoordnates + this.dataGridView1[this.LongitudeColumn, index].Value.ToString() + "," + this.dataGridView1[this.LatitudeColumn, index].Value.ToString() + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
                }
              }
              else if (this.dataGridView1[0, index].Value.ToString() == this.temp1)
              {
                // The DMS path follows the same grouping, with both coordinates passed through
                // dmf2d.
                this.polygoncoordnates = this.polygoncoordnates + this.dmf2d(this.dataGridView1[this.LongitudeColumn, index].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, index].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
                this.p.Add(new PointF(Convert.ToSingle(this.dmf2d(this.dataGridView1[this.LongitudeColumn, index].Value.ToString())), Convert.ToSingle(this.dmf2d(this.dataGridView1[this.LongitudeColumn, index].Value.ToString()))));
              }
              else
              {
                this.kmldata = this.creatpolygonplacemark(this.temp1, description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " \r\n");
                this.temp1 = this.dataGridView1[0, index].Value.ToString();
                this.linecolcet = this.linecolcet + this.kmldata;
                description = null;
                this.kmldata = null;
                this.polygoncoordnates = null;
                this.polygoncoordnates = this.polygoncoordnates + this.dmf2d(this.dataGridView1[this.LongitudeColumn, index].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, index].Value.ToString()) + "," + this.LineHightNumbericUpdown.Value.ToString() + "\r\n";
              }
            }
          }
          // The last run is never ended by a name change inside the loop, so it is emitted here.
          this.linecolcet = this.linecolcet + this.creatpolygonplacemark(this.temp1, description, "polygonstyleshare", this.PolygonAltituded, this.polygoncoordnates + " \r\n");
          // As in the first block, one shared style is built from the values of the last row read.
          this.linestyletxt = this.creatpolygonStyle("polygonstyleshare", this.PolygonOuterLineColord, this.PolygonOuterLineWidthd, this.PolygonFillColord);
        }
        // Writes each row's coordinate cell as its own placemark and wraps consecutive rows with
        // equal kindtag values in a Folder named after that value.
        if (this.isinsamexls)
        {
          description = null;
          this.kmldata = null;
          if (this.comboBox1kindtag.Text != "无")
          {
            // temp1 seeds the folder name from row 0 of the tag column.
            this.temp1 = this.dataGridView1[this.kindtag, 0].Value.ToString();
            // Row 1 is the empty new row when the sheet has one row; Convert.ToString gives "" for it.
            this.temp2 = Convert.ToString(this.dataGridView1[this.kindtag, 1].Value);
          }
          else
            this.temp1 = "";
          // Rows are kept only when the coordinate-list cell is non-null and non-blank.
          for (int row = this.LonLatStartRow - 1; row < this.dataGridView1.RowCount; ++row)
          {
            if (this.dataGridView1[this.LonLatColumn, row].Value != null && this.dataGridView1[this.LonLatColumn, row].Value.ToString().Trim() != "")
            {
              description = null;
              // The description gets one "<hr>header:value</hr>" piece per checked inner-text
              // column, for example "<hr>Name:A1</hr>". A null cell in a checked column would
              // throw.
              for (int j = 0; j < this.pointdescriptionarray.Count; ++j)
                description = description + "<hr>" + this.dataGridView1.Columns[Convert.ToInt32(this.pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + this.dataGridView1[Convert.ToInt32(this.pointdescriptionarray[j]), row].Value.ToString() + "</hr>";
              if (this.comboBox6PolorFillColor.Text == "无")
                this.PolygonFillColord = this.ToHexColor(this.pfillcolorbutton20.BackColor);
              else if (this.dataGridView1[this.PolygonFillColor, row].Value.ToString().Trim() != "")
              {
                // Like the first block, but with checkBox7 and getColorFromLevelNumber红玫红蓝白
                // deciding the level-based colour.
                if (this.checkBox7.Checked)
                  this.PolygonFillColord = this.getColorFromLevelNumber红玫红蓝白(this.dataGridView1[this.PolygonFillColor, row].Value.ToString());
                else
                  this.PolygonFillColord = this.dataGridView1[this.PolygonFillColor, row].Value.ToString();
              }
              else
                this.PolygonFillColord = this.ToHexColor(this.pfillcolorbutton20.BackColor);
              if (this.comboBox5PolyonLineWidth.Text == "无")
                this.PolygonOuterLineWidthd = this.outerlinescalenumericUpDown6.Value.ToString();
              else
                this.PolygonOuterLineWidthd = this.dataGridView1[this.PolygonOuterLineWidth, row].Value.ToString();
              if (this.comboBox3PolygonOutColor.Text == "无")
                this.PolygonOuterLineColord = this.ToHexColor(this.outerlinecolorbutton21.BackColor);
              else
                this.PolygonOuterLineColord = this.dataGridView1[this.PolygonOuterLineColor, row].Value.ToString();
              if (this.comboBox4PolygonAltitude.Text == "无")
                this.PolygonAltituded = this.polygonHeightModecomboBox1.Text;
              else
                this.PolygonAltituded = this.dataGridView1[this.PolygonAltitude, row].Value.ToString();
              // Per-row styles are named "polygonstyle" plus the row index, which keeps the ids
              // unique within one run, and take the outline and fill worked out above.
              if (!this.checkBoxXmlStyle.Checked)
              {
                this.linestyleurl = "polygonstyle" + row.ToString();
                this.linestyletxt = this.linestyletxt + this.creatpolygonStyle("polygonstyle" + row.ToString(), this.PolygonOuterLineColord, this.PolygonOuterLineWidthd, this.PolygonFillColord);
              }
              else
              {
                // In XML-style mode the style id comes from the pair-style tag column. Pair,
                // normal and highlight style texts are taken as whole KML fragments from their
                // columns.
                this.linestyleurl = this.dataGridView1[this.comboBoxPairStyletag.SelectedIndex, row].Value.ToString();
                // Each fragment is appended only when linestyletxt does not already contain that
                // text, so rows that repeat a style add it once.
                if (!this.linestyletxt.Contains(this.dataGridView1[this.comboBoxPairStyle.SelectedIndex, row].Value.ToString()))
                  this.linestyletxt = this.linestyletxt + this.dataGridView1[this.comboBoxPairStyle.SelectedIndex, row].Value.ToString();
                if (!this.linestyletxt.Contains(this.dataGridView1[this.comboBoxNormalStyrl.SelectedIndex, row].Value.ToString()))
                  this.linestyletxt = this.linestyletxt + this.dataGridView1[this.comboBoxNormalStyrl.SelectedIndex, row].Value.ToString();
                if (!this.linestyletxt.Contains(this.dataGridView1[this.comboBoxHightligtStyle.SelectedIndex, row].Value.ToString()))
                  this.linestyletxt = this.linestyletxt + this.dataGridView1[this.comboBoxHightligtStyle.SelectedIndex, row].Value.ToString();
              }
              // Coordinates are passed exactly as the cell holds them. No vertex is added, closed
              // or converted, even in DMS mode.
              this.kmldata = this.creatpolygonplacemark(this.creatpointname(row), description, this.linestyleurl, this.PolygonAltituded, this.dataGridView1[this.LonLatColumn, row].Value.ToString());
              // Placemarks collect in linecolectbuilder while the tag stays the same. A change
              // flushes them into a Folder named after the previous tag. If the first row's tag
              // differs from temp1, an empty folder named temp1 is written first.
              if (this.dataGridView1[this.kindtag, row].Value.ToString() == this.temp1)
              {
                this.linecolectbuilder.Append(this.kmldata);
              }
              else
              {
                this.linefolder.Append("<Folder><name>");
                this.linefolder.Append(this.temp1);
                this.linefolder.Append("</name>");
                this.linefolder.Append(this.linecolectbuilder);
                this.linecolectbuilder.Clear();
                this.temp1 = this.dataGridView1[this.kindtag, row].Value.ToString();
                this.linefolder.Append("</Folder>");
                this.linecolectbuilder.Append(this.kmldata);
              }
            }
          }
          // The last group is never flushed by a tag change inside the loop, so it is wrapped
          // here.
          this.linefolder.Append("<Folder><name>");
          this.linefolder.Append(this.temp1);
          this.linefolder.Append("</name>");
          this.linefolder.Append(this.linecolectbuilder);
          this.linecolectbuilder.Clear();
          this.linefolder.Append("</Folder>");
          // Assigning instead of appending replaces whatever the first two blocks put into
          // linecolcet.
          this.linecolcet = this.linefolder.ToString();
        }
        // Cancelling returns before anything is written.
        this.saveFileDialog1.Filter = "KML文件|*.kml";
        if (this.saveFileDialog1.ShowDialog() != DialogResult.OK)
          return;
        string path = this.saveFileDialog1.FileName;
        // The comparison is case-sensitive, so "area.KML" becomes "area.KML.kml".
        if (System.IO.Path.GetExtension(path) != ".kml")
          path += ".kml";
        // The document name is the chosen file name without its extension. Styles come before
        // placemarks, and File.WriteAllText replaces any existing file.
        System.IO.File.WriteAllText(path, kmlstartconname + System.IO.Path.GetFileNameWithoutExtension(this.saveFileDialog1.FileName) + "</name>" + this.linestyletxt + this.linecolcet + "</Document></kml>");
      }
    }

    /// <summary>
    /// Builds a sector KML. Each readable row yields one sector polygon, or three when
    /// checkBox5基站重复 is checked. Each polygon starts and ends at the row's point. Styles are either
    /// per row or one shared style created after the save dialog.
    /// </summary>
    private void button19_Click(object sender, EventArgs e)
    {
      if (this.cantuse)
      {
        MessageBox.Show("限止使用此功能,注册后才能使用");
      }
      else
      {
        // One calculator instance serves every row; its getcoordslist result is handled as
        // coordinate text below.
        坐标解算.Class1 sectorCalculator = new 坐标解算.Class1();
        this.TablehasLonStart = Convert.ToInt32(this.textBox1.Text);
        this.LonLatStartRow = Convert.ToInt32(this.textBox6.Text) - 1;
        this.LongitudeColumn = this.LongitudeColumncomboBox1.SelectedIndex;
        this.LatitudeColumn = this.LatitudeColumncomboBox1.SelectedIndex;
        this.endLongitudeColumn = this.LongitudeColumncomboBox2.SelectedIndex;
        this.endLatitudeColumn = this.LatitudeColumncomboBox2.SelectedIndex;
        this.NormalIconColor = this.NormalIconColorcomboBox7.SelectedIndex;
        this.NormalIconScal = this.NormalIconScalcomboBox6.SelectedIndex;
        this.NormalIconHref = this.NormalIconHrefcomboBox5.SelectedIndex;
        this.HighlightIconColor = this.HighlightIconColorcomboBox9.SelectedIndex;
        this.HighlightIconScale = this.HighlightIconScalecomboBox8.SelectedIndex;
        this.HighlightIconHref = this.HighlightIconHrefcomboBox4.SelectedIndex;
        this.NormalLabelScal = this.NormalLabelScalcomboBox3.SelectedIndex;
        this.NormalLabelColor = this.NormalLabelColorcomboBox1.SelectedIndex;
        this.HighlightLabelScale = this.HighlightLabelScalecomboBox10.SelectedIndex;
        this.HighlightLabelColor = this.HighlightLabelColorcomboBox11.SelectedIndex;
        this.NormalLineColor = this.NormalLineColorcomboBox13.SelectedIndex;
        this.NormalLineScale = this.NormalLineScalecomboBox12.SelectedIndex;
        this.HighlightLineColor = this.HighlightLineColorcomboBox15.SelectedIndex;
        this.HighlightLineScale = this.HightlightLineScalecomboBox14.SelectedIndex;
        this.LineHight = this.comboBoxLineHight.SelectedIndex;
        this.LonLatColumn = this.comboBox1LonLatarray.SelectedIndex;
        this.LineHightMode = this.comboBox1LineMode.SelectedIndex;
        this.PolygonAltitude = this.comboBox4PolygonAltitude.SelectedIndex;
        this.PolygonDescrtionColumn = this.comboBox1PolygonDes.SelectedIndex;
        this.PolygonFillColor = this.comboBox6PolorFillColor.SelectedIndex;
        this.PolygonNameColumn = this.comboBox1PolygonName.SelectedIndex;
        this.PolygonOuterCoordnateColumn = this.comboBox2PolygonOuter.SelectedIndex;
        this.PolygonOuterLineColor = this.comboBox3PolygonOutColor.SelectedIndex;
        this.PolygonOuterLineWidth = this.comboBox5PolyonLineWidth.SelectedIndex;
        // Column indices for radius, height, direction, half-power angle and tilt. Each is used
        // only when its combo is not "无".
        this.r = this.comboBox1半径.SelectedIndex;
        this.h = this.comboBox2高度.SelectedIndex;
        this.ang = this.comboBox3方向角.SelectedIndex;
        this.theta = this.comboBox4半功率角.SelectedIndex;
        this.downtile = this.comboBox5倾角.SelectedIndex;
        this.pointnamearray.Clear();
        this.pointdescriptionarray.Clear();
        this.pointpicturearray.Clear();
        this.kmldata = "";
        this.linecolcet = "";
        this.linestyletxt = "";
        this.sameicon = true;
        for (int index = 0; index < this.IconNameColumns.Items.Count; ++index)
        {
          if (this.IconNameColumns.GetItemChecked(index))
            this.pointnamearray.Add(index.ToString());
        }
        for (int index = 0; index < this.IconInnerTextColumns.Items.Count; ++index)
        {
          if (this.IconInnerTextColumns.GetItemChecked(index))
            this.pointdescriptionarray.Add(index.ToString());
        }
        for (int index = 0; index < this.IconInnerImageColumns.Items.Count; ++index)
        {
          if (this.IconInnerImageColumns.GetItemChecked(index))
            this.pointpicturearray.Add(index.ToString());
        }
        string description = "";
        if (!this.isreg)
          description += advertisement;
        // Reading starts at the same row as in button18_Click: typed row 3 gives grid index 1.
        for (int row = this.LonLatStartRow - 1; row < this.dataGridView1.RowCount; ++row)
        {
          // Per-row state is cleared at the top of each pass so a skipped row does not keep the
          // previous row's sectors.
          description = null;
          this.coordsector = null;
          this.coordsector1 = null;
          this.coordsector2 = null;
          // Rows with a null latitude or a null or blank longitude are skipped.
          if (this.dataGridView1[this.LatitudeColumn, row].Value != null && this.dataGridView1[this.LongitudeColumn, row].Value != null && this.dataGridView1[this.LongitudeColumn, row].Value.ToString().Trim() != "")
          {
            for (int j = 0; j < this.pointdescriptionarray.Count; ++j)
              description = description + "<hr>" + this.dataGridView1.Columns[Convert.ToInt32(this.pointdescriptionarray[j])].HeaderCell.Value.ToString() + ":" + this.dataGridView1[Convert.ToInt32(this.pointdescriptionarray[j]), row].Value.ToString() + "</hr>";
            if (this.comboBox1半径.Text == "无")
              this.r_default = Convert.ToDouble(this.textBox2默认半径.Text);
            else
              this.r_default = Convert.ToDouble(this.dataGridView1[this.r, row].Value.ToString());
            if (this.comboBox2高度.Text == "无")
              this.h_default = Convert.ToDouble(this.textBox默认高度.Text);
            else
              this.h_default = Convert.ToDouble(this.dataGridView1[this.h, row].Value.ToString());
            if (this.comboBox3方向角.Text == "无")
              this.ang_default = Convert.ToDouble(this.textBox5默认方向角.Text);
            else
              this.ang_default = Convert.ToDouble(this.dataGridView1[this.ang, row].Value.ToString());
            if (this.comboBox4半功率角.Text == "无")
              this.theta_default = Convert.ToDouble(this.textBox3默认功率角.Text);
            else
              this.theta_default = Convert.ToDouble(this.dataGridView1[this.theta, row].Value.ToString());
            if (!this.checkBox5DMS.Checked)
            {
              // Arguments passed are longitude, latitude, height, radius, direction, half-power
              // angle, 0.0 and height again.
              this.coordsector = sectorCalculator.getcoordslist(Convert.ToDouble(this.dataGridView1[this.LongitudeColumn, row].Value.ToString()), Convert.ToDouble(this.dataGridView1[this.LatitudeColumn, row].Value.ToString()), this.h_default, this.r_default, this.ang_default, this.theta_default, 0.0, this.h_default);
              if (this.checkBox5基站重复.Checked)
              {
                // The two extra sectors pass 0.0 and 240.0 in place of the row's direction value.
                // The other arguments are the same as for the main sector.
                this.coordsector1 = sectorCalculator.getcoordslist(Convert.ToDouble(this.dataGridView1[this.LongitudeColumn, row].Value.ToString()), Convert.ToDouble(this.dataGridView1[this.LatitudeColumn, row].Value.ToString()), this.h_default, this.r_default, 0.0, this.theta_default, 0.0, this.h_default);
                this.coordsector2 = sectorCalculator.getcoordslist(Convert.ToDouble(this.dataGridView1[this.LongitudeColumn, row].Value.ToString()), Convert.ToDouble(this.dataGridView1[this.LatitudeColumn, row].Value.ToString()), this.h_default, this.r_default, 240.0, this.theta_default, 0.0, this.h_default);
              }
            }
            else
            {
              this.coordsector = sectorCalculator.getcoordslist(Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LongitudeColumn, row].Value.ToString())), Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LatitudeColumn, row].Value.ToString())), this.h_default, this.r_default, this.ang_default, this.theta_default, 0.0, this.h_default);
              if (this.checkBox5基站重复.Checked)
              {
                this.coordsector1 = sectorCalculator.getcoordslist(Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LongitudeColumn, row].Value.ToString())), Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LatitudeColumn, row].Value.ToString())), this.h_default, this.r_default, 0.0, this.theta_default, 0.0, this.h_default);
                this.coordsector2 = sectorCalculator.getcoordslist(Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LongitudeColumn, row].Value.ToString())), Convert.ToDouble(this.dmf2d(this.dataGridView1[this.LatitudeColumn, row].Value.ToString())), this.h_default, this.r_default, 240.0, this.theta_default, 240.0, this.h_default);
              }
            }
            // Every ",0" substring in the returned text is replaced. With h_default 30,
            // "116.3,39.9,0" becomes "116.3,39.9,30". When fixedcheckBox5 is checked, the value
            // comes from polygonheightnumericUpDown8 instead.
            if (!this.fixedcheckBox5.Checked)
            {
              this.coordsector = this.coordsector.Replace(",0", "," + this.h_default.ToString());
              if (this.checkBox5基站重复.Checked)
              {
                this.coordsector1 = this.coordsector1.Replace(",0", "," + this.h_default.ToString());
                this.coordsector2 = this.coordsector2.Replace(",0", "," + this.h_default.ToString());
              }
            }
            else
            {
              this.coordsector = this.coordsector.Replace(",0", "," + this.polygonheightnumericUpDown8.Value.ToString());
              if (this.checkBox5基站重复.Checked)
              {
                this.coordsector1 = this.coordsector1.Replace(",0", "," + this.polygonheightnumericUpDown8.Value.ToString());
                this.coordsector2 = this.coordsector2.Replace(",0", "," + this.polygonheightnumericUpDown8.Value.ToString());
              }
            }
            // The site vertex is the row's own point, passed through dmf2d in DMS mode.
            string site = this.checkBox5DMS.Checked ? this.dmf2d(this.dataGridView1[this.LongitudeColumn, row].Value.ToString()) + "," + this.dmf2d(this.dataGridView1[this.LatitudeColumn, row].Value.ToString()) : this.dataGridView1[this.LongitudeColumn, row].Value.ToString() + "," + this.dataGridView1[this.LatitudeColumn, row].Value.ToString();
            // The site is put before and after the computed list. With site "116.3,39.9" and
            // height 30 this gives "116.3,39.9,30 <list> 116.3,39.9,30", so the ring closes on the
            // site. The site always uses h_default, even when fixedcheckBox5 is checked.
            this.coordsector = site + "," + this.h_default.ToString() + " " + this.coordsector;
            this.coordsector = this.coordsector + " " + site + "," + this.h_default.ToString();
            if (this.checkBox5基站重复.Checked)
            {
              this.coordsector1 = site + "," + this.h_default.ToString() + " " + this.coordsector1;
              this.coordsector1 = this.coordsector1 + " " + site + "," + this.h_default.ToString();
              this.coordsector2 = site + "," + this.h_default.ToString() + " " + this.coordsector2;
              this.coordsector2 = this.coordsector2 + " " + site + "," + this.h_default.ToString();
            }
            // Without shared styling, each row gets its own style from its line colour, width and
            // fill columns. Either way the repeat box adds the row's two other sectors.
            if (!this.ShareIconCheckedBox.Checked)
            {
              this.linestyletxt = this.linestyletxt + this.creatpolygonStyle("polygonstyle" + row.ToString(), this.dataGridView1[this.PolygonOuterLineColor, row].Value.ToString(), this.dataGridView1[this.PolygonOuterLineWidth, row].Value.ToString(), this.dataGridView1[this.PolygonFillColor, row].Value.ToString());
              // All placemarks of a row get the same name from creatpointname(row) and the
              // altitude mode from polygonHeightModecomboBox1. They accumulate in kmldata, not in
              // linecolcet.
              this.kmldata = this.kmldata + this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyle" + row.ToString(), this.polygonHeightModecomboBox1.Text, this.coordsector) + (this.checkBox5基站重复.Checked ? this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyle" + row.ToString(), this.polygonHeightModecomboBox1.Text, this.coordsector1) + this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyle" + row.ToString(), this.polygonHeightModecomboBox1.Text, this.coordsector2) : "");
            }
            else
              this.kmldata = this.kmldata + this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyleshare", this.polygonHeightModecomboBox1.Text, this.coordsector) + (this.checkBox5基站重复.Checked ? this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyleshare", this.polygonHeightModecomboBox1.Text, this.coordsector1) + this.creatpolygonplacemark(this.creatpointname(row), description, "polygonstyleshare", this.polygonHeightModecomboBox1.Text, this.coordsector2) : "");
          }
        }
        this.saveFileDialog1.Filter = "KML文件|*.kml";
        if (this.saveFileDialog1.ShowDialog() != DialogResult.OK)
          return;
        string path = this.saveFileDialog1.FileName;
        if (System.IO.Path.GetExtension(path) != ".kml")
          path += ".kml";
        // Shared style text is built only after the dialog returns OK. It replaces linestyletxt
        // with one style made from the two colour buttons and the outline width box.
        if (this.ShareIconCheckedBox.Checked)
          this.linestyletxt = this.creatpolygonStyle("polygonstyleshare", this.ToHexColor(this.outerlinecolorbutton21.BackColor), this.outerlinescalenumericUpDown6.Value.ToString(), this.ToHexColor(this.pfillcolorbutton20.BackColor));
        // Same file layout as the polygon export, with kmldata holding the placemarks.
        System.IO.File.WriteAllText(path, kmlstartconname + System.IO.Path.GetFileNameWithoutExtension(this.saveFileDialog1.FileName) + "</name>" + this.linestyletxt + this.kmldata + "</Document></kml>");
      }
    }

    /// <summary>
    /// Sets the default polygon fill colour that both exports read with ToHexColor. Cancelling the
    /// dialog leaves the colour unchanged.
    /// </summary>
    private void pfillcolorbutton20_Click(object sender, EventArgs e)
    {
      if (this.colorDialog1.ShowDialog() != DialogResult.OK)
        return;
      this.pfillcolorbutton20.BackColor = this.colorDialog1.Color;
    }

    /// <summary>
    /// Sets the default outline colour the same way; both handlers share colorDialog1, so it opens
    /// on the last colour picked with either button.
    /// </summary>
    private void outerlinecolorbutton21_Click(object sender, EventArgs e)
    {
      if (this.colorDialog1.ShowDialog() != DialogResult.OK)
        return;
      this.outerlinecolorbutton21.BackColor = this.colorDialog1.Color;
    }
  }
}
