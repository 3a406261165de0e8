/*
 * Checks every Module subclass in the RF_Setting assembly, each found by reflection and run as a
 * theory row. Parameters written, encoded to a frame and decoded into a fresh instance must give
 * the same frame and the same parameter text in both languages. The frequency text for a channel
 * must match the formula in the model's own channel hint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RF_Setting;
using Xunit;

public class ModuleTests
{
    public static IEnumerable<object[]> Models = typeof(Module).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Module))).Select(t => new object[] { t.Name });

    /// <summary>
    /// Needs each subclass to have a public parameterless constructor in the RF_Setting namespace;
    /// otherwise CreateInstance throws.
    /// </summary>
    static Module Create(string name)
    {
        return (Module)Activator.CreateInstance(typeof(Module).Assembly.GetType("RF_Setting." + name));
    }

    [Theory, MemberData(nameof(Models))]
    public void Settings_written_and_read_back_come_back_the_same(string name)
    {
        for (int k = 0; k < 2; k++)
        {
            Module written = Create(name);
            // Entries are in Param_string order, and null marks a parameter that takes a number
            // instead of a list index.
            string[][] lists = { written.Uart_Rate_enum, written.Uart_Parity_enum, null, null, written.Air_Rate_enum, written.PA_Level_enum,
                written.IO_mode_enum_EN, written.FEC_enum_EN, written.Fixed_enum_EN, written.WOR_enum, null, written.Reserved2_enum_EN };
            uint[] param = new uint[12];
            for (int i = 0; i < 12; i++)
                param[i] = lists[i] != null ? (uint)((i + k) % lists[i].Length) : (uint)(i == (int)Module.Param_string.Addr ? 0x1234 + k : i + k);
            written.Write_Param(param);
            byte[] frame = written.Convert_from_Parameter_to_Bytes();

            Module read = Create(name);
            read.Convert_from_Bytes_to_Parameter(frame);
            // The frame is compared by encoding it again, because Module's parameter fields are
            // not read here directly.
            Assert.Equal(frame, read.Convert_from_Parameter_to_Bytes());
            foreach (Module.Param_string p in Enum.GetValues(typeof(Module.Param_string)))
                foreach (string language in new[] { "CN", "EN" })
                    Assert.Equal(written.Get_Param_String(p, language), read.Get_Param_String(p, language));
        }
        Module preset = Create(name);
        // Decoding the preset and encoding it again must give back exactly the preset's bytes.
        preset.Convert_from_Bytes_to_Parameter(preset.Preset_Param);
        Assert.Equal(preset.Preset_Param, preset.Convert_from_Parameter_to_Bytes());
    }

    [Theory, MemberData(nameof(Models))]
    public void The_frequency_shown_follows_the_channel_hint(string name)
    {
        Module module = Create(name);
        // Group 1 is the highest channel. Group 4 is the step of the "base + CH*step" form, and
        // group 5 is the top of the "base - top" range form.
        Match hint = Regex.Match(module.Get_Freq_String("EN"), @"Channel:0 - (\d+) +Frequency:([\d.]+)M(Hz \+ CH\*([\d.]+)MHz| -([\d.]+)M)");
        foreach (uint channel in new[] { 0u, hint.Groups[4].Success ? 1u : uint.Parse(hint.Groups[1].Value) })        // base and step, or the range's ends
        {
            uint[] param = new uint[12];
            param[(int)Module.Param_string.Channel] = channel;
            module.Write_Param(param);
            // The channel is decoded back from the encoded frame, so Get_Freq_Now reports the
            // frequency that comes from the bytes.
            module.Convert_from_Bytes_to_Parameter(module.Convert_from_Parameter_to_Bytes());
            double shown = double.Parse(Regex.Match(module.Get_Freq_Now(), @"[\d.]+").Value);
            // For the hint "431MHz + CH*0.5MHz", channel 1 must show 431 + 1 × 0.5 = 431.5, within
            // 0.06 either side.
            double hinted = channel == 0 ? double.Parse(hint.Groups[2].Value)
                : hint.Groups[4].Success ? double.Parse(hint.Groups[2].Value) + channel * double.Parse(hint.Groups[4].Value) : double.Parse(hint.Groups[5].Value);
            Assert.InRange(shown, hinted - 0.06, hinted + 0.06);
        }
    }
}
