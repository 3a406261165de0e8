/*
 * Adapts another radio serial module to Module, keeping the full sixteen-bit address and FEC and
 * WOR settings in its OPTION byte. Write_Param clamps channel and address and copies the form
 * values into an E35_Parameter. Convert_from_Parameter_to_Bytes packs that state into a six-byte
 * frame led by 0xC0, and Convert_from_Bytes_to_Parameter refills it from a received buffer. The
 * Get_ methods render the same state as hex, a frequency, decimal or label text, or give fixed
 * help text for "CN" or "EN", and null for any other language.
 */
using System;

namespace RF_Setting
{
    //E35-TTL-100 无线串口模块
    public class E35TTL100_typedef : Module
    {
        /// <summary>
        /// The single shared state, laid out and bit-packed by E35_Parameter.
        /// </summary>
        private E35_Parameter Param = new E35_Parameter();

        /// <summary>
        /// 475MHz + CH*0.1MHz is what Get_Freq_Now computes from Freq_base 475 and Freq_step 100.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:475MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:475MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E35TTL100_typedef()
        {
            // Slot 0 is 192, or 0xC0, matching the head byte Convert_from_Parameter_to_Bytes
            // writes. Decoded by E35_Parameter, the rest mean address 0; SPED 24 (0x18), which is
            // parity 0, baud index 3 and air rate 0; channel 150; and OPTION 0x44, which is
            // IO_mode 1 and FEC_enable 1 with every other field 0.
            Preset_Param = new byte[6];
            Preset_Param[0] = 192;
            Preset_Param[1] = 0;
            Preset_Param[2] = 0;
            Preset_Param[3] = 24;
            // Channel 150 comes out as 475 + 150 * 100 / 1000 = 490.0MHz.
            Preset_Param[4] = 150;
            Preset_Param[5] = 0x44;//default: 20dBm TransparentMode IO_pushPull FEC_on

            // Eight names, because Air_rate is the three-bit field in SPED bits 2-0, with values 0
            // to 7.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1Kbps";
            Air_Rate_enum[1] = "2Kbps";
            Air_Rate_enum[2] = "5Kbps";
            Air_Rate_enum[3] = "8Kbps";
            Air_Rate_enum[4] = "10Kbps";
            Air_Rate_enum[5] = "15Kbps";
            Air_Rate_enum[6] = "20Kbps";
            Air_Rate_enum[7] = "25Kbps";

            // Four names for the two-bit PA_level field in OPTION bits 1-0.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";

            // Eight names for the three-bit WOR_timing field in OPTION bits 5-3.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";

            Name = "E30";
            ID = 53;//0x35
            Additional = 20;
            // Freq_base is in MHz and Get_Freq_Now divides Freq_step by 1000, so each channel adds
            // 0.1 MHz.
            Freq_base =475;
            Freq_step = 100;
        }



        /// <summary>
        /// Reads the array by Param_string cast to int and writes the stored state. Only channel
        /// and address are limited, and their limited values also go back into the caller's array.
        /// Everything else is cast to byte as it is. The Get_value packers OR the fields in without
        /// masking, so each value must fit its bit width (WOR 0 to 7, for example) or it spills
        /// into neighbouring bits.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

            // CHAN is one byte, so larger inputs are pinned to 255 rather than wrapped; without
            // the clamp, 300 would cast to 44.
            if (Param[(int)Param_string.Channel] > 255)
            {
                Param[(int)Param_string.Channel] = 255;//强制限制在FF
            }
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

            // The address fills both bytes, so the cap is 0xFFFF; 70000 becomes 65535, giving ADDH
            // 0xFF and ADDL 0xFF.
            if (Param[(int)Param_string.Addr] > 65535)
            {
                Param[(int)Param_string.Addr] = 65535;//强制限制在FFFF
            }
            // High byte first: 0x1234 gives ADDH 0x12 and ADDL 0x34.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];

        }
        /// <summary>
        /// Writes the head byte, then the five setting bytes in the order E35_Parameter reads them
        /// back from buffer[1] to buffer[5]. Encoding and then decoding therefore returns the same
        /// fields, as long as each fits its width.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte C0 = 0xC0;
            byte ADDH = Param.ADDH;
            byte ADDL = Param.ADDL;
            byte REG0 = Param.SPED.Get_value();
            byte REG1 = Param.CHAN;
            byte REG2 = Param.OPTION.Get_value();

