/*
 * Exports the grid's rows as KML files and runs a timed fly-along over them. The two export
 * handlers first copy form settings into shared fields and clear the shared lists and strings
 * (kmldata, linecolcet, linestyletxt). They then build style and placemark text row by row and
 * write it, after the document header, to the file picked in the save dialog. The first handler
 * draws segments between consecutive rows and polygons from a coordinate column, and the second
 * draws one sector polygon per row. For the fly-along, each timer1_Tick writes and opens a scratch
 * file for one row's segment and sets camera, segmentStart and segmentEnd before calling setcam,
 * which depends on them to aim, capture and write an image overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using EARTHLib;
namespace EXCEL转KML高级模式通用版本高尔夫
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds a KML document of line segments and/or polygons from the grid and saves it.
        /// Nothing is written unless the save dialog returns OK.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            // When cantuse is set the handler stops here, before any field or list is touched.
            if (cantuse)
            {
                MessageBox.Show("限止使用此功能,注册后才能使用");
                return;
            }
            // Convert.ToInt32 throws FormatException on non-numeric text, which ends the handler
            // before anything is built. The start row is stored one below the box value: 3 becomes
            // 2.
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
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
            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;
            // These lists and strings are shared with button19_Click and keep the previous run's
            // content, so they must be emptied before appending.
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            // Checked column indexes are stored as strings and parsed back with Convert.ToInt32
            // where the description is built.
            for (int column = 0; column < IconNameColumns.Items.Count; column++)
            {
                if (IconNameColumns.GetItemChecked(column))
                {
                    pointnamearray.Add(column.ToString());
                }
            }
            for (int column = 0; column < IconInnerTextColumns.Items.Count; column++)
            {
                if (IconInnerTextColumns.GetItemChecked(column))
                {
                    pointdescriptionarray.Add(column.ToString());
                }
            }
            for (int column = 0; column < IconInnerImageColumns.Items.Count; column++)
            {
                if (IconInnerImageColumns.GetItemChecked(column))
                {
                    pointpicturearray.Add(column.ToString());
                }
            }
            string placemarkDescription = "";
            // The prefix goes into the description before any row text, so every later addition is
            // appended after it.
            if (!isreg)
            {
                placemarkDescription += advertisement;
            }
            if (isSameColumn)
            {
                // The loop starts at LonLatStartRow - 1, so a box value of 3 gives LonLatStartRow
                // 2 and a first row of 1. The last pair read is rows RowCount - 3 and RowCount -
                // 2.
                for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount - 2; row++)
                {
                    // Only the start row's longitude is null-checked. The coordinate cells of
                    // both rows are trimmed directly, so they must hold values, and a blank one on
                    // either row skips the segment.
                    if (dataGridView1[LongitudeColumn, row].Value != null
                        && dataGridView1[LongitudeColumn, row].Value.ToString().Trim() != "" && dataGridView1[LatitudeColumn, row].Value.ToString().Trim() != ""
                        && dataGridView1[LongitudeColumn, row + 1].Value.ToString().Trim() != ""
                        && dataGridView1[LatitudeColumn, row + 1].Value.ToString().Trim() != "")
                    {
                        string height = LineHightNumbericUpdown.Value.ToString();
                        // kmldata holds only the current segment and is added to linecolcet.
                        // placemarkDescription is not reset in this loop, so every segment gets
                        // the same description.
                        kmldata = conplacemarkname + creatpointname(row) + "到" + creatpointname(row + 1) + condescriptiontxt + placemarkDescription
                            + "</description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>" + LineModecomboBox1.Text + linemodend
                            + dataGridView1[LongitudeColumn, row].Value.ToString() + "," + dataGridView1[LatitudeColumn, row].Value.ToString() + "," + height + " "
                            + dataGridView1[LongitudeColumn, row + 1].Value.ToString() + "," + dataGridView1[LatitudeColumn, row + 1].Value.ToString() + "," + height
                            + lineplaceend;
                        linecolcet += kmldata;
                    }
                }
                // The shared style the segments point to, from the line color buttons and boxes.
                linestyletxt += cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString());
            }
            // Both flags can be set at once. Polygons are then appended to linecolcet after the
            // segments, and their styles after the shared line style.
            if (isinsamexls)
            {
                for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount; row++)
                {
                    // Only the coordinate cell is checked. The style, altitude and description
                    // cells read below are converted with ToString and must hold values.
                    if (dataGridView1[LonLatColumn, row].Value != null && dataGridView1[LonLatColumn, row].Value.ToString().Trim() != "")
                    {
                        for (int index = 0; index < pointdescriptionarray.Count; index++)
                        {
                            int column = Convert.ToInt32(pointdescriptionarray[index]);
                            // Each checked column adds one header:value pair for this row,
                            // appended to whatever the description already holds.
                            placemarkDescription = placemarkDescription + "<hr>" + dataGridView1.Columns[column].HeaderCell.Value.ToString() + ":" + dataGridView1[column, row].Value.ToString() + "</hr>";
                        }
                        // The style id carries the row index, so each polygon gets its own style,
                        // and the placemark below refers to it by the same id.
                        linestyletxt += creatpolygonStyle("polygonstyle" + row.ToString(), dataGridView1[PolygonOuterLineColor, row].Value.ToString(), dataGridView1[PolygonOuterLineWidth, row].Value.ToString(), dataGridView1[PolygonFillColor, row].Value.ToString());
                        kmldata = creatpolygonplacemark(creatpointname(row), placemarkDescription, "polygonstyle" + row.ToString(), dataGridView1[PolygonAltitude, row].Value.ToString(), dataGridView1[LonLatColumn, row].Value.ToString());
                        linecolcet += kmldata;
                        // Concatenation treats null as empty, so the next row's description starts
                        // with no text. The prefix added for unregistered use therefore reaches
                        // only the first polygon.
                        placemarkDescription = null;
                    }
                }
            }
            // On cancel nothing is written, but the built strings stay in the fields until the
            // next export clears them.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog1.FileName;
                // The comparison is exact, so a name ending in ".KML" still gets ".kml" added, for
                // example "a.KML.kml".
                if (Path.GetExtension(fileName) != ".kml")
                {
                    fileName += ".kml";
                }
                // The document name comes from the name typed in the dialog, without its
                // extension.
                File.WriteAllText(fileName, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + linecolcet + "</Document></kml>");
            }
        }

        /// <summary>
        /// Builds one sector polygon per row and saves them as KML. The sector's corner points come
        /// from getcoordslist, and the row's own site point is added at both ends.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            // A new calculator is created on each click and is used only inside this handler.
            坐标解算.Class1 sectorCalculator = new 坐标解算.Class1();
            TablehasLonStart = Convert.ToInt32(textBox1.Text);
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
            PolygonAltitude = comboBox4PolygonAltitude.SelectedIndex;
            PolygonDescrtionColumn = comboBox1PolygonDes.SelectedIndex;
            PolygonFillColor = comboBox6PolorFillColor.SelectedIndex;
            PolygonNameColumn = comboBox1PolygonName.SelectedIndex;
            PolygonOuterCoordnateColumn = comboBox2PolygonOuter.SelectedIndex;
            PolygonOuterLineColor = comboBox3PolygonOutColor.SelectedIndex;
            PolygonOuterLineWidth = comboBox5PolyonLineWidth.SelectedIndex;
            // Here these fields hold column indexes, not values. Each row's numbers are read from
            // those columns below. The radius column is a local, apart from the fly-along's row
            // counter tourRow (timer1_Tick), which may be running.
            int radiusColumn = comboBox1半径.SelectedIndex;
            h = comboBox2高度.SelectedIndex;
            ang = comboBox3方向角.SelectedIndex;
            theta = comboBox4半功率角.SelectedIndex;
            downtile = comboBox5倾角.SelectedIndex;
            pointnamearray.Clear();
            pointdescriptionarray.Clear();
            pointpicturearray.Clear();
            kmldata = "";
            linecolcet = "";
            linestyletxt = "";
            sameicon = true;
            for (int column = 0; column < IconNameColumns.Items.Count; column++)
            {
                if (IconNameColumns.GetItemChecked(column))
                {
                    pointnamearray.Add(column.ToString());
                }
            }
            for (int column = 0; column < IconInnerTextColumns.Items.Count; column++)
            {
                if (IconInnerTextColumns.GetItemChecked(column))
                {
                    pointdescriptionarray.Add(column.ToString());
                }
            }
            for (int column = 0; column < IconInnerImageColumns.Items.Count; column++)
            {
                if (IconInnerImageColumns.GetItemChecked(column))
                {
                    pointpicturearray.Add(column.ToString());
                }
            }
            string placemarkDescription = "";
            if (!isreg)
            {
                placemarkDescription += advertisement;
            }
            // With the sector box unchecked, the save below still writes a document header with no
            // placemarks.
            if (checkBox5基站扇区.Checked)
            {
                // This loop covers every row up to RowCount, unlike the segment loop in
                // button18_Click.
                for (int row = LonLatStartRow - 1; row < dataGridView1.RowCount; row++)
                {
                    // The latitude cell is null-checked but the longitude cell is trimmed, so both
                    // must hold values for a row to pass.
                    if (dataGridView1[LatitudeColumn, row].Value != null && dataGridView1[LongitudeColumn, row].Value.ToString().Trim() != "")
                    {
                        for (int index = 0; index < pointdescriptionarray.Count; index++)
                        {
                            int column = Convert.ToInt32(pointdescriptionarray[index]);
                            // As in button18_Click, the checked columns add header:value pairs to
                            // this row's description.
                            placemarkDescription = placemarkDescription + "<hr>" + dataGridView1.Columns[column].HeaderCell.Value.ToString() + ":" + dataGridView1[column, row].Value.ToString() + "</hr>";
                        }
                        string longitude = dataGridView1[LongitudeColumn, row].Value.ToString();
                        string latitude = dataGridView1[LatitudeColumn, row].Value.ToString();
                        string height = dataGridView1[h, row].Value.ToString();
                        coordsector = sectorCalculator.getcoordslist(
                            Convert.ToDouble(longitude),
                            Convert.ToDouble(latitude),
                            Convert.ToDouble(height),
                            Convert.ToDouble(dataGridView1[radiusColumn, row].Value.ToString()),
                            Convert.ToDouble(dataGridView1[ang, row].Value.ToString()),
                            Convert.ToDouble(dataGridView1[theta, row].Value.ToString()),
                            0d,
                            Convert.ToDouble(height));
                        // Each point's closing ",0" in the returned list is replaced. The height
                        // becomes the row's height, or the numeric box value when fixed heights
                        // are chosen, for the arc and the site point alike.
                        if (fixedcheckBox5.Checked)
                        {
                            height = polygonheightnumericUpDown8.Value.ToString();
                        }
                        // The added space lets the last point match ",0 " too; Trim then drops it.
                        // With a height of 30, "a,b,0 c,d,0" becomes "a,b,0 c,d,0 " and then
                        // "a,b,30 c,d,30".
                        coordsector = (coordsector + " ").Replace(",0 ", "," + height + " ").Trim();
                        string sitePoint = longitude + "," + latitude + "," + height;
                        // Putting the site point first and last closes the polygon ring at the
                        // site, so the sector outline starts and ends there.
                        coordsector = sitePoint + " " + coordsector;
                        coordsector = coordsector + " " + sitePoint;
                        // Per-row styles are built only when sharing is off. In shared mode
                        // linestyletxt stays empty until the save step fills it.
                        if (!ShareIconCheckedBox.Checked)
                        {
                            linestyletxt += creatpolygonStyle("polygonstyle" + row.ToString(), dataGridView1[PolygonOuterLineColor, row].Value.ToString(), dataGridView1[PolygonOuterLineWidth, row].Value.ToString(), dataGridView1[PolygonFillColor, row].Value.ToString());
                            kmldata += creatpolygonplacemark(creatpointname(row), placemarkDescription, "polygonstyle" + row.ToString(), polygonHeightModecomboBox1.Text, coordsector);
                        }
                        else
                        {
                            kmldata += creatpolygonplacemark(creatpointname(row), placemarkDescription, "polygonstyleshare", polygonHeightModecomboBox1.Text, coordsector);
                        }
                        // Resetting to null starts the next row's description and coordinates
                        // empty, so only the first sector carries the prefix.
                        placemarkDescription = null;
                        coordsector = null;
                    }
                }
            }
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog1.FileName;
                if (Path.GetExtension(fileName) != ".kml")
                {
                    fileName += ".kml";
                }
                // The shared style is built only after OK, from the current button colors and
                // width box. It replaces linestyletxt, which is empty in shared mode.
                if (ShareIconCheckedBox.Checked)
                {
                    linestyletxt = creatpolygonStyle("polygonstyleshare", ToHexColor(outerlinecolorbutton21.BackColor), outerlinescalenumericUpDown6.Value.ToString(), ToHexColor(pfillcolorbutton20.BackColor));
                }
                // Sector placemarks are collected in kmldata, not in linecolcet, and are written
                // after the styles.
                File.WriteAllText(fileName, kmlstartconname + Path.GetFileNameWithoutExtension(saveFileDialog1.FileName) + "</name>" + linestyletxt + kmldata + "</Document></kml>");
            }
        }

        /// <summary>
        /// The picked color is kept in the button's BackColor and read through ToHexColor when a
        /// shared sector style is saved. Cancel leaves the previous color.
        /// </summary>
        private void pfillcolorbutton20_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                pfillcolorbutton20.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Works like the fill color button. This BackColor becomes the shared sector style's
        /// outline color.
        /// </summary>
        private void outerlinecolorbutton21_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                outerlinecolorbutton21.BackColor = colorDialog1.Color;
            }
        }

        private void button20_Click(object sender, EventArgs e)
        {
            // Shows the longitude and latitude returned for screen coordinates (1, 1).
            PointOnTerrainGE point = ge.GetPointOnTerrainFromScreenCoords(1d, 1d);
            MessageBox.Show(point.Longitude.ToString() + "," + point.Latitude.ToString());
        }

        /// <summary>
        /// Aims the camera along the current segment, captures the view to a JPEG and writes a KML
        /// image overlay for it. It needs camera, segmentStart and segmentEnd already set, as
        /// timer1_Tick does before calling it.
        /// </summary>
        public void setcam()
        {
            // Focus altitude 0 in absolute mode, with zero tilt, are set on the camera object that
            // timer1_Tick fetched and gave its midpoint focus.
            camera.FocusPointAltitude = 0d;
            camera.FocusPointAltitudeMode = AltitudeModeGE.AbsoluteAltitudeGE;
            camera.Tilt = 0d;
            // The bearing from segmentStart to segmentEnd, minus 90 degrees, gives the azimuth. A
            // bearing of 90 gives an azimuth of 0.
            camera.Azimuth = projection.GetBearing(segmentStart, segmentEnd) - 90d;
            // The range is fixed at 700 for every segment, whatever the segment's length.
            camera.Range = 700d;
            ge.SetCamera(camera, 5d);
            // Pauses the current thread one second between the camera call and the capture.
            Thread.Sleep(1000);
            // The JPEG and the KML share a base name built from tourRow. The G:\PPP folder must
            // exist, or the writes throw.
            string imagePath = "G:\\PPP\\" + creatpointname(tourRow, ";") + ".jpeg";
            screenCapture.CaptureWindowToFile((IntPtr)ge.GetRenderHwnd(), imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
            // The extents are read after the move, so the overlay's north, south, east and west
            // bounds match the captured view.
            ViewExtentsGE extents = ge.ViewExtents;
            // The rotation is the negated azimuth: a bearing of 120 gives an azimuth of 30 and a
            // rotation of -30.
            File.WriteAllText("G:\\PPP\\" + creatpointname(tourRow, ";") + ".kml",
                cr.creatimageoverlay(tourRow.ToString(), "ffffffff", imagePath, "0", "clamptoground",
                    extents.North.ToString(), extents.South.ToString(), extents.East.ToString(), extents.West.ToString(),
                    (-camera.Azimuth).ToString()));
        }

        /// <summary>
        /// Handles one row per tick. The timer switches itself off once tourRow reaches RowCount - 1.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // With RowCount 10, rows up to 8 are handled and the timer stops on the tick where
            // tourRow is 9.
            if (tourRow < dataGridView1.RowCount - 1)
            {
                // Only the start longitude is null-checked. The other three coordinate cells are
                // trimmed directly and must hold values.
                if (dataGridView1[LongitudeColumn, tourRow].Value != null
                    && dataGridView1[LongitudeColumn, tourRow].Value.ToString().Trim() != ""
                    && dataGridView1[LatitudeColumn, tourRow].Value.ToString().Trim() != ""
                    && dataGridView1[endLongitudeColumn, tourRow].Value.ToString().Trim() != ""
                    && dataGridView1[endLatitudeColumn, tourRow].Value.ToString().Trim() != "")
                {
                    string startLongitude = dataGridView1[LongitudeColumn, tourRow].Value.ToString();
                    string startLatitude = dataGridView1[LatitudeColumn, tourRow].Value.ToString();
                    string endLongitude = dataGridView1[endLongitudeColumn, tourRow].Value.ToString();
                    string endLatitude = dataGridView1[endLatitudeColumn, tourRow].Value.ToString();
                    string height = LineHightNumbericUpdown.Value.ToString();
                    // Unlike the export, the segment placemark here has an empty description.
                    kmldata = conplacemarkname + creatpointname(tourRow)
                        + "</name><description></description><styleUrl>#lineshare</styleUrl><LineString><tessellate>1</tessellate><altitudeMode>"
                        + LineModecomboBox1.Text + linemodend
                        + startLongitude + "," + startLatitude + "," + height + " "
                        + endLongitude + "," + endLatitude + "," + height
                        + lineplaceend;
                    // The two end points are written as point placemarks with empty name,
                    // description and style.
                    string endPoints = cr.creatpointplacemark("", "", "", startLongitude + "," + startLatitude + "," + height)
                        + cr.creatpointplacemark("", "", "", endLongitude + "," + endLatitude + "," + height);
                    // The scratch file is overwritten on each tick, so only the current segment
                    // and its two end points are shown. The shared line style is built here, as the
                    // other buttons reset linestyletxt while the tour runs.
                    File.WriteAllText("c:\\temp.kml", kmlstartconname + "KmlFile</name>" + cr.creatlinearraystyle("lineshare", ToHexColor(NormalLineColorButton8.BackColor), NormalLineScalnumericUpDown6.Value.ToString(), ToHexColor(HighLightLineColorbutton9.BackColor), HighlighLineScalnumericUpDown8.Value.ToString()) + endPoints + kmldata + "</Document></kml>");
                    // The file path is fixed, so writing needs access to the C: root.
                    ge.OpenKmlFile("c:\\temp.kml", 1);
                    // The camera is fetched fresh on each tick, and only its focus is changed here
                    // before setcam sets the rest. Start (10, 20) and end (12, 24) give focus (11,
                    // 22).
                    camera = ge.GetCamera(1);
                    camera.FocusPointLongitude = (double.Parse(startLongitude) + double.Parse(endLongitude)) / 2d;
                    camera.FocusPointLatitude = (double.Parse(startLatitude) + double.Parse(endLatitude)) / 2d;
                    // setcam takes its bearing from these two points, so they must be set before
                    // the call.
                    segmentStart.Lng = double.Parse(startLongitude);
                    segmentStart.Lat = double.Parse(startLatitude);
                    segmentEnd.Lng = double.Parse(endLongitude);
                    segmentEnd.Lat = double.Parse(endLatitude);
                    setcam();
                }
                // tourRow advances even when the row is skipped, so blank rows cost one tick each.
                tourRow++;
                // Returning here keeps the timer running for the next row.
                return;
            }
            // tourRow is not reset here, so re-enabling the timer alone would stop again on the
            // next tick.
            timer1.Enabled = false;
        }

        /// <summary>
        /// Disposes the form's component container only when called with disposing true, then
        /// passes the call on to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
