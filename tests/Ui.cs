using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using P1 = EXCEL转KML高级模式通用版本;
using Golf = EXCEL转KML高级模式通用版本高尔夫;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a form on its own STA thread as a user would: a timer answers every modal dialog and
/// message box by clicking its OK button, after recording the message box's text. Also the steps
/// and checks the test classes share: working the controls, opening the programs' files, reading KML.
/// </summary>
public static class Ui
{
    public static readonly List<string> Messages = new List<string>();
    public static string Data(string name) { return Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "data", name); }

    public static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "kmltest", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static void Run<TForm>(Action<TForm> body) where TForm : Form, new()
    {
        Exception error = null;
        var thread = new Thread(() =>
        {
            Messages.Clear();
            var form = new TForm();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) => Answer(form);
            try
            {
                form.Show();
                timer.Start();
                body(form);
                Application.DoEvents();
            }
            catch (Exception ex) { error = ex; }
            finally
            {
                timer.Stop();
                form.Close();
                form.Dispose();
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null) throw new Exception("UI thread: " + error, error);
    }

    static void Answer(Form main)
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (f == main || !f.Modal) continue;
            var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null) Messages.Add((string)text.GetValue(f));
            var ok = f.AcceptButton as Button ?? Buttons(f).FirstOrDefault(b => b.DialogResult == DialogResult.OK || b.Text == "OK");
            if (ok != null) ok.PerformClick(); else f.Close();
        }
    }

    /// <summary>Selects the combo box item with this column header.</summary>
    public static void Pick(ComboBox box, string header) { box.SelectedIndex = box.Items.IndexOf(header); }

    /// <summary>Ticks the checked-list item with this column header.</summary>
    public static void Check(CheckedListBox list, string header) { list.SetItemChecked(list.Items.IndexOf(header), true); }

    /// <summary>Brings the tab pages that hold the button to the front, as a user would, then clicks it
    /// (Mono ignores PerformClick on a button of a hidden tab page).</summary>
    public static void Click(Button button)
    {
        for (Control c = button; c != null; c = c.Parent)
            if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
        button.PerformClick();
    }

    /// <summary>Selects the list's item and double-clicks it.</summary>
    public static void DoubleClick(ListBox list, int index)
    {
        list.SelectedIndex = index;
        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
    }

    /// <summary>Opens a workbook or CSV in program 1 through its button2, or through the opener given.</summary>
    public static void Open(P1.Form1 f, string path, Button opener = null)
    {
        f.openFileDialog1.FileName = path;
        (opener ?? f.button2).PerformClick();
    }

    /// <summary>Opens a workbook or CSV in the golf program through its button2.</summary>
    public static void Open(Golf.Form1 f, string path)
    {
        f.openFileDialog1.FileName = path;
        f.button2.PerformClick();
    }

    /// <summary>Opens fixture.xls in program 1 and double-clicks the sheet (which also lists the columns
    /// in comboBox1kindtag), picks 经度/纬度 and names placemarks by 名称.</summary>
    public static void Load(P1.Form1 f, int sheet = 0)
    {
        Open(f, Data("fixture.xls"));
        DoubleClick(f.listBox1, sheet);
        Pick(f.LongitudeColumncomboBox1, "经度");
        Pick(f.LatitudeColumncomboBox1, "纬度");
        Check(f.IconNameColumns, "名称");
    }

    /// <summary>The KML 2.2 namespace the programs write.</summary>
    public static readonly XNamespace K = "http://www.opengis.net/kml/2.2";

    /// <summary>Every styleUrl names ("#" + id) a Style or StyleMap of the same document. A bare "#"
    /// (a placemark without a style) is let through only when bareAllowed.</summary>
    public static void StylesResolve(XDocument doc, bool bareAllowed = false)
    {
        var targets = doc.Descendants(K + "Style").Concat(doc.Descendants(K + "StyleMap"))
            .Select(e => (string)e.Attribute("id")).Where(id => id != null).Select(id => "#" + id).ToList();
        foreach (var url in doc.Descendants(K + "styleUrl"))
            if (!(bareAllowed && url.Value == "#")) Assert.Contains(url.Value, targets);
    }

    /// <summary>The placemarks' names, in document order.</summary>
    public static string[] Names(XContainer c) { return c.Descendants(K + "Placemark").Select(p => p.Element(K + "name").Value).ToArray(); }

    /// <summary>The points of a KML coordinates text ("lon,lat[,alt]" separated by blanks or line breaks).</summary>
    public static double[][] Coords(string text)
    {
        return text.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(t => t.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToArray();
    }

    static IEnumerable<Button> Buttons(Control c)
    {
        foreach (Control child in c.Controls)
        {
            if (child is Button) yield return (Button)child;
            foreach (var b in Buttons(child)) yield return b;
        }
    }
}
