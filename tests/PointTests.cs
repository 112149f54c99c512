/*
 * Exports the fixture sheet through button3 and inspects the KML that results. Each export goes to
 * a new p<n>.kml, and before any assertion its Style and StyleMap ids must be unique. Elements are
 * matched by local name, so the KML namespace never has to be named. The tests choose columns for
 * pictures, text, colours, scales and categories through Ui helpers, then compare placemark order,
 * coordinates, descriptions and style values; one test also opens the .kmz written next to the
 * .kml.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using P1 = EXCEL转KML高级模式通用版本;

/// <summary>Program 1's point export (button3 → createpoint2015627) and the rules it rests on.</summary>
public class PointTests
{
    /// <summary>
    /// The counter is shared by the whole class, so every export gets its own file name; the kmz
    /// check reads n right after the export that used it.
    /// </summary>
    static int n;

    static XElement[] All(XDocument d, string name) { return d.Descendants().Where(e => e.Name.LocalName == name).ToArray(); }

    /// <summary>
    /// Wraps the element in a document so that All can search beneath it; returns the text of the
    /// first match and throws if there is none.
    /// </summary>
    static string Val(XElement e, string name) { return All(new XDocument(e), name).First().Value; }

    /// <summary>Clicks button3 saving to a fresh file; returns the parsed .kml after checking that every styleUrl resolves.</summary>
    static XDocument Export(P1.Form1 f, string dir)
    {
        f.saveFileDialog1.FileName = Path.Combine(dir, "p" + (++n) + ".kml");
        f.button3.PerformClick();
        return Resolved(File.ReadAllText(f.saveFileDialog1.FileName));
    }

    static XDocument Resolved(string kml)
    {
        XDocument d = XDocument.Parse(kml);
        var ids = All(d, "Style").Concat(All(d, "StyleMap")).Select(e => "#" + (string)e.Attribute("id")).ToList();
        // Duplicate ids would leave a styleUrl pointing at more than one style.
        Assert.Equal(ids.Count, ids.Distinct().Count());
        Ui.StylesResolve(d);
        return d;
    }

    static string[] Pictures(P1.Form1 f, string dir)
    {
        string pic = Path.Combine(dir, "pic");
        Directory.CreateDirectory(pic);
        string[] img = { Path.Combine(pic, "a.png"), Path.Combine(pic, "b.png") };
        foreach (string p in img) using (var b = new Bitmap(8, 6)) b.Save(p);
        // Column 12 of rows 0 to 2 gets a.png, b.png, a.png (r % 2), so one picture is shared by
        // two rows.
        for (int r = 0; r < 3; r++) f.dataGridView1[12, r].Value = img[r % 2];
        Ui.Check(f.IconInnerImageColumns, "坐标串");
        return img;
    }

    [Fact]
    public void Button3_writes_kml_and_kmz_with_names_descriptions_pictures_and_styles()
    {
        string dir = Ui.TempDir();
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            string[] img = Pictures(f, dir);
            Ui.Check(f.IconInnerTextColumns, "描述");
            Ui.Pick(f.NormalIconColorcomboBox7, "图标颜色");
            Ui.Pick(f.NormalIconScalcomboBox6, "图标大小");
            f.HighlightModeCheckedBox.Checked = true;
            XDocument d = Export(f, dir);

            // The first message is the registration notice.
            Assert.Contains("注册后才能使用更多功能", Ui.Messages[0]);
            var pm = All(d, "Placemark");
            Assert.Equal(new[] { "A站", "B站", "C站" }, Ui.Names(d));
            Assert.Equal("116.39,39.91,0", Val(pm[0], "coordinates"));
            Assert.Contains("<hr>描述:东城</hr>", Val(pm[0], "description"));
            // An empty 描述 cell still writes its label, with nothing after it.
            Assert.Contains("<hr>描述:</hr>", Val(pm[1], "description"));
            // Row 1 gets b.png, which is img[1].
            Assert.Contains("<img  src=\"file:///" + img[1] + "\">", Val(pm[1], "description"));
            // Style ids are built from the name and the row index, for example row 0 of A站 gives
            // A站0号塔; in highlight mode that id is a StyleMap whose two styles append 正常 and 高亮.
            Assert.Equal("#A站0号塔", Val(pm[0], "styleUrl"));
            Assert.Equal(3, All(d, "StyleMap").Length);
            var st = All(d, "Style").ToDictionary(e => (string)e.Attribute("id"));
            Assert.Equal("ff0000ff", Val(st["A站0号塔正常"], "color"));
            Assert.Equal("1.2", Val(st["A站0号塔正常"], "scale"));
            Assert.Equal("ffffffff", Val(st["C站2号塔正常"], "color"));
            Assert.Equal("http://maps.google.com/mapfiles/kml/pushpin/red-pushpin.png", Val(st["B站1号塔高亮"], "href"));
            // button3 is enabled again once the export has finished.
            Assert.True(f.button3.Enabled);

            using (var z = Ionic.Zip.ZipFile.Read(Path.ChangeExtension(f.saveFileDialog1.FileName, ".kmz")))
            {
                // Each picture becomes one thumbnail even though a.png is used twice, and the KML
                // sits under files/.
                Assert.Equal(new[] { "files/aThumbnail.jpg", "files/bThumbnail.jpg", "files/p" + n + ".kml" }, z.EntryFileNames.OrderBy(s => s));
                var ms = new MemoryStream();
                z["files/p" + n + ".kml"].Extract(ms);
                XDocument k = Resolved(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
                // Row 2 uses a.png, which inside the kmz is linked by its relative path.
                Assert.Contains("<img  src=\"./files/aThumbnail.jpg\">", Val(All(k, "Placemark")[2], "description"));
            }
        });
    }

    [Fact]
    public void Category_folders_hold_every_row_once_and_shared_ids_resolve()
    {
        string dir = Ui.TempDir();
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            string[] img = Pictures(f, dir);
            Ui.Pick(f.comboBox1kindtag, "类别");
            Ui.Pick(f.NormalIconScalcomboBox6, "图标大小");
            f.ShareIconCheckedBox.Checked = true;
            for (int run = 0; run < 2; run++)
            {
                f.HighlightModeCheckedBox.Checked = run == 1;
                XDocument d = Export(f, dir);
                var folders = All(d, "Folder");
                // Folders follow the 类别 values in the order they first appear, and each row
                // appears in exactly one folder.
                Assert.Equal(new[] { "甲", "乙" }, folders.Select(e => Val(e, "name")));
                Assert.Equal(new[] { "A站", "B站" }, Ui.Names(folders[0]));
                Assert.Equal(new[] { "C站" }, Ui.Names(folders[1]));
                Assert.All(All(d, "styleUrl").Where(u => u.Parent.Name.LocalName == "Placemark"), u => Assert.Equal("#ABC", u.Value));
                // Without highlight mode (run 0) the shared id ABC is a Style; with it (run 1) it
                // is a StyleMap.
                Assert.Equal(run == 1 ? "StyleMap" : "Style", All(d, "Style").Concat(All(d, "StyleMap")).Single(e => (string)e.Attribute("id") == "ABC").Name.LocalName);
                Assert.Contains("<img  src=\"file:///" + img[0] + "\">", Val(All(d, "Placemark")[2], "description"));
            }
            // With textBox6 set to 4, only the 乙 folder and C站 remain.
            f.textBox6.Text = "4";
            XDocument c = Export(f, dir);
            Assert.Equal("乙", Val(All(c, "Folder").Single(), "name"));
            Assert.Equal(new[] { "C站" }, Ui.Names(c));
            Assert.All(Ui.Messages, m => Assert.Contains("注册后才能使用更多功能", m));
        });
    }

    [Fact]
    public void Style_columns_fall_back_to_controls_and_level_colours_and_value_scales_apply()
    {
        string dir = Ui.TempDir();
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f);
            Ui.Pick(f.NormalIconColorcomboBox7, "数值");
            Ui.Pick(f.NormalIconScalcomboBox6, "数值");
            Ui.Pick(f.NormalLabelColorcomboBox1, "图标颜色");
            f.NormalLabelColorbutton8.BackColor = Color.FromArgb(1, 2, 3);
            f.checkBox5.Checked = true;
            f.checkBox6.Checked = true;
            XDocument d = Export(f, dir);
            // The scale is parsed so that the comparison does not depend on how the number's text
            // is written.
            var icon = All(d, "IconStyle").Select(e => Val(e, "color") + " " + double.Parse(Val(e, "scale"))).ToArray();
            var label = All(d, "LabelStyle").Select(e => Val(e, "color")).ToArray();
            // The first row has no icon colour; the scales rise by 0.45 per row, from 1.1 to 1.9.
            Assert.Equal(new[] { " 1.1", "ffff0000 1.55", "ff00ffff 1.9" }, icon);
            // The third label colour falls back to NormalLabelColorbutton8, RGB (1,2,3), written
            // in KML's aabbggrr order as ff030201.
            Assert.Equal(new[] { "ff0000ff", "ff00ff00", "ff030201" }, label);
            Assert.Equal("http://maps.google.com/mapfiles/kml/pushpin/ylw-pushpin.png", Val(All(d, "Style")[0], "href"));

            // At the form's starting levels, in aabbggrr order: 100 gives red, 80 yellow, 60
            // orange (ff,a5,00) and 40 blue; anything below 40 gives null.
            Assert.Equal("ff0000ff", f.getColorFromLevelNumber("100"));
            Assert.Equal("ff00ffff", f.getColorFromLevelNumber("80"));
            Assert.Equal("ff00a5ff", f.getColorFromLevelNumber("60"));
            Assert.Equal("ffff0000", f.getColorFromLevelNumber("40"));
            Assert.Null(f.getColorFromLevelNumber("39.9"));
        });
    }

    [Fact]
    public void DMS_PTK_and_RTK_text_is_written_as_decimal_degrees()
    {
        string dir = Ui.TempDir();
        Ui.Run<P1.Form1>(f =>
        {
            Ui.Load(f, 1);
            var modes = new[] { new[] { "经度", "纬度" }, new[] { "PTK经度", "PTK纬度" }, new[] { "RTK经度", "RTK纬度" } };
            for (int m = 0; m < 3; m++)
            {
                Ui.Pick(f.LongitudeColumncomboBox1, modes[m][0]);
                Ui.Pick(f.LatitudeColumncomboBox1, modes[m][1]);
                // The DMS box is on only for the first mode; PTK is switched on for mode 1 and RTK
                // for mode 2, and every mode must give the same decimal degrees.
                f.checkBox5DMS.Checked = m == 0;
                if (m == 1) f.PTKcheckBox5.Checked = true;
                if (m == 2) f.RTKcheckBox5.Checked = true;
                var c = All(Export(f, dir), "coordinates").Select(e => Ui.Coords(e.Value)[0]).ToArray();
                Assert.Equal(2, c.Length);
                Assert.Equal(116.39, c[0][0], 9);
                Assert.Equal(39.91, c[0][1], 9);
                Assert.Equal(116.41, c[1][0], 9);
                Assert.Equal(39.92, c[1][1], 9);
            }
            // 31°23'45.6" = 31 + 23/60 + 45.6/3600 = 31.396.
            Assert.Equal(31.396, double.Parse(f.dmf2d("31°23'45.6\"")), 9);
            // Text without degree, minute and second marks gives null.
            Assert.Null(f.dmf2d("31.396"));
            // 146:04:51.555355N = 146 + 4/60 + 51.555355/3600 ≈ 146.0809876.
            Assert.Equal(146.0809876, double.Parse(f.PTKdmf2d("146:04:51.555355N")), 6);
            // 31.040525 is read as 31°04'05.25" = 31 + 4/60 + 5.25/3600 = 31.068125.
            Assert.Equal(31.068125, double.Parse(f.RTKdmf2d("31.040525")), 6);
        });
    }
}
