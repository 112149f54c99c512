/*
 * Each test sets a dialog value or a control directly on a live Form1 and asserts what its
 * handlers change: button back colours, numeric limits, or a check that is refused with a message.
 */
using System.Drawing;
using System.Linq;
using Xunit;
using P1 = EXCEL转KML高级模式通用版本;

/// <summary>Program 1's colour pickers, level thresholds and option boxes.</summary>
public class OptionTests
{
    [Fact]
    public void Colour_buttons_take_the_picked_colour_and_levels_keep_their_gaps()
    {
        Ui.Run<P1.Form1>(f =>
        {
            // The dialog's colour is set before the clicks, so each click takes purple without a
            // user choosing it.
            f.colorDialog1.Color = Color.Purple;
            foreach (var b in new[] { f.NormalIconColorButton8, f.HiglightLabelColorbutton, f.firstline, f.button20 })
            {
                Ui.Click(b);
                Assert.Equal(Color.Purple.ToArgb(), b.BackColor.ToArgb());
            }

            f.Level3numericUpDown8.Value = 70;
            // Level3's maximum follows Level4, two increments below it, so the levels stay in
            // order with a gap between them.
            Assert.Equal(f.Level4numericUpDown6.Value - 2 * f.Level3numericUpDown8.Increment, f.Level3numericUpDown8.Maximum);
            f.Level1numericUpDown9.Value = 10;
            Assert.Equal(f.Level2numericUpDown10.Value - 2 * f.Level2numericUpDown10.Increment, f.Level1numericUpDown9.Value);
        });
    }

    [Fact]
    public void Removing_the_advertisement_is_refused_unless_registered()
    {
        Ui.Run<P1.Form1>(f =>
        {
            f.checkBox1.Checked = true;
            Assert.False(f.checkBox1.Checked);
            Assert.Contains("无法去除广告，只有注册版本才能生成不带广告的kml文件", Ui.Messages);
        });
    }
}
