/*
 * Model description for a module whose settings live in an E70_Parameter, where channel and packet
 * length share one byte, CHANLEN. The constructor loads the Module fields, including the Reserved2
 * slot. This model sets Is_Reserved2_used and labels that slot as a packet-length setting with
 * eight sizes. Write_Param copies the UI's UInt32 array into the parameter,
 * Convert_from_Parameter_to_Bytes packs it into a six-byte frame, and
 * Convert_from_Bytes_to_Parameter fills it back from one. The Get_ methods read that same stored
 * state to build display text, choosing it by the exact keys "CN" and "EN".
 */
using System;

namespace RF_Setting
{
    public class E71_915MS14_typedef : Module
    {
        /// <summary>
        /// Shared by every override. Its fourth frame byte is the packed CHANLEN, not a plain
        /// channel number.
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();//当前模块参数

        /// <summary>
        /// Freq_base 907 and Freq_step 500 from the constructor give this formula in Get_Freq_Now,
        /// and Write_Param clamps to the same upper bound of 31.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:907MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:907MHz + CH*0.5MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        /// <summary>
        /// Preset_Param follows the frame layout: head 192 (0xC0), address 0, SPED 24, CHANLEN 80,
        /// OPTION 28. Byte 4 is packed, so the channel it holds depends on how E70_Parameter splits
        /// it.
        /// </summary>
        public E71_915MS14_typedef()
        {
            Preset_Param = new byte[6];
            Preset_Param[0] = 192;
            Preset_Param[1] = 0;
            Preset_Param[2] = 0;
            Preset_Param[3] = 24;
            Preset_Param[4] = 80;
            Preset_Param[5] = 28;

            // Indices 5, 6 and 7 share the label 168Kbps, so those three stored Air_rate values
            // display identically.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "2.5Kbps";
            Air_Rate_enum[1] = "5.0Kbps";
            Air_Rate_enum[2] = "12Kbps";
            Air_Rate_enum[3] = "28Kbps";
            Air_Rate_enum[4] = "64Kbps";
            Air_Rate_enum[5] = "168Kbps";
            Air_Rate_enum[6] = "168Kbps";
            Air_Rate_enum[7] = "168Kbps";

            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "14dBm";
            PA_Level_enum[1] = "10dBm";
            PA_Level_enum[2] = "7dBm";
            PA_Level_enum[3] = "4dBm";

            // Eight wake timings 500 ms apart, indexed by OPTION.WOR_timing 0 to 7.
            WOR_enum = new string[8];
            WOR_enum[0] = "500MS";
            WOR_enum[1] = "1000MS";
            WOR_enum[2] = "1500MS";
            WOR_enum[3] = "2000MS";
            WOR_enum[4] = "2500MS";
            WOR_enum[5] = "3000MS";
            WOR_enum[6] = "3500MS";
            WOR_enum[7] = "4000MS";

            Name = "E70";
            ID = 0x71;
            Additional = 14;

            CenterFreq = 8;
            Freq_base = 907;
            Freq_step = 500;
            // Set together with the labels and the two tables below, which Get_Param_String
            // indexes by CHANLEN.PACKAGE_length.
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            // Both language tables hold the same eight sizes, doubling from 16 bytes at index 0 to
            // 2K bytes at index 7.
            Reserved2_enum_CN = new string[8];
            Reserved2_enum_CN[0] = "16 Bytes";
            Reserved2_enum_CN[1] = "32 Bytes";
            Reserved2_enum_CN[2] = "64 Bytes";
            Reserved2_enum_CN[3] = "128 Bytes";
            Reserved2_enum_CN[4] = "256 Bytes";
            Reserved2_enum_CN[5] = "512 Bytes";
            Reserved2_enum_CN[6] = "1K Bytes";
            Reserved2_enum_CN[7] = "2K Bytes";

            Reserved2_enum_EN = new string[8];
            Reserved2_enum_EN[0] = "16 Bytes";
            Reserved2_enum_EN[1] = "32 Bytes";
            Reserved2_enum_EN[2] = "64 Bytes";
            Reserved2_enum_EN[3] = "128 Bytes";
            Reserved2_enum_EN[4] = "256 Bytes";
            Reserved2_enum_EN[5] = "512 Bytes";
            Reserved2_enum_EN[6] = "1K Bytes";
            Reserved2_enum_EN[7] = "2K Bytes";
        }
        /// <summary>
        /// Param is the input array indexed by Param_string and shadows the field. Channel above 31
        /// is clamped to 31 and address above 0xFFFF to 0xFFFF, and both clamped values are written
        /// back into the caller's array. The Reserved2 entry supplies the packet-length index, and
        /// the other entries are cast to byte without range checks.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            // UART rate and parity are stored as table indices, the same values Get_Param_String
            // uses to look up their labels.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            if (Param[(int)Param_string.Channel] > 31)
                Param[(int)Param_string.Channel] = 31;
            // The channel goes into a CHANLEN sub-field that shares its byte with PACKAGE_length;
            // the two are combined only when Convert_from_Parameter_to_Bytes calls
            // CHANLEN.Get_value.
            this.Param.CHANLEN.CHAN = (byte)Param[(int)Param_string.Channel];
            if (Param[(int)Param_string.Addr] > 0xFFFF)
                Param[(int)Param_string.Addr] = 0xFFFF;
            // Example: address 300 (0x012C) gives ADDH 0x01 and ADDL 0x2C.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            // Air rate, power, IO, FEC, fixed mode and WOR are stored as raw indices into their
            // label tables.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
            // The Reserved2 entry carries index 0 to 7, matching the Reserved2_enum tables.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[(int)Param_string.Reserved2];
        }
        /// <summary>
        /// Frame order: 0xC0 head, ADDH, ADDL, packed SPED, packed CHANLEN (channel plus packet
        /// length), packed OPTION.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHANLEN.Get_value(), Param.OPTION.Get_value() };
        }
        /// <summary>
        /// E70_Parameter owns the parse; this method adds no length or head check.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// Exact "CN" or "EN" selects the hint; any other string gives null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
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



        /// <summary>
        /// Five data bytes without the head, as lowercase unpadded hex. The fourth value is the
        /// packed CHANLEN byte, not the channel alone; the preset bytes read 0x0, 0x0, 0x18, 0x50,
        /// 0x1c.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", " +
            "0x" + Convert.ToString(Param.ADDL, 16) + ", " +
            "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " +
            "0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", " +
            "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// Only the CHAN sub-field enters the formula. Channel 31 gives 31 * 500 / 1000.0 + 907 =
        /// 922.5, printed as "922.5MHz", and channel 0 gives "907.0MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// The Param argument shadows the field, hence this.Param. Lookups index the tables with
        /// the raw stored value, so a value past a table's end throws IndexOutOfRangeException. An
        /// unknown language on a language-dependent case, or an unhandled Param_string, returns
        /// null.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                    }
                case Param_string.AirRate:
                    {
                        return Air_Rate_enum[this.Param.SPED.Air_rate];
                    }
                case Param_string.Channel:
                    {
                        // Prints only the channel sub-field in decimal, not the packed byte.
                        return Convert.ToString(this.Param.CHANLEN.CHAN);
                    }

                case Param_string.FEC:
                    {
                        if (language == "CN")
                        {
                            return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                        }
                        else if (language == "EN")
                        {
                            return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                        }
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        }
                        else if (language == "EN")
                        {
                            return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                        }
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                        {
                            return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        }
                        else if (language == "EN")
                        {
                            return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        }
                        break;
                    }
                case Param_string.Parity:
                    {
                        return Uart_Parity_enum[this.Param.SPED.Parity];
                    }
                case Param_string.Power:
                    {
                        return PA_Level_enum[this.Param.OPTION.PA_level];
                    }
                case Param_string.UartRate:
                    {
                        return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    }
                case Param_string.WOR:
                    {
                        return WOR_enum[this.Param.OPTION.WOR_timing];
                    }
                // Packet-length index 0 to 7 maps to 16 Bytes through 2K Bytes; for example, 3
                // shows "128 Bytes".
                case Param_string.Reserved2:
                    {
                        if (language == "CN")
                        {
                            return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                        }
                        else if (language == "EN")
                        {
                            return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return null;
        }
        /// <summary>
        /// IO and Parity text follows the stored value; every other hint is fixed text per
        /// language.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制";
                        else if (language == "EN")
                            return "Decimal Format";
                        break;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                            return "数据在空中传输的速率";
                        else if (language == "EN")
                            return "Data rate in the air";
                        break;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                            return "不同信道对应不同频率,10进制";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal";
                        break;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "前向纠错算法";
                        else if (language == "EN")
                            return "Forward Error Correction";
                        break;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // IO_mode 0 reads as open drain, floating; any other value reads as
                            // push-pull, pull-up.
                            if (this.Param.OPTION.IO_mode == 0)
                                return "开漏,浮空";
                            else
                                return "推挽,上拉";
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0)
                                return "OpenDrain,Floating";
                            else
                                return "PushPull,PullUp";
                        }
                        break;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        break;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Parity 0 and 3 both show no parity; values above 3 reach break and
                            // return null.
                            if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
                            {
                                return "无奇偶校验";
                            }
                            else if (this.Param.SPED.Parity == 1)
                            {
                                return "奇校验";
                            }
                            else if (this.Param.SPED.Parity == 2)
                            {
                                return "偶校验";
                            }
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
                            {
                                return "None Parity";
                            }
                            else if (this.Param.SPED.Parity == 1)
                            {
                                return "Odd Parity";
                            }
                            else if (this.Param.SPED.Parity == 2)
                            {
                                return "Even Parity";
                            }
                        }
                        break;
                    }
                case Param_string.Power:
                    {
                        if (language == "CN")
                            return "模块发射功率";
                        else if (language == "EN")
                            return "RF Output Power";
                        break;
                    }
                case Param_string.UartRate:
                    {
                        if (language == "CN")
                            return "串口波特率";
                        else if (language == "EN")
                            return "Uart BaudRate";
                        break;
                    }
                case Param_string.WOR:
                    {
                        if (language == "CN")
                            return "无线唤醒时间";
                        else if (language == "EN")
                            return "Work On Radio Timing";
                        break;
                    }
                // Help line for the packet-length slot that the constructor switches on.
                case Param_string.Reserved2:
                    {
                        if (language == "CN")
                            return "设置连传发送包长度";
                        else if (language == "EN")
                            return "Set the length of sending data ";
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            return null;
        }
    }
}
