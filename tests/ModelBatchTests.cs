/*
 * xUnit tests that work the form through its controls as a user would and then check the files it
 * writes. Most tests write CSV files to a temporary folder, open one through button17 and choose
 * the name, longitude and latitude columns. The model tests open the .kmz with DotNetZip and
 * compare its entry names and KML hrefs; the batch tests load the .kml files written next to each
 * CSV and compare their coordinates. Results are compared as ordered arrays, so the order of
 * placemarks and coordinates counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Xunit;
using P1 = EXCEL转KML高级模式通用版本;

/// <summary>Program 1: 3D models, the folder batch, About and the list helpers.</summary>
public class ModelBatchTests
{
    /// <summary>
    /// Namespace used to look up KML elements, taken from Ui so these queries match the elements
    /// the form writes.
    /// </summary>
    static readonly XNamespace K = Ui.K;
    /// <summary>
    /// The header shared by a.csv and b.csv gives columns 0 to 4: name, longitude, latitude, target
    /// file and model; the SelectedIndex values below refer to these positions.
    /// </summary>
    const string Head = "名称,经度,纬度,目标,模型\n";

    /// <summary>A folder with a.csv (A2 names b in 目标), b.csv, two .dae models and texture0…4.png; a.csv opened through button17.</summary>
    static string Setup(P1.Form1 f)
    {
        string dir = Ui.TempDir();
        // Only A2 has a target (b), so the batch test expects exactly one bridge, from A2 to the
        // first point of b.csv; m1.dae is used by two rows to check that a model is packed only
        // once.
        File.WriteAllText(Path.Combine(dir, "a.csv"), Head + "A1,116.39,39.91,,m1.dae\nA2,116.40,39.92,b,m2.dae\nA3,116.41,39.93,,m1.dae\n");
        File.WriteAllText(Path.Combine(dir, "b.csv"), Head + "B1,116.50,39.80,,m1.dae\nB2,116.51,39.81,,m2.dae\n");
        // The models and textures are placeholders: the tests check only which files are packed
        // and referenced, never their content.
        foreach (string m in new[] { "m1", "m2" }) File.WriteAllText(Path.Combine(dir, m + ".dae"), "<COLLADA/>");
        using (var bmp = new System.Drawing.Bitmap(1, 1))
            for (int i = 0; i < 5; i++) bmp.Save(Path.Combine(dir, "texture" + i + ".png"));
        Ui.Open(f, Path.Combine(dir, "a.csv"), f.button17);
        // Indexes 1 and 2 are 经度 and 纬度 in Head; checking item 0 names each placemark from the 名称
        // column.
        f.LongitudeColumncomboBox1.SelectedIndex = 1;
        f.LatitudeColumncomboBox1.SelectedIndex = 2;
        f.IconNameColumns.SetItemChecked(0, true);
        return dir;
    }

    /// <summary>Setup, then the 模型 column (index 4) and the folder as the place of the models (button8).</summary>
    static string SetupModels(P1.Form1 f)
    {
        string dir = Setup(f);
        // Index 4 is the 模型 column of Head.
        f.ModelColumnscomboBox1.SelectedIndex = 4;
        f.folderBrowserDialog1.SelectedPath = dir;
        // The path is set before button8 is clicked, so the folder chosen is the one holding the
        // CSV, the models and the textures.
        Ui.Click(f.button8);
        return dir;
    }

    /// <summary>Clicks CreatModelButton saving to dir/name.kml; returns the .kmz's entry names and its KML.</summary>
    static Tuple<string[], XDocument> Export(P1.Form1 f, string dir, string name)
    {
        f.saveFileDialog1.FileName = Path.Combine(dir, name + ".kml");
        Ui.Click(f.CreatModelButton);
        // Only the .kmz may remain; the .kml named in the dialog must not be left next to it.
        Assert.False(File.Exists(f.saveFileDialog1.FileName));
        using (var zip = ZipFile.Read(Path.Combine(dir, name + ".kmz")))
        using (var s = zip[name + ".kml"].OpenReader())
            return Tuple.Create(zip.Select(e => e.FileName).OrderBy(n => n).ToArray(), XDocument.Load(s));
    }

    /// <summary>
    /// Every href in document order; in the model tests this is one model link per placemark, row
    /// by row.
    /// </summary>
    static string[] Hrefs(XDocument kml) { return kml.Descendants(K + "href").Select(h => h.Value).ToArray(); }
    /// <summary>
    /// The five texture names, in the order they take among the sorted entry names.
    /// </summary>
    static string[] Textures = Enumerable.Range(0, 5).Select(i => "texture" + i + ".png").ToArray();

    [Fact]
    public void Models_button_packs_models_textures_and_placemarks_in_both_modes()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = SetupModels(f);
            // Per-row mode: A1 and A3 both use m1.dae, yet it appears once in the archive, while
            // each placemark still links to its own row's model.
            var row = Export(f, dir, "row");
            Assert.Equal(new[] { "m1.dae", "m2.dae", "row.kml" }.Concat(Textures), row.Item1);
            Assert.Equal(new[] { "m1.dae", "m2.dae", "m1.dae" }, Hrefs(row.Item2));
            var a2 = row.Item2.Descendants(K + "Placemark").ElementAt(1);
            Assert.Equal("A2模型", a2.Element(K + "name").Value);
            // The coordinate keeps the CSV text "116.40" rather than a reformatted number such as
            // 116.4.
            Assert.Equal("116.40", a2.Descendants(K + "longitude").Single().Value);
            Assert.Equal("39.92", a2.Descendants(K + "latitude").Single().Value);
            // The document is named after the save file without its extension.
            Assert.Equal("row", row.Item2.Root.Element(K + "Document").Element(K + "name").Value);

            // Shared mode: button9 picks m2.dae through openFileDialog1, so only that model is
            // packed and all three placemarks link to it, whatever their 模型 cells say.
            f.ShareModelcheckBox1.Checked = true;
            f.openFileDialog1.FileName = Path.Combine(dir, "m2.dae");
            Ui.Click(f.button9);
            var shared = Export(f, dir, "shared");
            Assert.Equal(new[] { "m2.dae", "shared.kml" }.Concat(Textures), shared.Item1);
            Assert.Equal(new[] { "m2.dae", "m2.dae", "m2.dae" }, Hrefs(shared.Item2));
        });
    }

    [Fact]
    public void A_model_folder_with_fewer_textures_packs_those_it_has()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = SetupModels(f);
            // With texture3 and texture4 removed, only texture0 to texture2 are packed and the
            // export still finishes.
            File.Delete(Path.Combine(dir, "texture3.png"));
            File.Delete(Path.Combine(dir, "texture4.png"));
            Assert.Equal(new[] { "m1.dae", "m2.dae", "row.kml" }.Concat(Textures.Take(3)), Export(f, dir, "row").Item1);
        });
    }

    [Fact]
    public void Each_model_is_packed_once_and_a_second_export_repeats_nothing()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = SetupModels(f);
            // The first export's files are not checked; its only purpose is to leave state in the
            // form that the second export must not carry over.
            Export(f, dir, "first");
            var second = Export(f, dir, "second");
            Assert.Equal(new[] { "m1.dae", "m2.dae", "second.kml" }.Concat(Textures), second.Item1);
            // Three placemarks, one per row of a.csv, and not six.
            Assert.Equal(3, second.Item2.Descendants(K + "Placemark").Count());
        });
    }

    [Fact]
    public void Batch_button_writes_points_segments_lines_and_the_bridge_per_csv()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = Setup(f);
            // Turns on every batch output and the bridge between files; checkBox2 gives the point
            // files (as the picture test also shows) and checkBox4 the segment files (as the
            // segment test shows).
            f.checkBox2.Checked = f.checkBox3.Checked = f.checkBox4.Checked = f.isconnectotherline.Checked = true;
            // Index 3 is the 目标 column, which names the file a row links to.
            f.targetexcelnamecomboBox1.SelectedIndex = 3;
            // In same-column mode, consecutive rows form segments, so the three rows of a.csv give
            // two segments.
            f.InSameColumnradioButton.Checked = true;
            f.folderBrowserDialog1.SelectedPath = dir;
            Ui.Click(f.button16);
            // The batch runs a second time. Bridges are numbered by position in the tag list (see
            // the bridge test), so a bridage1.kml would mean the first run's tags were kept and A2
            // was counted twice.
            Ui.Click(f.button16);
            Func<string, XDocument> kml = n => XDocument.Load(Path.Combine(dir, n + ".kml"));
            Func<XDocument, string[]> coords = d => d.Descendants(K + "coordinates").Select(c => c.Value.Trim()).ToArray();

            XDocument a = kml("a");
            // Each Style id with "#" in front; every styleUrl in the file must be one of these.
            var ids = a.Descendants(K + "Style").Select(s => "#" + (string)s.Attribute("id"));
            Assert.Equal(new[] { "A1", "A2", "A3" }, Ui.Names(a));
            Assert.All(a.Descendants(K + "styleUrl"), u => Assert.Contains(u.Value, ids));
            Assert.Equal("a", a.Root.Element(K + "Document").Element(K + "name").Value);
            // Points from b.csv are written as lon,lat with an altitude of 0 added.
            Assert.Equal(new[] { "116.50,39.80,0", "116.51,39.81,0" }, coords(kml("b")));
            // Each segment is its own coordinates element with its two points separated by a
            // space: A1 to A2, then A2 to A3.
            Assert.Equal(new[] { "116.39,39.91,0 116.40,39.92,0", "116.40,39.92,0 116.41,39.93,0" }, coords(kml("a线段")));
            Assert.Equal(new[] { "116.50,39.80,0 116.51,39.81,0" }, coords(kml("b线段")));
            // A line keeps all of a file's points in one coordinates element, separated by
            // newlines rather than the spaces used in segments.
            Assert.Equal(new[] { "116.39,39.91,0\n116.40,39.92,0\n116.41,39.93,0" }, coords(kml("a线条")));
            Assert.Single(coords(kml("b线条")));
            // A2 (116.40, 39.92) joined to B1 (116.50, 39.80), the first row of b.csv.
            Assert.Equal(new[] { "116.40,39.92,0 116.50,39.80,0" }, coords(kml("bridage0")));
            Assert.False(File.Exists(Path.Combine(dir, "bridage1.kml")));
        });
    }

    [Fact]
    public void Batch_points_keep_each_rows_picture_and_style()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = Ui.TempDir(), pic = Path.Combine(dir, "p.png");
            using (var bmp = new System.Drawing.Bitmap(8, 6)) bmp.Save(pic);
            // Two rows share the name A and the picture but differ in colour, so both the picture
            // and the style must be kept per row, not per name.
            File.WriteAllText(Path.Combine(dir, "s.csv"), "名称,经度,纬度,图片,颜色\nA,116.39,39.91," + pic + ",ff0000ff\nA,116.40,39.92," + pic + ",ff00ff00\n");
            Ui.Open(f, Path.Combine(dir, "s.csv"), f.button17);
            f.LongitudeColumncomboBox1.SelectedIndex = 1;
            f.LatitudeColumncomboBox1.SelectedIndex = 2;
            f.IconNameColumns.SetItemChecked(0, true);
            f.IconInnerImageColumns.SetItemChecked(3, true);
            // Index 4 is the 颜色 column of this CSV.
            f.NormalIconColorcomboBox7.SelectedIndex = 4;
            f.checkBox2.Checked = true;
            f.folderBrowserDialog1.SelectedPath = dir;
            Ui.Click(f.button16);
            XDocument s = XDocument.Load(Path.Combine(dir, "s.kml"));
            var pm = s.Descendants(K + "Placemark").ToArray();
            Assert.All(pm, p => Assert.Contains("<img  src=\"file:///" + pic + "\">", p.Element(K + "description").Value));
            // Each placemark's styleUrl is followed to its Style; since both rows are named A, the
            // colours only come out right if their style ids differ.
            Assert.Equal(new[] { "ff0000ff", "ff00ff00" }, pm.Select(p => s.Descendants(K + "Style")
                .Single(st => "#" + (string)st.Attribute("id") == p.Element(K + "styleUrl").Value).Descendants(K + "color").First().Value));
        });
    }

    [Fact]
    public void Batch_segments_leave_out_rows_with_a_blank_start_or_end_point_in_both_modes()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = Ui.TempDir(), csv = Path.Combine(dir, "c.csv");
            // A2 has no start point and A3 has no end point; A1 and A4 are complete.
            File.WriteAllText(csv, "名称,经度,纬度,终经,终纬\nA1,116.39,39.91,116.40,39.92\nA2,,,116.41,39.93\nA3,116.41,39.93,,\nA4,116.42,39.94,116.43,39.95\n");
            Ui.Open(f, csv, f.button17);
            f.LongitudeColumncomboBox1.SelectedIndex = 1;
            f.LatitudeColumncomboBox1.SelectedIndex = 2;
            f.LongitudeColumncomboBox2.SelectedIndex = 3;
            f.LatitudeColumncomboBox2.SelectedIndex = 4;
            f.checkBox4.Checked = true;
            f.folderBrowserDialog1.SelectedPath = dir;
            Func<string[]> segments = () => XDocument.Load(Path.Combine(dir, "c线段.kml")).Descendants(K + "coordinates").Select(c => c.Value.Trim()).ToArray();

            f.InSameColumnradioButton.Checked = true;
            Ui.Click(f.button16);
            // Same-column mode pairs consecutive start points: A1–A2 and A2–A3 are dropped because
            // A2 is blank, so only A3 (116.41, 39.93) to A4 (116.42, 39.94) remains.
            Assert.Equal(new[] { "116.41,39.93,0 116.42,39.94,0" }, segments());
            f.InSameRowradioButton2.Checked = true;
            Ui.Click(f.button16);
            // Same-row mode joins each row's start to its end: A2 (blank start) and A3 (blank end)
            // are dropped, leaving A1 and A4.
            Assert.Equal(new[] { "116.39,39.91,0 116.40,39.92,0", "116.42,39.94,0 116.43,39.95,0" }, segments());
        });
    }

    [Fact]
    public void Bridge_joins_a_tagged_row_to_the_first_point_of_the_file_it_names()
    {
        Ui.Run<P1.Form1>(f =>
        {
            string dir = Ui.TempDir();
            // The lists are filled directly instead of through files: a starts at (1,10) and b at
            // (2,20).
            f.firstxlsname.AddRange(new[] { "a", "b" });
            f.firstlon.AddRange(new[] { "1", "2" });
            f.firstlat.AddRange(new[] { "10", "20" });
            // Tagged rows, each with its own start point; a tag must equal a name in firstxlsname
            // exactly.
            f.xlsnametag.AddRange(new[] { "b.csv", "b", "a" });
            f.startlon.AddRange(new[] { "5", "6", "7" });
            f.startlat.AddRange(new[] { "50", "60", "70" });
            f.createbridge(dir);
            // "b.csv" at index 0 matches no name, so no bridage0 is written; the remaining files
            // are numbered by the tag's index.
            Assert.Equal(new[] { "bridage1.kml", "bridage2.kml" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            // Tag b at index 1: from its start (6,60) to b's first point (2,20), at altitude 0.
            Assert.Equal("6,60,0 2,20,0", XDocument.Load(Path.Combine(dir, "bridage1.kml")).Descendants(K + "coordinates").Single().Value);
            // Tag a at index 2: from (7,70) to a's first point (1,10).
            Assert.Equal("7,70,0 1,10,0", XDocument.Load(Path.Combine(dir, "bridage2.kml")).Descendants(K + "coordinates").Single().Value);
        });
    }

    [Fact]
    public void About_opens_and_closes()
    {
        Ui.Run<P1.Form1>(f =>
        {
            // button1 opens the About form and one message is shown; clicking the About form's
            // AcceptButton must close it again.
            f.button1.PerformClick();
            Form about = Application.OpenForms.OfType<P1.关于>().Single();
            Assert.Contains("EXCEL转KML高级模式通用版本", about.Controls.OfType<Label>().Single().Text);
            Assert.StartsWith("116.135", Ui.Messages.Single());
            ((Button)about.AcceptButton).PerformClick();
            Assert.Empty(Application.OpenForms.OfType<P1.关于>());
        });
    }

    [Fact]
    public void List_helpers_check_all_and_invert()
    {
        Ui.Run<P1.Form1>(f =>
        {
            // fixture.xls has 16 columns, so each list below holds 16 items.
            Ui.Open(f, Ui.Data("fixture.xls"));
            // Each tuple holds a checked list, its check-all button and its invert button.
            var pairs = new[] { Tuple.Create(f.IconNameColumns, f.button10, f.button11), Tuple.Create(f.IconInnerTextColumns, f.button13, f.button12),
                Tuple.Create(f.IconInnerImageColumns, f.button15, f.button14), Tuple.Create(f.checkedListBoxTable, f.button33, f.button32) };
            foreach (var p in pairs)
            {
                Assert.Equal(16, p.Item1.Items.Count);
                Ui.Click(p.Item2);
                Assert.Equal(16, p.Item1.CheckedIndices.Count);
                p.Item1.SetItemChecked(2, false);
                Ui.Click(p.Item3);
                // After checking all items and clearing item 2, inverting leaves only item 2
                // checked, which shows the second button inverts the checks rather than clearing
                // them.
                Assert.Equal(new[] { 2 }, p.Item1.CheckedIndices.Cast<int>());
            }
        });
    }
}
