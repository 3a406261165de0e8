/*
 * Converts an E62-type frequency-hopping module's settings between a six-byte frame and the
 * program's per-setting fields. E62_Parameter decodes a frame and enforces the channel and
 * hop-count limits on the way in. E62TTL100_typedef owns one E62_Parameter and fills it either
 * from the UI array in Write_Param or from a device frame. It packs the instance back into a frame
 * with the E62 SPED and OPTION Get_value helpers. The address slot carries the hopping ID and the
 * Reserved1 slot carries the hop count, and all getters read the one shared instance.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Decoded E62 frame; byte 1 is the hopping ID and byte 2 is the hop count.
    /// </summary>
    public class E62_Parameter
    {
        public E62_SPED_typedef SPED = new E62_SPED_typedef();
        public byte ID;
        public byte FHSS_Nums;
        public byte CHAN;
        public E62_OPTION_typedef OPTION = new E62_OPTION_typedef();

        /// <summary>
        /// Needs at least six bytes; buffer[0] is skipped. Air rate is read from bits 1-0 of byte 3
        /// only. Byte 5 yields only IO (bit 6), FEC (bit 2) and power (bits 1-0), so Fixed_enable
        /// and WOR_timing keep their previous values.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ID = buffer[1];
            FHSS_Nums = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x03);
            CHAN = buffer[4];
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
            // CHAN is clamped first so that 52 - CHAN is at least 1 and the byte cast below cannot
            // wrap. Example: CHAN 40 with FHSS_Nums 20 sums to 60, so FHSS_Nums becomes 12. A CHAN
            // of 200 becomes 51, which allows at most 1 hop channel.
            if (CHAN > 51)
                CHAN = 51;
            if (CHAN + FHSS_Nums > 52)
                FHSS_Nums = (byte)(52 - CHAN);
        }
    }

    public class E62TTL100_typedef : Module
    {
        /// <summary>
        /// Shared decoded state for this module; Write_Param and decode overwrite it, and every
        /// getter reads it.
        /// </summary>
        E62_Parameter Param = new E62_Parameter();

        /// <summary>
        /// The 425 MHz base and 0.5 MHz step in this text match Freq_base 425 and Freq_step 500 in
        /// Get_Freq_Now.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 63  对应频率:425MHz + CH*0.5MHz";
        string Freq_string_EN = "Channel:0 - 63  Frequency:425MHz + CH*0.5MHz";
        string ADDR_string_CN = "跳频数量: 0 - 50";
        string ADDR_string_EN = "FHSS Num: 0 - 50";

        public E62TTL100_typedef()
        {
            // Default frame: ID 1, 10 hop channels, SPED 0x1A (parity 0, baud index 3, air rate
            // 2), channel 10, option 0x44 (IO 1, FEC 1, power 0). Channel 10 plus 10 hops is 20,
            // within the decoder's limit of 52.
            Preset_Param = new byte[] { 0xC0, 0x01, 0x0A, 0x1A, 0x0A, 0x44 };

            // Four labels, matching the 2-bit air-rate field the decoder reads.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "16Kbps";
            Air_Rate_enum[1] = "32Kbps";
            Air_Rate_enum[2] = "64Kbps";
            Air_Rate_enum[3] = "128Kbps";

            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dbm";
            PA_Level_enum[1] = "17dbm";
            PA_Level_enum[2] = "13dbm";
            PA_Level_enum[3] = "10dbm";

            Name = "E62";
            ID = 0x62;
            Additional = 20;
            Freq_base = 425;
            Freq_step = 500;

            // Marks the Reserved1 slot as in use; this class stores the hop count there in
            // Write_Param and shows it in Get_Param_String.
            Is_Reserved1_used = true;
            Reserved1_lable_CN = "跳频信道数量";
            Reserved1_lable_EN = "FHSS ID";

            // A single empty label, so Mode text for Fixed_enable 0 is blank.
            Fixed_enum_CN = new string[1];
            Fixed_enum_CN[0] = "";
            Fixed_enum_EN = new string[1];
            Fixed_enum_EN[0] = "";
        }

        /// <summary>
        /// Clamps channel to 51, ID to 255 and hop count to 50, writing each clamped value back
        /// into the caller's array; other slots are byte-cast unchecked. The CHAN + FHSS_Nums limit
        /// of 52 is applied only on decode, so here CHAN 51 with 50 hops is kept as given.
        /// Fixed_enable and WOR_timing are still stored and get packed into the option byte.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            if (Param[(int)Param_string.Channel] > 51) Param[(int)Param_string.Channel] = 51;
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            if (Param[(int)Param_string.Addr] > 255) Param[(int)Param_string.Addr] = 255;
            this.Param.ID = (byte)Param[(int)Param_string.Addr];
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
            if (Param[(int)Param_string.Reserved1] > 50) Param[(int)Param_string.Reserved1] = 50;
            this.Param.FHSS_Nums = (byte)Param[(int)Param_string.Reserved1];
        }

        /// <summary>
        /// Same order the decoder reads: 0xC0, ID, hop count, SPED byte, channel, option byte.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[] { 0xC0, Param.ID, Param.FHSS_Nums, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns null unless the language is exactly "CN" or "EN".
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
            {
                return ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return ADDR_string_EN;
            }
            return null;
        }

        /// <summary>
        /// Lists frame bytes 1-5 as unpadded lowercase hex. A frame decoded from the preset, with
        /// Fixed_enable and WOR_timing still 0, reads 0x1, 0xa, 0x1a, 0xa, 0x44.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ID, 16) + ", " + "0x" + Convert.ToString(Param.FHSS_Nums, 16) + ", " + "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " + "0x" + Convert.ToString(Param.CHAN, 16) + ", " + "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// A hop count of 1 shows a single frequency. Any other count, 0 included, shows a range
        /// from CHAN to CHAN + FHSS_Nums - 1. Example: CHAN 10 with 10 hops gives 10*500/1000.0 +
        /// 425 = 430.0 and 19*500/1000.0 + 425 = 434.5, so "430.0MHz ~ 434.5MHz " with a trailing
        /// space.
        /// </summary>
        public override string Get_Freq_Now()
        {
            if (Param.FHSS_Nums == 1)
                return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
            else
                return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz ~ " + ((Param.CHAN + Param.FHSS_Nums - 1) * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz ";
        }

        /// <summary>
        /// The address slot shows the hopping ID in hex without a prefix (ID 26 shows as 1a), and
        /// Reserved1 shows the hop count in decimal. WOR has no case and returns null, as do FEC,
        /// IO and Mode for an unknown language.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    return Convert.ToString(this.Param.ID, 16);
                case Module.Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return (Convert.ToString(this.Param.CHAN));
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return (FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    else if (language == "EN")
                        return (FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                        return (IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    else if (language == "EN")
                        return (IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return (Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    else if (language == "EN")
                        return (Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Module.Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.Reserved1:
                    return Convert.ToString(this.Param.FHSS_Nums);
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Mode and WOR hints report that they are unsupported. IO and Parity hints follow the
        /// current field values, with parity codes 0 and 3 both meaning none.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN")
                        return "跳频序列id(可理解为地址),16进制";
                    else if (language == "EN")
                        return "Frequency hopping ID，Hex number system";
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00)
                            return "开漏,浮空";
                        else
                            return "推挽,上拉";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0x00)
                            return "OpenDrain,Floating";
                        else
                            return "PushPull,PullUp";
                    }
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return "透传";
                    else if (language == "EN")
                        return "Not supported";
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03)
                            return "无奇偶校验";
                        else if (this.Param.SPED.Parity == 0x01)
                            return "奇校验";
                        else if (this.Param.SPED.Parity == 0x02)
                            return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03)
                            return "None Parity";
                        else if (this.Param.SPED.Parity == 0x01)
                            return "Odd Parity";
                        else if (this.Param.SPED.Parity == 0x02)
                            return "Even Parity";
                    }
                    break;
                case Module.Param_string.Power:
                    if (language == "CN")
                        return "模块发射功率";
                    else if (language == "EN")
                        return "RF Output Power";
                    break;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                        return "串口波特率";
                    else if (language == "EN")
                        return "Uart BaudRate";
                    break;
                case Module.Param_string.WOR:
                    if (language == "CN")
                        return "不支持";
                    else if (language == "EN")
                        return "Not Supported";
                    break;
                case Module.Param_string.Reserved1:
                    if (language == "CN")
                        return "跳频信道数量,10进制";
                    else if (language == "EN")
                        return "The number of Frequency Hopping Channels,Decimal";
                    break;
                default:
                    break;
            }
            return null;
        }
    }
}
