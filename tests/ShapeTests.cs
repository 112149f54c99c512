/*
 * Drives program 1's form as a user would and checks the KML it writes for polygons, sectors and
 * three coloured lines, plus the offset button that rewrites the grid. Each test runs inside
 * Ui.Run on a fresh form and loads the fixture sheet with Ui.Load. It then picks columns or "无" in
 * the combo boxes and saves through Save. Save presets saveFileDialog1, clicks the button and
 * parses the file, so the checks read placemarks, styles and coordinate rings. Bearing and Metres
 * recompute the geometry so sector radii, angles and the offset can be compared within tolerances.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using P1 = EXCEL转KML高级模式通用版本;

/// <summary>Program 1: polygons (button18), sectors (button19), lines (button4), three lines (button35), offset (button34).</summary>
public class ShapeTests
{
    /// <summary>
    /// Shared with Ui so every Descendants lookup matches the namespace the programs write.
    /// </summary>
    static readonly XNamespace K = Ui.K;
    /// <summary>
    /// Grid cells and expected numbers use a dot decimal, so parsing must not follow the machine's
    /// culture.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    // Clicks the button by its field name (button34 and button35 are private) on its tab page.
    static void Click(P1.Form1 f, string button)
    {
        // NonPublic is included so private buttons can be reached. A misspelt name makes GetField
        // return null and the test fails with a null reference, not a quiet skip.
        Ui.Click((Button)typeof(P1.Form1).GetField(button, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(f));
    }

    // Saves through the button into a fresh folder; returns the parsed KML with every styleUrl checked.
    static XDocument Save(P1.Form1 f, string button)
    {
        // A new folder per save keeps an earlier run's out.kml from being read if the button
        // writes nothing.
        string path = Path.Combine(Ui.TempDir(), "out.kml");
        // The button is expected to write to the name preset here; Ui's timer answers any modal
        // dialog it opens.
        f.saveFileDialog1.FileName = path;
        Click(f, button);
        var doc = XDocument.Load(path);
        // Fails the test if any styleUrl is a bare "#" or names no Style or StyleMap id.
        Ui.StylesResolve(doc);
        return doc;
    }

    static XElement[] Marks(XDocument d) { return d.Descendants(K + "Placemark").ToArray(); }

    /// <summary>
    /// Reads only the first coordinates element; each point comes back as [lon, lat] or [lon, lat,
    /// alt].
    /// </summary>
    static double[][] Coords(XElement e) { return Ui.Coords(e.Descendants(K + "coordinates").First().Value); }

    static XElement StyleOf(XDocument d, XElement mark)
    {
        // Turns "#id" into "id". Single then also fails if the id is missing or two styles share
        // it.
        string id = mark.Element(K + "styleUrl").Value.TrimStart('#');
        return d.Descendants(K + "Style").Single(s => (string)s.Attribute("id") == id);
    }

    /// <summary>
    /// KML colours are aabbggrr with alpha forced to ff, so Color.Red (255,0,0) gives "ff0000ff".
    /// </summary>
    static string Hex(Color c) { return "ff" + c.B.ToString("x2") + c.G.ToString("x2") + c.R.ToString("x2"); }

    static double Bearing(double lon1, double lat1, double lon2, double lat2)
    {
        double p1 = lat1 * Math.PI / 180, p2 = lat2 * Math.PI / 180, dl = (lon2 - lon1) * Math.PI / 180;
        // Initial great-circle bearing from point 1 to point 2. Atan2 returns degrees in
        // −180..180, measured clockwise from north.
        double b = Math.Atan2(Math.Sin(dl) * Math.Cos(p2), Math.Cos(p1) * Math.Sin(p2) - Math.Sin(p1) * Math.Cos(p2) * Math.Cos(dl)) * 180 / Math.PI;
        // Maps into [0, 360): −90 becomes 270.
        return (b + 360) % 360;
    }

    /// <summary>
    /// Points are [lon, lat], so the indices are swapped to pass latitude first. The result is
    /// scaled by 1000 to compare in metres.
    /// </summary>
    static double Metres(double[] a, double[] b) { return P1.Form1.GetDistance(a[1], a[0], b[1], b[0]) * 1000; }

    [Fact]
    public void Button18_writes_one_polygon_per_coordinate_string_in_category_folders()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            f.radioButton1isinsamexls.Checked = true;
            Ui.Pick(f.comboBox1LonLatarray, "坐标串"); Ui.Pick(f.comboBox1kindtag, "类别");
            Ui.Pick(f.comboBox6PolorFillColor, "图标颜色"); Ui.Pick(f.comboBox3PolygonOutColor, "线颜色");
            Ui.Pick(f.comboBox5PolyonLineWidth, "线宽"); Ui.Pick(f.comboBox4PolygonAltitude, "无");
            Save(f, "button18");
            // Saving twice in one session guards against rows or folders piling up between runs.
            var d = Save(f, "button18");   // a second run in the session writes the same, not more
            // Keeps only folders that directly hold placemarks, so an outer container folder is
            // not counted.
            var folders = d.Descendants(K + "Folder").Where(x => x.Elements(K + "Placemark").Any()).ToArray();
            Assert.Equal(new[] { "甲", "乙" }, folders.Select(x => x.Element(K + "name").Value));
            Assert.Equal(new[] { 2, 1 }, folders.Select(x => x.Elements(K + "Placemark").Count()));
            var m = Marks(d);
            Assert.Equal(new[] { "A站", "B站", "C站" }, Ui.Names(d));
            // With altitude set to "无" the third coordinate is written as 0.
            Assert.Equal(new[] { 116.43, 39.90, 0 }, Coords(m[2])[0]);
            Assert.Equal("clampToGround", m[0].Descendants(K + "altitudeMode").Single().Value);
            // each polygon is styled from its row's line colour, width and fill; blank fill → the fill button
            string[] line = { "ff0000ff", "ff00ff00", "ffff0000" }, fill = { "ff0000ff", "ff00ff00", Hex(f.pfillcolorbutton20.BackColor) };
            for (int i = 0; i < 3; i++)
            {
                var s = StyleOf(d, m[i]);
                Assert.Equal(line[i], s.Element(K + "LineStyle").Element(K + "color").Value);
                // The fixture rows carry widths 2, 3 and 4, so row i expects i + 2.
                Assert.Equal((i + 2).ToString(), s.Element(K + "LineStyle").Element(K + "width").Value);
                Assert.Equal(fill[i], s.Element(K + "PolyStyle").Element(K + "color").Value);
            }
            // a sheet of one row (the others deleted in the grid) gives one folder with its polygon
            f.dataGridView1.Rows.RemoveAt(2); f.dataGridView1.Rows.RemoveAt(1);
            // Rows are removed from the highest index down so the second RemoveAt still hits the
            // intended row.
            Assert.Equal(new[] { "甲" }, Save(f, "button18").Descendants(K + "Folder").Where(x => x.Elements(K + "Placemark").Any()).Select(x => x.Element(K + "name").Value));
        });
    }

    [Fact]
    public void Button18_same_column_and_by_name_modes_group_rows_close_the_ring_and_fall_back_to_the_buttons()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            // "无" selects no column, so colour, width, fill and altitude must come from the
            // buttons and numeric box.
            foreach (var c in new[] { f.comboBox6PolorFillColor, f.comboBox3PolygonOutColor, f.comboBox5PolyonLineWidth, f.comboBox4PolygonAltitude }) Ui.Pick(c, "无");
            f.polygonHeightModecomboBox1.Text = "relativeToGround";
            f.InSameColumnradioButton.Checked = true;
            var d = Save(f, "button18");
            var m = Marks(d).Single();
            var ring = Coords(m);
            // Three rows give four vertices: the first is repeated at the end to close the ring.
            // Only lon/lat are compared.
            Assert.Equal(new[] { 116.39, 39.91, 116.41, 39.92, 116.43, 39.90, 116.39, 39.91 }, ring.SelectMany(p => p.Take(2)));
            Assert.Equal("relativeToGround", m.Descendants(K + "altitudeMode").Single().Value);
            var s = StyleOf(d, m);
            Assert.Equal(Hex(f.outerlinecolorbutton21.BackColor), s.Element(K + "LineStyle").Element(K + "color").Value);
            Assert.Equal(f.outerlinescalenumericUpDown6.Value.ToString(), s.Element(K + "LineStyle").Element(K + "width").Value);
            Assert.Equal(Hex(f.pfillcolorbutton20.BackColor), s.Element(K + "PolyStyle").Element(K + "color").Value);

            // the fill is read from each row's own cell; the shared style takes the last row's
            Ui.Pick(f.comboBox6PolorFillColor, "图标颜色");
            // Row 2 is the last row, so its fill must appear in the single shared style.
            f.dataGridView1[6, 2].Value = "80123456";
            Assert.Equal("80123456", StyleOf(d = Save(f, "button18"), Marks(d)[0]).Element(K + "PolyStyle").Element(K + "color").Value);

            // by name: runs of equal names in 名称 make one polygon each, the last run included
            f.dataGridView1[0, 1].Value = "A站";
            f.InSameColumnradioButtonAndName.Checked = true;
            d = Save(f, "button18");
            var g = Marks(d);
            Assert.Equal(new[] { "A站", "C站" }, Ui.Names(d));
            Assert.Equal(new[] { 2, 1 }, g.Select(x => Coords(x).Length));
        });
    }

    [Fact]
    public void Button18_dms_ring_closes_on_its_first_vertex_with_the_ptk_or_rtk_box_checked()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f, 1);   // 度分秒 sheet
            foreach (var c in new[] { f.comboBox6PolorFillColor, f.comboBox3PolygonOutColor, f.comboBox5PolyonLineWidth, f.comboBox4PolygonAltitude }) Ui.Pick(c, "无");
            f.InSameColumnradioButton.Checked = true;
            f.checkBox5DMS.Checked = true;
            // Both states are tried since the DMS conversion differs between the two boxes.
            foreach (bool ptk in new[] { true, false })
            {
                f.PTKcheckBox5.Checked = ptk;   // RTK follows as its opposite
                var ring = Coords(Marks(Save(f, "button18")).Single());
                Assert.Equal(ring[0], ring.Last());
            }
        });
    }

    [Fact]
    public void Button19_writes_a_closed_sector_per_row_at_its_radius()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            Ui.Pick(f.comboBox1半径, "半径"); Ui.Pick(f.comboBox2高度, "高度"); Ui.Pick(f.comboBox3方向角, "方向角"); Ui.Pick(f.comboBox4半功率角, "无");
            Ui.Pick(f.comboBox6PolorFillColor, "图标颜色"); Ui.Pick(f.comboBox3PolygonOutColor, "线颜色"); Ui.Pick(f.comboBox5PolyonLineWidth, "线宽");
            f.textBox3默认功率角.Text = "65";
            var d = Save(f, "button19");
            var m = Marks(d);
            Assert.Equal(new[] { "A站", "B站", "C站" }, Ui.Names(d));
            // Expected per-row values from the fixture's first sheet; az are the sectors' centre
            // directions.
            double[] lon = { 116.39, 116.41, 116.43 }, lat = { 39.91, 39.92, 39.90 }, r = { 300, 500, 400 }, h = { 30, 25, 20 }, az = { 0, 120, 240 };
            for (int i = 0; i < 3; i++)
            {
                var ring = Coords(m[i]);
                var site = new[] { lon[i], lat[i], h[i] };
                Assert.Equal(site, ring.First());
                Assert.Equal(site, ring.Last());
                // Skips the site, which opens and closes the ring, and checks only the arc points.
                foreach (var p in ring.Skip(1).Take(ring.Length - 2))
                {
                    // Every arc point must lie within 0.2 m of the row's radius.
                    Assert.InRange(Metres(site, p), r[i] - 0.2, r[i] + 0.2);
                    Assert.Equal(h[i], p[2]);
                }
                // (x + 540) % 360 − 180 folds an angle difference into [−180, 180). For az 0 the
                // first edge is expected at −32.5 (half of 65). A bearing of 327.5 gives 360 + 540
                // = 900, 900 % 360 = 180, 180 − 180 = 0.
                Assert.InRange(Math.Abs((Bearing(lon[i], lat[i], ring[1][0], ring[1][1]) - (az[i] - 32.5) + 540) % 360 - 180), 0, 0.01);
                Assert.InRange(Math.Abs((Bearing(lon[i], lat[i], ring[ring.Length - 2][0], ring[ring.Length - 2][1]) - (az[i] + 32.5) + 540) % 360 - 180), 0, 0.01);
            }
            Assert.Equal("ff00ff00", StyleOf(d, m[1]).Element(K + "LineStyle").Element(K + "color").Value);
        });
    }

    [Fact]
    public void Button19_repeat_box_gives_three_sectors_per_site_and_the_shared_style_comes_from_the_buttons()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f, 1);   // 度分秒 sheet: DMS coordinates, all sector values from the default boxes
            // With every column set to "无", radius, height, direction and angle all come from the
            // default boxes.
            foreach (var c in new[] { f.comboBox1半径, f.comboBox2高度, f.comboBox3方向角, f.comboBox4半功率角 }) Ui.Pick(c, "无");
            f.textBox5默认方向角.Text = "120"; f.textBox3默认功率角.Text = "60";
            f.checkBox5DMS.Checked = true;
            f.ShareIconCheckedBox.Checked = true;
            var d = Save(f, "button19");
            // The DMS sheet holds two sites.
            Assert.Equal(2, Marks(d).Length);   // one per site while the repeat box is off
            // With the share box on, exactly one Style may exist, and its colours must come from
            // the buttons.
            var s = d.Descendants(K + "Style").Single();
            Assert.Equal(Hex(f.outerlinecolorbutton21.BackColor), s.Element(K + "LineStyle").Element(K + "color").Value);
            Assert.Equal(Hex(f.pfillcolorbutton20.BackColor), s.Element(K + "PolyStyle").Element(K + "color").Value);

            // With the repeat box on, each site gets three sectors, so two sites give six
            // placemarks.
            f.checkBox5基站重复.Checked = true;
            foreach (bool shared in new[] { true, false })
            {
                f.ShareIconCheckedBox.Checked = shared;
                Ui.Pick(f.comboBox6PolorFillColor, "无"); Ui.Pick(f.comboBox3PolygonOutColor, "无"); Ui.Pick(f.comboBox5PolyonLineWidth, "无");
                var m = Marks(Save(f, "button19"));
                Assert.Equal(6, m.Length);
                // 116°23'24" and 39°54'36" converted to decimal degrees.
                var site = new[] { 116 + 23 / 60.0 + 24 / 3600.0, 39 + 54 / 60.0 + 36 / 3600.0 };
                // ring[7] is taken as the arc's middle point, and its rounded bearing is the
                // sector's direction. The % 360 turns 360 into 0.
                var mids = m.Take(3).Select(x => { var ring = Coords(x); Assert.InRange(Math.Abs(ring[0][0] - site[0]) + Math.Abs(ring[0][1] - site[1]), 0, 1e-9); Assert.Equal(ring[0], ring.Last()); return Math.Round(Bearing(site[0], site[1], ring[7][0], ring[7][1])) % 360; }).ToArray();
                // Starting from the default 120°, the three sectors come out as 120, 0 and 240 in
                // document order.
                Assert.Equal(new double[] { 120, 0, 240 }, mids);
            }
        });
    }

    [Fact]
    public void Button4_lines_refuse_without_registration_and_write_nothing()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            string path = Path.Combine(Ui.TempDir(), "lines.kml");
            f.saveFileDialog1.FileName = path;
            Click(f, "button4");
            // The text is recorded by Ui's timer when it answers the message box.
            Assert.Contains("限止使用此功能,注册后才能使用", Ui.Messages);
            // The refusal must leave the fresh folder completely empty.
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(path)));
        });
    }

    [Fact]
    public void Button35_writes_three_lines_each_in_its_colour_and_at_its_height()
    {
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            var d = Save(f, "button35");
            var m = Marks(d);
            Assert.Equal(new[] { "三色线1", "三色线2", "三色线3" }, Ui.Names(d));
            var colours = new[] { f.firstline, f.secondline, f.thirdline };
            var heights = new[] { f.line1HeightnumericUpDown16, f.line2HeightnumericUpDown17, f.line3HeightnumericUpDown18 };
            for (int i = 0; i < 3; i++)
            {
                // Each line style holds exactly one colour element, so Single also checks no extra
                // colour is written.
                Assert.Equal(Hex(colours[i].BackColor), StyleOf(d, m[i]).Descendants(K + "color").Single().Value);
                // Every vertex of line i takes that line's height from its numeric box.
                Assert.Equal(new[] { 116.39, 39.91, (double)heights[i].Value, 116.41, 39.92, (double)heights[i].Value, 116.43, 39.90, (double)heights[i].Value }, Coords(m[i]).SelectMany(p => p));
            }
        });
    }

    [Fact]
    public void Button34_moves_each_point_8_24_m_at_84_15_degrees_from_decimal_and_dms_coordinates()
    {
        // Sheet 0 holds decimal degrees and sheet 1 DMS text; each runs on its own fresh form.
        foreach (int sheet in new[] { 0, 1 })
            Ui.Run<P1.Form1>(f =>
            {
                Ui.Load(f, sheet);
                f.checkBox5DMS.Checked = sheet == 1;
                // Three decimal rows or two DMS rows. DMS cells pass through dmf2d to decimal text
                // before parsing.
                var before = Enumerable.Range(0, sheet == 0 ? 3 : 2).Select(i => new[] { f.dataGridView1[1, i].Value.ToString(), f.dataGridView1[2, i].Value.ToString() }
                    .Select(v => double.Parse(sheet == 0 ? v : f.dmf2d(v), Inv)).ToArray()).ToArray();
                // The button rewrites the longitude and latitude cells in place, so the grid is
                // re-read afterwards.
                Click(f, "button34");
                for (int i = 0; i < before.Length; i++)
                {
                    var after = new[] { double.Parse(f.dataGridView1[1, i].Value.ToString(), Inv), double.Parse(f.dataGridView1[2, i].Value.ToString(), Inv) };
                    // About 8.24 m at 84.15° is expected. The windows allow for rounding of the
                    // rewritten cells.
                    Assert.InRange(Metres(before[i], after), 8.1, 8.4);
                    Assert.InRange(Bearing(before[i][0], before[i][1], after[0], after[1]), 83.9, 84.4);
                }
            });
    }
}
