/*
 * Drives a real MainForm through its exposed controls, with no serial port, to check what choosing
 * a model, changing the language and pressing Write or Default shows. Param_box and Param_label
 * are indexed by the Module.Param_string value cast to int. Selected and Number read one
 * parameter's box, and SerialTests reuses them. The assembly attribute makes xUnit run every test
 * class in this assembly one after another, so forms shown by different tests are never open at
 * the same time.
 */
using System.Linq;
using System.Windows.Forms;
using RF_Setting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MainFormTests
{
    /// <summary>
    /// Casts the parameter's box to ComboBox, so it throws InvalidCastException if that parameter
    /// is shown by another kind of control.
    /// </summary>
    internal static string Selected(MainForm form, Module.Param_string param)
    {
        return (string)((ComboBox)form.Param_box[(int)param]).SelectedItem;
    }

    /// <summary>
    /// Casts the parameter's box to NumericUpDown and returns its value, so it throws for a box of
    /// any other kind.
    /// </summary>
    internal static decimal Number(MainForm form, Module.Param_string param)
    {
        return ((NumericUpDown)form.Param_box[(int)param]).Value;
    }

    [Fact]
    public void Choosing_a_model_and_a_language_shows_its_lists_texts_and_defaults()
    {
        using (MainForm form = new MainForm())
        {
            // A WinForms control reports Visible as false while its form is hidden, so the form
            // must be shown before the Visible asserts mean anything.
            form.Show();
            form.Model_box.SelectedItem = "E71_433MS30_typedef";                // C0 00 00 18 44 1C
            // Selecting the model fills each list box with that model's choices and selects the
            // preset values.
            Assert.Equal(new[] { "30dBm", "27dBm", "24dBm", "17dBm" }, ((ComboBox)form.Param_box[(int)Module.Param_string.Power]).Items.Cast<string>());
            Assert.Equal("9600bps", Selected(form, Module.Param_string.UartRate));
            Assert.Equal("2.5Kbps", Selected(form, Module.Param_string.AirRate));
            Assert.Equal(4, Number(form, Module.Param_string.Channel));
            Assert.Equal("1000MS", Selected(form, Module.Param_string.WOR));
            Assert.Equal("64 Bytes", Selected(form, Module.Param_string.Reserved2));
            Assert.Equal("打开", Selected(form, Module.Param_string.FEC));
            Assert.Equal("包长设定", form.Param_label[(int)Module.Param_string.Reserved2].Text);
            Assert.True(form.Param_box[(int)Module.Param_string.Reserved2].Visible);
            Assert.False(form.Param_box[(int)Module.Param_string.Reserved1].Visible);
            // The status text lists the preset's bytes after the first one, in lowercase hex with
            // no leading zeros, so 00 shows as 0x0 and 1C as 0x1c.
            Assert.StartsWith("0x0, 0x0, 0x18, 0x44, 0x1c", form.Status_label.Text);

            // Changing the language keeps each selected choice and shows its text in the new
            // language, so the FEC box changes from 打开 to Enable.
            form.Language_box.SelectedItem = "EN";
            Assert.Equal("Enable", Selected(form, Module.Param_string.FEC));
            Assert.Equal("Set PLength", form.Param_label[(int)Module.Param_string.Reserved2].Text);
            Assert.Equal("Channel:0 - 31  Frequency:431MHz + CH*0.5MHz", form.Freq_label.Text);

            form.Model_box.SelectedItem = "E62TTL100_typedef";                  // C0 01 0A 1A 0A 44: a hop ID in hex, a hop count
            // This model uses Reserved1 rather than Reserved2, so the boxes shown swap over.
            Assert.False(form.Param_box[(int)Module.Param_string.Reserved2].Visible);
            Assert.True(form.Param_box[(int)Module.Param_string.Reserved1].Visible);
            Assert.Equal(10, Number(form, Module.Param_string.Reserved1));
            Assert.Equal("Frequency hopping ID，Hex number system", form.Tip.GetToolTip(form.Param_box[(int)Module.Param_string.Addr]));
        }
    }

    [Fact]
    public void Default_shows_the_models_preset_again()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            form.Model_box.SelectedItem = "E41HZSH100_typedef";                 // C0 00 00 00 00 18 28 1C
            ((NumericUpDown)form.Param_box[(int)Module.Param_string.Channel]).Value = 3;
            // Write first stores channel 3 in the model, so the check below shows that Default
            // replaces settings that were already stored, not just what the window shows.
            form.Write_button.PerformClick();                                   // no port: the model still takes the window's settings
            form.Default_button.PerformClick();
            // 40 is the preset's channel, not the 3 entered before Write.
            Assert.Equal(40, Number(form, Module.Param_string.Channel));
            Assert.StartsWith("0x0, 0x0, 0x0, 0x0, 0x18, 0x28, 0x1c", form.Status_label.Text);
        }
    }
}
