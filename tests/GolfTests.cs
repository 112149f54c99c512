/*
 * Each test drives the golf Form1 end to end inside Ui.Run and writes into its own temporary
 * folder. It loads a sheet or CSV, sets the form's column pickers and check lists, and presets the
 * save dialog's file name. It then clicks one export button and reads back the .kml written under
 * that name. Load and Save are the shared steps, and in every test Save comes after all pickers
 * are set. The asserts check placemark names, coordinate text and description fragments, and that
 * every styleUrl names a style in the same document.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using Golf = EXCEL转KML高级模式通用版本高尔夫;

/// <summary>The golf program's jobs, through its own buttons on a loaded sheet.</summary>
public class GolfTests
{
    /// <summary>
    /// Every element lookup is prefixed with K, because a bare local name would match nothing in a
    /// namespaced KML document.
    /// </summary>
    static readonly XNamespace K = Ui.K;

    // Opens the file (the fixture unless given), picks 经度/纬度 and names placemarks by 名称.
    static void Load(Golf.Form1 f, string path = null)
    {
        // A null path falls back to the shared fixture.xls data file.
        Ui.Open(f, path ?? Ui.Data("fixture.xls"));
        Ui.Pick(f.LongitudeColumncomboBox1, "经度");
        Ui.Pick(f.LatitudeColumncomboBox1, "纬度");
        // Checking 名称 makes that column supply the placemark names the tests assert, such as A站,
        // B站, C站.
        Ui.Check(f.IconNameColumns, "名称");
    }

    static XDocument Save(Golf.Form1 f, Button button, string dir, string name)
    {
        // Only the name without extension is preset; the load below expects the click to have
        // written name + ".kml" in the same folder.
        f.saveFileDialog1.FileName = Path.Combine(dir, name);
        // PerformClick runs the handler on this thread before returning, so the file is read right
        // after it; only the same-row test waits longer, for its timer.
        button.PerformClick();
        return XDocument.Load(Path.Combine(dir, name + ".kml"));
    }

    /// <summary>
    /// Values come back in document order, so index 0 belongs to the first placemark and index 2 to
    /// the third.
    /// </summary>
    static string[] Texts(XDocument doc, string element) { return doc.Descendants(K + element).Select(e => e.Value).ToArray(); }

    // There are styleUrls, and each names a Style or StyleMap of the same document (or is a bare "#").
    static void StylesResolve(XDocument doc)
    {
        Assert.NotEmpty(Texts(doc, "styleUrl"));
        // bareAllowed lets a styleUrl that is only "#" pass without naming a style.
        Ui.StylesResolve(doc, bareAllowed: true);
    }

    /// <summary>
    /// The invariant culture makes "116.395" parse the same way whatever the machine's locale.
    /// </summary>
    static double D(string s) { return double.Parse(s, CultureInfo.InvariantCulture); }

    [Fact]
    public void Golf_button3_writes_points_with_row_styles()
    {
        // A fresh folder per test keeps the output files of different tests apart.
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f);
            Ui.Pick(f.NormalIconColorcomboBox7, "图标颜色");
            Ui.Pick(f.NormalIconScalcomboBox6, "图标大小");
            Ui.Check(f.IconInnerTextColumns, "描述");
            var doc = Save(f, f.button3, dir, "点");
            Assert.Equal(new[] { "A站", "B站", "C站" }, Ui.Names(doc));
            Assert.Equal("116.39,39.91,0", Texts(doc, "coordinates")[0]);
            // Each checked description column is written as column:value inside an hr element,
            // here A站's 描述 cell.
            Assert.Contains("<hr>描述:东城</hr>", Texts(doc, "description")[0]);
            StylesResolve(doc);
            // The per-row style id is the row name followed by 号塔正常; its color and scale are
            // expected from A站's 图标颜色 and 图标大小 cells.
            var a = doc.Descendants(K + "Style").First(s => (string)s.Attribute("id") == "A站号塔正常");
            Assert.Equal("ff0000ff", a.Descendants(K + "color").First().Value);
            Assert.Equal("1.2", a.Descendants(K + "scale").First().Value);
        });
    }

    // The pickers left on "无" hold that column's index, so the chosen sheet needs it too.
    [Fact]
    public void Golf_button3_writes_the_sheet_double_clicked_in_the_list()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f, Ui.Data("two-sheets.xlsx"));
            // Index 1 is the second sheet of two-sheets.xlsx, so names S1 to S3 and the third
            // row's 117.3,40.3 come from that sheet.
            Ui.DoubleClick(f.listBox1, 1);
            var doc = Save(f, f.button3, dir, "二号场");
            Assert.Equal(new[] { "S1", "S2", "S3" }, Ui.Names(doc));
            Assert.Equal("117.3,40.3,0", Texts(doc, "coordinates")[2]);
        });
    }

    // Shared ("ABC") and per-row styles, each with and without the highlight StyleMap: the id a
    // placemark names is built apart from the styles written, so both must agree in every mode.
    [Fact]
    public void Golf_point_style_ids_resolve_in_every_mode()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f);
            // bool.ToString gives True or False, so the four runs save to distinct files such as
            // 点FalseTrue and never read one another's output.
            foreach (bool share in new[] { false, true })
                foreach (bool highlight in new[] { false, true })
                {
                    f.ShareIconCheckedBox.Checked = share;
                    f.HighlightModeCheckedBox.Checked = highlight;
                    var doc = Save(f, f.button3, dir, "点" + share + highlight);
                    StylesResolve(doc);
                    // Sharing gives one style for all three rows, per-row gives three; with
                    // highlight on, StyleMaps are counted instead of Styles.
                    Assert.Equal(share ? 1 : 3, doc.Descendants(K + (highlight ? "StyleMap" : "Style")).Count());
                    // The first placemark points at #ABC when shared, at the map #A站号塔 with
                    // highlight, and at the plain style #A站号塔正常 without it.
                    Assert.Equal(share ? "#ABC" : highlight ? "#A站号塔" : "#A站号塔正常", doc.Descendants(K + "Placemark").First().Element(K + "styleUrl").Value);
                }
        });
    }

    [Fact]
    public void Golf_button4_draws_lines_for_same_column_and_coordinate_strings()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f);
            f.InSameColumnradioButton.Checked = true;
            var doc = Save(f, f.button4, dir, "同列");
            // Three rows joined in sheet order give two segments, each named from-row 到 to-row.
            Assert.Equal(new[] { "A站到B站", "B站到C站" }, Ui.Names(doc));
            // Here 39.9 has no trailing zero, while the coordinate-string run below keeps 39.90 as
            // the cell holds it.
            Assert.Equal("116.41,39.92,0 116.43,39.9,0", Texts(doc, "coordinates")[1]);
            StylesResolve(doc);
            Assert.Equal("ff0000ff", doc.Descendants(K + "Style").First().Descendants(K + "color").First().Value);

            // The same form instance is reused, so the name and lon/lat picks from Load still hold
            // while the mode switches to the 坐标串 column.
            f.radioButton1isinsamexls.Checked = true;
            Ui.Pick(f.comboBox1LonLatarray, "坐标串");
            Ui.Pick(f.NormalLineColorcomboBox13, "线颜色");
            Ui.Pick(f.NormalLineScalecomboBox12, "线宽");
            Ui.Pick(f.HighlightLineColorcomboBox15, "线颜色");
            Ui.Pick(f.HightlightLineScalecomboBox14, "线宽");
            Ui.Pick(f.comboBox1LineMode, "无");
            doc = Save(f, f.button4, dir, "坐标串");
            Assert.Equal(3, doc.Descendants(K + "LineString").Count());
            Assert.StartsWith("116.43,39.90,0 116.44,39.90,0", Texts(doc, "coordinates")[2]);
            StylesResolve(doc);
            // The LineStyle children are compared in element order, color then width, taken from
            // the 线颜色 and 线宽 cells.
            var c = doc.Descendants(K + "Style").First(s => (string)s.Attribute("id") == "linestyle2正常");
            Assert.Equal(new[] { "ffff0000", "4" }, c.Descendants(K + "LineStyle").Elements().Select(e => e.Value));
        });
    }

    // Same column: a row without coordinates starts no segment. Coordinate strings: the
    // description holds every checked column.
    [Fact]
    public void Golf_button4_skips_blank_rows_and_keeps_every_description_column()
    {
        string dir = Ui.TempDir();
        // P2 has empty coordinates; the only segment expected is P3到P4, so P1 joins neither P2 nor
        // P3 across the blank row.
        File.WriteAllText(Path.Combine(dir, "空行.csv"), "名称,经度,纬度\nP1,116.39,39.91\nP2,,\nP3,116.41,39.92\nP4,116.43,39.90\n");
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f, Path.Combine(dir, "空行.csv"));
            f.InSameColumnradioButton.Checked = true;
            Assert.Equal(new[] { "P3到P4" }, Ui.Names(Save(f, f.button4, dir, "同列")));
        });
        // A second Run gives a new form, so the CSV's picks do not carry into the fixture run.
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f);
            f.radioButton1isinsamexls.Checked = true;
            Ui.Pick(f.comboBox1LonLatarray, "坐标串");
            Ui.Pick(f.comboBox1LineMode, "无");
            Ui.Check(f.IconInnerTextColumns, "描述");
            Ui.Check(f.IconInnerTextColumns, "类别");
            var doc = Save(f, f.button4, dir, "坐标串");
            // The third placemark's description has one hr per checked column, in the order they
            // were checked.
            Assert.Equal(new[] { "描述:西城", "类别:乙" }, doc.Descendants(K + "description").ElementAt(2).Elements(K + "hr").Select(e => e.Value));
        });
    }

    // Same-row mode: each row's segment is opened in Google Earth (the stand-in), the camera is
    // turned so the segment runs across the picture, the window captured and laid back on the
    // ground as an overlay; a row without an end point (PX) is passed over. tourRow is left over from
    // an earlier run (a tour ends on the last row) and the camera is unset, as in a fresh start.
    [Fact]
    public void Golf_button4_same_row_flies_along_and_captures_each_segment()
    {
        // The current folder is changed for this run and restored in finally, so later tests see
        // the original one.
        string dir = Ui.TempDir(), before = Environment.CurrentDirectory;
        Directory.CreateDirectory(Path.Combine(dir, "c:"));
        Directory.CreateDirectory(Path.Combine(dir, "G:", "PPP"));
        // PX has empty end coordinates and so has no end point.
        File.WriteAllText(Path.Combine(dir, "线.csv"), "名称,经度,纬度,终点经度,终点纬度\nP1,116.39,39.91,116.40,39.92\nPX,116.40,39.92,,\nP2,116.40,39.92,116.40,39.90\n");
        Environment.CurrentDirectory = dir;
        try
        {
            Ui.Run<Golf.Form1>(f =>
            {
                Load(f, Path.Combine(dir, "线.csv"));
                Ui.Pick(f.LongitudeColumncomboBox2, "终点经度");
                Ui.Pick(f.LatitudeColumncomboBox2, "终点纬度");
                f.InSameRowradioButton2.Checked = true;
                f.tourRow = 8;
                Save(f, f.button4, dir, "同行");
                DateTime deadline = DateTime.Now.AddSeconds(40);
                // Rows are processed later by timer1 ticks, so messages are pumped with DoEvents
                // until the timer stops or 40 seconds pass.
                while (f.timer1.Enabled && DateTime.Now < deadline) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                Assert.False(f.timer1.Enabled);
                Assert.False(File.Exists(Path.Combine(dir, "G:", "PPP", "PX.kml")));

                // temp.kml is rewritten for each row, so once the run ends it holds the last row,
                // P2.
                var temp = XDocument.Load(Path.Combine(dir, "c:", "temp.kml"));
                Assert.Equal("P2", Texts(temp, "name").Last());
                Assert.Equal("116.40,39.92,0 116.40,39.90,0", Texts(temp, "coordinates").Last());
                StylesResolve(temp);

                foreach (string name in new[] { "P1", "P2" })
                {
                    string jpeg = Path.Combine(dir, "G:", "PPP", name + ".jpeg");
                    using (var image = new Bitmap(jpeg))
                    {
                        Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                        Assert.True(image.Width >= 400 && image.Height >= 300);
                        // Every second pixel of a 300×200 corner is sampled, giving 15000
                        // brightness values; between 50 and 3750 of them must be dark, so the
                        // capture is neither blank nor mostly dark.
                        var shades = Enumerable.Range(0, 150 * 100).Select(i => image.GetPixel(i % 150 * 2, i / 150 * 2).GetBrightness()).ToList();
                        Assert.InRange(shades.Count(x => x < 0.5), 50, shades.Count / 4);
                    }
                    var box = XDocument.Load(Path.Combine(dir, "G:", "PPP", name + ".kml")).Descendants(K + "GroundOverlay").Single();
                    // The overlay names the jpeg by its absolute G:\PPP path, not one relative to
                    // the kml.
                    Assert.Equal(@"G:\PPP\" + name + ".jpeg", box.Element(K + "Icon").Value);
                    var b = box.Element(K + "LatLonBox");
                    // The box is centred on the segment's midpoint and turned back by the camera's heading.
                    Assert.Equal(name == "P1" ? 116.395 : 116.40, (D(b.Element(K + "east").Value) + D(b.Element(K + "west").Value)) / 2, 9);
                    Assert.Equal(name == "P1" ? 39.915 : 39.91, (D(b.Element(K + "north").Value) + D(b.Element(K + "south").Value)) / 2, 9);
                    if (name == "P1") Assert.InRange(D(b.Element(K + "rotation").Value), 52, 53);
                    else
                    {
                        // Due south: bearing 180, camera heading 90 (the segment runs across the
                        // picture), overlay turned -90 (KML rotations are counter-clockwise).
                        Assert.Equal(90, f.camera.Azimuth, 9);
                        // After the capture the camera is left at range 700 and tilt 0, so it
                        // looks straight down.
                        Assert.Equal(new[] { 700d, 0d }, new[] { f.camera.Range, f.camera.Tilt });
                        Assert.Equal("-90", b.Element(K + "rotation").Value);
                        var v = f.ge.ViewExtents;
                        // Each box edge must equal the matching ViewExtents value as a string, so
                        // the captured view's extents are written unchanged.
                        Assert.Equal(new[] { v.North, v.South, v.East, v.West }.Select(x => x.ToString()), new[] { "north", "south", "east", "west" }.Select(e => b.Element(K + e).Value));
                    }
                }
            });
        }
        finally { Environment.CurrentDirectory = before; }
    }

    [Fact]
    public void Golf_button5_joins_all_rows_in_one_line()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            // Only lon/lat are picked and no name column, yet the single placemark is still named
            // after the saved file, 连线.
            Ui.Open(f, Ui.Data("fixture.xls"));
            Ui.Pick(f.LongitudeColumncomboBox1, "经度");
            Ui.Pick(f.LatitudeColumncomboBox1, "纬度");
            var doc = Save(f, f.button5, dir, "连线");
            Assert.Equal("连线", doc.Descendants(K + "Placemark").Single().Element(K + "name").Value);
            // The joined line holds one coordinate per row, one per line; splitting on CR and LF
            // drops the line breaks.
            Assert.Equal(new[] { "116.39,39.91,0", "116.41,39.92,0", "116.43,39.9,0" }, Texts(doc, "coordinates").Single().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
            StylesResolve(doc);
        });
    }

    [Fact]
    public void Golf_button18_writes_a_polygon_per_coordinate_string()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Ui.Open(f, Ui.Data("fixture.xls"));
            f.radioButton1isinsamexls.Checked = true;
            Ui.Pick(f.comboBox1LonLatarray, "坐标串");
            Ui.Pick(f.comboBox3PolygonOutColor, "线颜色");
            Ui.Pick(f.comboBox5PolyonLineWidth, "线宽");
            // The 图标颜色 column is reused here as the polygon fill color.
            Ui.Pick(f.comboBox6PolorFillColor, "图标颜色");
            Ui.Pick(f.comboBox4PolygonAltitude, "无");
            Ui.Check(f.IconNameColumns, "名称");
            Ui.Check(f.IconInnerTextColumns, "类别");
            var doc = Save(f, f.button18, dir, "面");
            Assert.Equal(new[] { "A站", "B站", "C站" }, Ui.Names(doc));
            // B站's ring ends on its first point, 116.41,39.92, so the ring is closed.
            Assert.Equal("116.41,39.92,0 116.42,39.92,0 116.42,39.93,0 116.41,39.92,0", doc.Descendants(K + "LinearRing").ElementAt(1).Value);
            Assert.Equal("类别:乙", doc.Descendants(K + "description").ElementAt(2).Element(K + "hr").Value);
            StylesResolve(doc);
            var b = doc.Descendants(K + "Style").ElementAt(1);
            // PolyStyle's Value joins all its text, so it equalling ff00ff00 means the fill color
            // is its only content.
            Assert.Equal(new[] { "ff00ff00", "3", "ff00ff00" }, new[] { "color", "width" }.Select(e => b.Element(K + "LineStyle").Element(K + e).Value).Concat(new[] { b.Element(K + "PolyStyle").Value }));
        });
    }

    // Same column: a segment per pair of filled rows (a blank row starts none), styled by the shared
    // "lineshare" line style.
    [Fact]
    public void Golf_button18_same_column_joins_filled_rows_in_the_shared_line_style()
    {
        string dir = Ui.TempDir();
        File.WriteAllText(Path.Combine(dir, "列.csv"), "名称,经度,纬度\nP1,116.39,39.91\nP2,,\nP3,116.40,39.92\nP4,116.41,39.93\n");
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f, Path.Combine(dir, "列.csv"));
            f.InSameColumnradioButton.Checked = true;
            var doc = Save(f, f.button18, dir, "同列");
            Assert.Equal(new[] { "P3到P4" }, Ui.Names(doc));
            StylesResolve(doc);
        });
    }

    [Fact]
    public void Golf_button19_writes_base_station_sectors()
    {
        string dir = Ui.TempDir();
        Ui.Run<Golf.Form1>(f =>
        {
            Load(f);
            Ui.Pick(f.comboBox1半径, "半径");
            Ui.Pick(f.comboBox2高度, "高度");
            Ui.Pick(f.comboBox3方向角, "方向角");
            Ui.Pick(f.comboBox4半功率角, "功率角");
            Ui.Pick(f.comboBox5倾角, "无");
            // ShareIconCheckedBox is also set, and StylesResolve still has to find every sector's
            // styleUrl.
            f.checkBox5基站扇区.Checked = true;
            f.ShareIconCheckedBox.Checked = true;
            var doc = Save(f, f.button19, dir, "扇区");
            Assert.Equal(3, doc.Descendants(K + "Polygon").Count());
            StylesResolve(doc);
            // B站: 500 m, azimuth 120, beamwidth 65, height 25; the ring closes on the site.
            var ring = Ui.Coords(doc.Descendants(K + "LinearRing").ElementAt(1).Value);
            Assert.Equal(new[] { 116.41, 39.92, 25 }, ring.First());
            Assert.Equal(ring.First(), ring.Last());
            // Only the arc points between the site at the start and end are checked: each must lie
            // about 500 m out and within 120 ± 32.5 degrees, widened by 0.1.
            foreach (var p in ring.Skip(1).Take(ring.Length - 2))
            {
                // Degrees become metres with the 6378137 m radius, scaled east by cos(latitude);
                // for example 0.001 degrees north is about 111 m.
                double north = (p[1] - 39.92) * Math.PI / 180 * 6378137, east = (p[0] - 116.41) * Math.PI / 180 * 6378137 * Math.Cos(39.92 * Math.PI / 180);
                Assert.InRange(Math.Sqrt(north * north + east * east), 499, 501);
                // Atan2(east, north) gives a bearing from north, and adding 360 before % 360 keeps
                // it within 0 to 360.
                Assert.InRange((Math.Atan2(east, north) * 180 / Math.PI + 360) % 360, 87.4, 152.6);
                Assert.Equal(25, p[2]);
            }
        });
    }

    [Fact]
    public void Golf_button20_shows_the_terrain_point_at_the_view_corner()
    {
        Ui.Run<Golf.Form1>(f =>
        {
            // The camera is set first so that ViewExtents has defined corners before the button is
            // clicked.
            f.ge.SetCamera(new EARTHLib.CameraInfoGE { FocusPointLongitude = 116.4, FocusPointLatitude = 39.9, Range = 1000 }, 5);
            f.button20.PerformClick();
            // Exactly one message must have been shown, holding lon,lat separated by a comma.
            var lonlat = Ui.Messages.Single().Split(',').Select(double.Parse).ToArray();
            // The reported point must match the view's north-east corner, East for longitude and
            // North for latitude.
            Assert.Equal(f.ge.ViewExtents.East, lonlat[0], 9);
            Assert.Equal(f.ge.ViewExtents.North, lonlat[1], 9);
        });
    }
}
