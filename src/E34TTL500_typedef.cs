/*
 * Describes one radio module model for the settings tool. Write_Param turns a caller's uint array
 * of settings, indexed by Param_string, into fields of an E34_Parameter.
 * Convert_from_Parameter_to_Bytes packs those fields into a six-byte block headed by 0xc0, and
 * Convert_from_Bytes_to_Parameter reads such a block back through E34_Parameter. The display
 * helpers read the same shared fields to render the current block as hex, the current frequency in
 * MHz, and per-setting value and help text in CN or EN. They show whatever Write_Param or
 * Convert_from_Bytes_to_Parameter last stored.
 */
using System;

namespace RF_Setting
{
    public class E34TTL500_typedef : Module
    {
        /// <summary>
        /// Base for channels 0 to 5; Get_Freq_Now adds the channel number times one step to it.
        /// </summary>
        private ushort Freq_base0 = 2400;
        /// <summary>
        /// Base for channels 6 and up; Get_Freq_Now counts from channel 6, so channel 6 maps to
        /// this value itself.
        /// </summary>
        private ushort Freq_base1 = 2513;
        /// <summary>
        /// Current settings shared by every method below; Write_Param and
        /// Convert_from_Bytes_to_Parameter fill it, and the other methods only read it.
        /// </summary>
        private E34_Parameter Param = new E34_Parameter();

        /// <summary>
        /// Range texts returned by Get_Freq_String and Get_ADDR_String; their upper ends match the
        /// clamps in Write_Param (channel 11, address 0xFFF).
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 11  对应频率:2400M - 2518M";
        private string Freq_string_EN = "Channel:0 - 11  Frequency:2400M -2518M";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFF";

