/*
 * Runs MainForm against a Python script that answers as the module on a pseudo-terminal linked at
 * a unique temp path. Start_module starts the script with the frame it should return and an
 * optional version reply. It then waits for the script's first output line before choosing the
 * model and opening the link as the port, and checks that the port opened. Each test then presses
 * Read or Write and checks the boxes and the status text. Dispose closes the port before killing
 * the script and deleting the link.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RF_Setting;
using Xunit;

public class SerialTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own link path.
    /// </summary>
    readonly string link = Path.Combine(Path.GetTempPath(), "rf_module_" + Guid.NewGuid().ToString("N"));
    Process module;
    readonly MainForm form = new MainForm();

    void Start_module(string frame, string version)                             // the stand-in module of stubs/, on a pty linked at link
    {
        // Climbs five directories up from the test output folder to reach the stubs folder, so
        // this depends on the build output layout.
        string stub = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/radio_module.py"));
        // The version text is added to the command line unquoted, so callers quote it themselves;
        // an empty string passes no fourth argument at all.
        module = Process.Start(new ProcessStartInfo("python3", "\"" + stub + "\" \"" + link + "\" \"" + frame + "\" " + version) { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks until the script writes its first line, so the port is opened only after the
        // script is running.
        module.StandardOutput.ReadLine();
        form.Show();
        form.Language_box.SelectedItem = "EN";
        form.Model_box.SelectedItem = "E32TTL100_typedef";
        form.Port_box.Text = link;
        form.Open_button.PerformClick();
        // The button changes to Close only once the port is open, so a failed open stops the test
        // here.
        Assert.Equal("Close", form.Open_button.Text);
    }

    /// <summary>
    /// Grows the inner edit field's text one character at a time, and Single throws unless the box
    /// holds exactly one TextBox.
    /// </summary>
    static void Key_in(Control box, string digits)                              // into the box's edit field, a keystroke at a time
    {
        TextBox edit = box.Controls.OfType<TextBox>().Single();
        for (int n = 1; n <= digits.Length; n++) edit.Text = digits.Substring(0, n);
    }

    public void Dispose()
    {
        // Module is still null when a test never called Start_module, and then there is no port to
        // close and no process to kill.
        if (module != null)
        {
            // With the port open, pressing the same button closes it.
            form.Open_button.PerformClick();
            module.Kill();
            File.Delete(link);
        }
        form.Dispose();
    }

    [Fact]
    public void Read_shows_the_modules_frame_and_its_version_reply()
    {
        Start_module("C0 12 34 63 05 C7", "\"C3 32 27 14\"");
        form.Read_button.PerformClick();
        Assert.Equal(0x1234, MainFormTests.Number(form, Module.Param_string.Addr));
        Assert.Equal("8O1", MainFormTests.Selected(form, Module.Param_string.Parity));
        Assert.Equal("19200bps", MainFormTests.Selected(form, Module.Param_string.UartRate));
        Assert.Equal("4.8Kbps", MainFormTests.Selected(form, Module.Param_string.AirRate));
        Assert.Equal(5, MainFormTests.Number(form, Module.Param_string.Channel));
        Assert.Equal("Enable", MainFormTests.Selected(form, Module.Param_string.Mode));
        Assert.Equal("10dBm", MainFormTests.Selected(form, Module.Param_string.Power));
        // The status text shows the frame's bytes after C0, then the frequency, then the bytes
        // after C3 from the version reply as ID, version and additional.
        Assert.Equal("0x12, 0x34, 0x63, 0x5, 0xc7    415.0MHz    ID: 0x32, Version: 0x27, Additional: 0x14", form.Status_label.Text);
    }

    [Fact]
    public void Read_without_a_version_reply_shows_the_frame()
    {
        // With no version reply, the status text ends after the frequency.
        Start_module("C0 00 07 1A 0B 44", "");
        form.Read_button.PerformClick();
        Assert.Equal(7, MainFormTests.Number(form, Module.Param_string.Addr));
        Assert.Equal("0x0, 0x7, 0x1a, 0xb, 0x44    421.0MHz", form.Status_label.Text);
    }

    [Fact]
    public void Read_with_the_port_not_opened_says_the_module_did_not_answer()
    {
        // No module is started, so the port is never opened and Read gets no reply.
        form.Show();
        form.Language_box.SelectedItem = "EN";
        form.Read_button.PerformClick();
        Assert.Equal("The module did not answer", form.Status_label.Text);
    }

    [Fact]
    public void Written_settings_are_stored_by_the_module_and_read_back()
    {
        Start_module("C0 00 00 1A 17 44", "\"C3 32 27 14\"");
        form.Read_button.PerformClick();                                    // the shown values stay the same
        ((ComboBox)form.Param_box[(int)Module.Param_string.UartRate]).SelectedItem = "115200bps";
        ((ComboBox)form.Param_box[(int)Module.Param_string.FEC]).SelectedItem = "Disable";
        ((ComboBox)form.Param_box[(int)Module.Param_string.WOR]).SelectedItem = "2000ms";
        Key_in(form.Param_box[(int)Module.Param_string.Channel], "5");
        Key_in(form.Param_box[(int)Module.Param_string.Addr], "7");                  // one keystroke, as the box was built
        form.Write_button.PerformClick();
        // Three of the bytes after the address change from 1a 17 44 to 3a 5 78, which shows that
        // the four new settings went into the written frame.
        Assert.StartsWith("0x0, 0x7, 0x3a, 0x5, 0x78", form.Status_label.Text);

        form.Model_box.SelectedItem = "E32TTL1W_typedef";
        form.Model_box.SelectedItem = "E32TTL100_typedef";                     // the preset again, till the module is read
        form.Read_button.PerformClick();
        // These values can only come from the module's stored frame, because switching models
        // brought back the preset.
        Assert.Equal("115200bps", MainFormTests.Selected(form, Module.Param_string.UartRate));
        Assert.Equal("Disable", MainFormTests.Selected(form, Module.Param_string.FEC));
        Assert.Equal("2000ms", MainFormTests.Selected(form, Module.Param_string.WOR));
        Assert.Equal(5, MainFormTests.Number(form, Module.Param_string.Channel));
        Assert.Equal(7, MainFormTests.Number(form, Module.Param_string.Addr));
        // The version reply is read again after the settings are read, so its ID is still shown.
        Assert.StartsWith("0x0, 0x7, 0x3a, 0x5, 0x78    415.0MHz    ID: 0x32", form.Status_label.Text);
    }

    [Fact]
    public void A_hex_address_above_7FFFFFFF_is_written_whole()
    {
        Start_module("C0 12 34 56 78 1A 05 9D", "\"C3 41 10 14\"");
        form.Model_box.SelectedItem = "E41HZSH100_typedef";
        // 0x89ABCDEF is larger than int.MaxValue (0x7FFFFFFF), yet the status text must start with
        // all four of its bytes.
        Key_in(form.Param_box[(int)Module.Param_string.Addr], "89ABCDEF");
        form.Write_button.PerformClick();
        Assert.StartsWith("0x89, 0xab, 0xcd, 0xef", form.Status_label.Text);
    }
}