            return new byte[] { C0, ADDH, ADDL, REG0, REG1, REG2 };
        }

        /// <summary>
        /// The buffer needs at least six bytes, and the decoder does not read buffer[0].
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Range text for "CN" or "EN"; any other string, null included, gives null.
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
            else
            {
                return null;
            }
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
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The five setting bytes without the head, as lowercase hex with no padding; the decoded
        /// preset would read "0x0, 0x0, 0x18, 0x96, 0x44".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// CHAN 0 gives 475.0MHz and CHAN 255 gives 475 + 25.5 = 500.5MHz, always with one decimal
        /// place.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHAN * Freq_step / 1000d + Freq_base).ToString("f1")+"MHz";
        }

        /// <summary>
        /// Looks up labels using the stored field as the array index. After a byte decode, Air_rate
        /// and WOR_timing are masked to 0-7 and PA_level to 0-3, which are exactly the lengths of
        /// Air_Rate_enum, WOR_enum and PA_Level_enum. Values set through Write_Param are not
        /// masked, and an index past the end throws IndexOutOfRangeException.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Decimal form of the sixteen-bit address: ADDH 0x12 and ADDL 0x34 give 4660.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                    {
                        return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    }
                    else if (language == "EN")
                    {
                        return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.IO:
                    if (language == "CN")
                    {
                        return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    }
                    else if (language == "EN")
                    {
                        return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Mode:
                    if (language == "CN")
                    {
                        return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    }
                    else if (language == "EN")
                    {
                        return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                // Reserved1 has no case here and reaches default, so it returns null like
                // Reserved2.
                case Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }


        }

        /// <summary>
        /// Help text per field; only IO and Parity depend on the current state, and the rest are
        /// fixed for each language.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                    {
                        return "10进制";
                    }
                    else if (language == "EN")
                    {
                        return "Decimal Format";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.AirRate:
                    if (language == "CN")
                    {
                        return "数据在空中传输的速率";
                    }
                    else if (language == "EN")
                    {
                        return "Data rate in the air";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Channel:
                    if (language == "CN")
                    {
                        return "不同信道对应不同频率,10进制";
                    }
                    else if (language == "EN")
                    {
                        return "Carrier Frequency,Decimal";
                    }
                    else
                    {
                        return null;
                    }
                // Help text only; the value itself is FEC_enable, bit 2 of OPTION.
                case Param_string.FEC:
                    if (language == "CN")
                    {
                        return "前向纠错算法";
                    }
                    else if (language == "EN")
                    {
                        return "Forward Error Correction";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // IO_mode 0 is described as open-drain, floating, and any other value as
                        // push-pull, pull-up.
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
                    {
                        return null;
                    }
                case Param_string.Mode:
                    if (language == "CN")
                    {
                        return "透传或定点";
                    }
                    else if (language == "EN")
                    {
                        return "Open FixedMode or not";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity 3 shares the no-parity text with 0. A decoded parity is two bits,
                        // so 0 to 3 all get text, and only larger values set through Write_Param
                        // reach null.
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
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
                        else
                        {
                            return null;
                        }
                    }
                    else if (language == "EN")
                    {
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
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
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Power:
                    if (language == "CN")
                    {
                        return "模块发射功率";
                    }
                    else if (language == "EN")
                    {
                        return "RF Output Power";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.UartRate:
                    if (language == "CN")
                    {
                        return "串口波特率";
                    }
                    else if (language == "EN")
                    {
                        return "Uart BaudRate";
                    }
                    else
                    {
                        return null;
                    }
                // Help text for WOR_timing, whose value Get_Param_String looks up in WOR_enum.
                case Param_string.WOR:
                    if (language == "CN")
                    {
                        return "无线唤醒时间";
                    }
                    else if (language == "EN")
                    {
                        return "Work On Radio Timing";
                    }
                    else
                    {
                        return null;
                    }
                case Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }
    }
}