        /// <summary>
        /// Sets the label tables and model metadata that the Module base presents; Preset_Param has
        /// the same six-byte layout that Convert_from_Parameter_to_Bytes produces.
        /// </summary>
        public E34TTL500_typedef()
        {
            //Main parameters
            Preset_Param = new byte[6] { 0xc0, 0xf0, 0x00, 0x18, 0x00, 0x40 };
            //Air_Rate_enum
            Air_Rate_enum = new string[4];
            // Air rate labels are looked up by the stored code; codes 2 and 3 both show 2Mbps, so
            // every value from 0 to 3 has a label.
            Air_Rate_enum[0] = "250Kbps";
            Air_Rate_enum[1] = "1Mbps";
            Air_Rate_enum[2] = "2Mbps";
            Air_Rate_enum[3] = "2Mbps";
            //PA_Level_enum
            PA_Level_enum = new string[4];
            // Indexed by OPTION.PA_level, so code 0 is the highest power and code 3 the lowest.
            PA_Level_enum[0] = "27dBm";
            PA_Level_enum[1] = "21dBm";
            PA_Level_enum[2] = "15dBm";
            PA_Level_enum[3] = "9dBm";
            //Others
            Name = "E34";
            ID = 52;
            Additional = 27;
            Freq_step = 1000;
            // Turns on the Reserved1 slot, labelled below, which this class uses as the resend
            // count; Write_Param caps it at 15.
            Is_Reserved1_used = true;
            Reserved1_lable_CN = "重发次数";
            Reserved1_lable_EN = "Resend Times";
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="Param">Param[]</param>
        public override void Write_Param(uint[] Param)
        {
            // Each setting is read at its Param_string index and narrowed to a byte; only channel,
            // address and resend count are clamped, so the other values are stored as given.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];

            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

            // Clamps the channel to 11 and writes the clamped value back into the caller's array,
            // so the caller sees the value actually used; e.g. 20 becomes 11.
            Param[(int)Param_string.Channel] = Param[(int)Param_string.Channel] > 11 ? 11 : Param[(int)Param_string.Channel];
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

            // Capping at 0xFFF keeps ADDH at most 0x0F, which leaves the high nibble of the first
            // data byte free for the resend count; e.g. 0xABC gives ADDH 0x0A and ADDL 0xBC.
            Param[(int)Param_string.Addr] = Param[(int)Param_string.Addr] > 0xfff ? 0xfff : Param[(int)Param_string.Addr];
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);

            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];

            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];

            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            // Capped at 15 so that it fits in the four bits above ADDH in
            // Convert_from_Parameter_to_Bytes; the capped value is also written back to the
            // caller.
            Param[(int)Param_string.Reserved1] = Param[(int)Param_string.Reserved1] > 15 ? 15 : Param[(int)Param_string.Reserved1];
            this.Param.ReSend_times = (byte)Param[(int)Param_string.Reserved1] ;
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <returns>Param</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {

            // Layout is the 0xc0 header, then the resend count in the high nibble with ADDH below
            // it, ADDL, packed SPED, CHAN and packed OPTION; e.g. resend 3 with address 0xABC
            // gives 0x3A then 0xBC.
            return new byte[6] { 0xc0, (byte)(this.Param.ReSend_times<<4 | this.Param.ADDH), this.Param.ADDL,
                this.Param.SPED.Get_value(), this.Param.CHAN, this.Param.OPTION.Get_value()};
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">Param</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Parsing is delegated to E34_Parameter, which holds the fields every reader below
            // uses.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override string Get_Freq_String(string language)
        {
            // Only "CN" and "EN" are recognised; any other code, including null, returns null.
            if (language == "CN")
                return Freq_string_CN;
            else if (language == "EN")
                return Freq_string_EN;
            else
                return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
                return ADDR_string_CN;
            else if (language == "EN")
                return ADDR_string_EN;
            else
                return null;
        }

        public override string Get_Param_Now()
        {
            // Renders the five data bytes after the 0xc0 header in lowercase hex with no zero
            // padding, rebuilding the first byte as Convert_from_Parameter_to_Bytes does; e.g.
            // ADDL 0x05 prints as 0x5.
            return "0x" + Convert.ToString(Param.ReSend_times<<4 | Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x"
                + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Channels fall into two bands: 0 to 5 count up from Freq_base0, and 6 and above count
            // from Freq_base1, with Freq_step/1000 = 1.0 per channel; e.g. channel 5 gives
            // 2405.0MHz and channel 11 gives 2513 + 5 = 2518.0MHz.
            if (Param.CHAN <= 5)
                return ((Param.CHAN * Freq_step / 1000d) + Freq_base0).ToString("f1") + "MHz";
            else
                return (((Param.CHAN - 6) * Freq_step / 1000d) + Freq_base1).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            // Each case turns a stored field back into display text; the enum-backed cases use the
            // stored code directly as an array index, so it must lie within that table's length.
            switch (Param)
            {
                // Recombines the two address bytes and prints the result in decimal; e.g. ADDH
                // 0x0A and ADDL 0xBC give 2748.
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.IO:
                    {
                        if (language == "CN")
                            return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        else if (language == "EN")
                            return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                        else
                            return null;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        else if (language == "EN")
                            return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        else return null;
                    }
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                // For this model Reserved1 carries the resend count.
                case Param_string.Reserved1: return Convert.ToString(this.Param.ReSend_times);
                // Settings this model does not display, such as FEC and WOR, give null.
                default: return null;
            }
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns the help text shown beside each setting; the IO and Parity texts depend on
            // the current stored value.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制";
                        else if (language == "EN")
                            return "Decimal Format";
                        else
                            return null;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                            return "数据在空中传输的速率";
                        else if (language == "EN")
                            return "Data rate in the air";
                        else
                            return null;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                            return "不同信道对应不同频率,10进制";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal";
                        else
                            return null;
                    }
                // FEC and WOR are reported as not supported, and Write_Param never reads either of
                // them.
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "不支持";
                        else if (language == "EN")
                                return "Not Supported";
                        else
                            return null;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // Any IO_mode other than 0 gets the push-pull text.
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "开漏,浮空";
                            }
                            else
                            {
                                return "推挽,上拉";
                            }
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "OpenDrain,Floating";
                            }
                            else
                            {
                                return "PushPull,PullUp";
                            }
                        }
                        else
                            return null;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        else
                            return null;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Parity codes 0 and 3 both mean no parity; a code above 3 falls
                            // through to null.
                            if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03)
                                return "无奇偶校验";
                            else if (this.Param.SPED.Parity == 0x01)
                                return "奇校验";
                            else if (this.Param.SPED.Parity == 0x02)
                                return "偶校验";
                            else
                                return null;
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03)
                                return "None Parity";
                            else if (this.Param.SPED.Parity == 0x01)
                                return "Odd Parity";
                            else if (this.Param.SPED.Parity == 0x02)
                                return "Even Parity";
                            else
                                return null;
                        }
                        else
                            return null;
                    }
                case Param_string.Power:
                    {
                        if (language == "CN")
                            return "模块发射功率";
                        else if (language == "EN")
                            return "RF Output Power";
                        else
                            return null;
                    }
                case Param_string.UartRate:
                    {
                        if (language == "CN")
                            return "串口波特率";
                        else if (language == "EN")
                            return "Uart BaudRate";
                        else
                            return null;
                    }
                case Param_string.WOR:
                    {
                        if (language == "CN")
                            return "不支持";
                        else if (language == "EN")
                            return "Not Supported";
                        else
                            return null;
                    }
                case Param_string.Reserved1:
                    {
                        if (language == "CN")
                            return "发送失败后重发的次数";
                        else if (language == "EN")
                            return "Resend times after send failed";
                        else
                            return null;
                    }
                // Any setting without a help text here gives null.
                default: return null;
            }
        }
    }
}
