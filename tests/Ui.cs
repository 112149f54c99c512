using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs a form on its own STA thread as a user would: a timer answers every modal dialog and
/// message box by clicking its OK button, after recording the message box's text.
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

    static IEnumerable<Button> Buttons(Control c)
    {
        foreach (Control child in c.Controls)
        {
            if (child is Button) yield return (Button)child;
            foreach (var b in Buttons(child)) yield return b;
        }
    }
}
