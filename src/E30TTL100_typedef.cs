/*
 * Describes one E30 radio module to the settings UI. It keeps a single E30_Parameter and fills it
 * in one of two ways: from the UI's uint array in Write_Param, or from a read-back byte buffer in
 * Convert_from_Bytes_to_Parameter. Convert_from_Parameter_to_Bytes packs that state back into a
 * six-byte frame led by 0xC0. The Get_ methods render the same state as hex, decimal, MHz or table
 * text in "CN" or "EN". They show whichever fill method ran last, or all-zero fields before either
 * has run. The constructor sets the lookup tables and base values those renderers index into.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// 定义了E30TTL100模块的所有属性
    /// 继承自抽象类
    /// </summary>
    public class E30TTL100_typedef : Module
    {
        /// <summary>
        /// This is the only parameter state of the instance: every getter reads it and both fill
        /// methods overwrite it. Its byte fields start at 0 and its SPED and OPTION objects are
        /// created with it, so getters can run before any fill.
        /// </summary>
        E30_Parameter Param = new E30_Parameter();

        //模块不同功能提示语
        string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        /// <summary>
        /// These hint strings are returned unchanged by Get_Freq_String and Get_ADDR_String. The
        /// channel formula they show matches Get_Freq_Now with Freq_base 425 and Freq_step 100.
        /// </summary>
        string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// 构造函数,初始化模块参数
        /// </summary>
        public E30TTL100_typedef()
        {
            // The bytes are in the same order that Convert_from_Parameter_to_Bytes produces.
            // Traced through the bit layouts: 0x18 gives Parity 0, UART_Baud 3 and Air_rate 0.
            // 0x50 is channel 80, which Get_Freq_Now shows as 433.0MHz. 0x44 gives Fixed_enable 0,
            // IO_mode 1, WOR_timing 0, FEC_enable 1 and PA_level 0.
            Preset_Param = new byte[]
            {
                0xc0,//命令
                0x00,//地址高字节
                0x00,//地址低字节
                0x18,//速率  0001 1000
                0x50,//信道  0101 0000
                0x44,//选项  0100 0100
            };

            // Indexed by SPED.Air_rate. The eight entries cover the three bits that E30_Parameter
            // keeps with & 7.
            Air_Rate_enum = new string[]
            {
                "1Kbps",
                "2Kbps",
                "5Kbps",
                "8Kbps",
                "10Kbps",
                "15Kbps",
                "20Kbps",
                "25Kbps",
            };

            // Indexed by OPTION.PA_level, which a read-back masks to two bits (0–3), so the four
            // entries cover every read-back value. Index 0 is the highest power.
            PA_Level_enum = new string[]
            {
                "20dBm",
                "17dBm",
                "14dBm",
                "10dBm",
            };

            // Indexed by the three-bit OPTION.WOR_timing, hence eight entries.
            WOR_enum = new string[]
            {
                "250ms",
                "500ms",
                "750ms",
                "1000ms",
                "1250ms",
                "1500ms",
                "1750ms",
                "2000ms",
            };

            Name = "E30";
            ID = 0x30;
            Additional = 20;
            Freq_base = 425;
            // Get_Freq_Now divides Freq_step by 1000, so 100 here means a 0.1 MHz step added to
            // the 425 MHz base.
            Freq_step = 100;
        }

        /// <summary>
        /// 写参数
        /// </summary>
        /// <param name="Param">窗体发送过来的数组</param>
        public override void Write_Param(uint[] Param)
        {
            // The parameter Param shadows the field, so this.Param is the stored state and Param
            // is the caller's array. The array is indexed by casting Param_string to int and must
            // be long enough for every index used. Each (byte) cast keeps only the low eight bits.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            if (Param[(int)Param_string.Channel] > 0xFF)
            {
                // The clamp writes back into the caller's array, so the caller sees the limited
                // value as well; for example 300 becomes 255.
                Param[(int)Param_string.Channel] = 0xFF;  //避免用户设置的参数不符合协议要求
            }
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            if (Param[(int)Param_string.Addr] > 0xFFFF)
            {
                // The address is clamped the same way: 70000 becomes 65535, which then splits into
                // 0xFF and 0xFF.
                Param[(int)Param_string.Addr] = 0xFFFF;  //避免用户设置的参数不符合协议要求
            }
            // Splits the 16-bit address into high and low bytes: 0x1234 gives ADDH 0x12 and ADDL
            // 0x34.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            // These fields get no range check here. Get_value adds the shifted fields together, so
            // each must fit its bit width to land in its own bits: Air_rate 0–7, PA_level 0–3,
            // WOR_timing 0–7, and one bit each for IO_mode, FEC_enable and Fixed_enable.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }

        /// <summary>
        /// 将模块参数从byte转换成结构体
        /// </summary>
        /// <param name="buffer">读回的数组</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Decodes buffer[1] through buffer[5] and ignores buffer[0]. A buffer shorter than six
            // bytes throws IndexOutOfRangeException.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>  /// 将模块参数从结构体转换成byte  /// </summary>  /// <returns>返回模块需要的参数写进去</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Builds a new array each call: the fixed 0xC0 lead byte, then the address, packed
            // SPED, channel and packed OPTION. With fields decoded from Preset_Param, this yields
            // C0 00 00 18 50 44 again.
            return new byte[]{
                0xC0,
                Param.ADDH,
                Param.ADDL,
                Param.SPED.Get_value(),
                Param.CHAN,
                Param.OPTION.Get_value(),
            };
        }

        /// <summary>
        /// 获取Channel的提示
        /// </summary>
        /// <param name="language">"CN"-中文,"EN"-English</param>
        /// <returns>不同功能不同语言的String</returns>
        public override string Get_Freq_String(string language)
        {
            // Uses plain string ==, so only exactly "CN" or "EN" match, case-sensitively. Any
            // other value, including null, returns null.
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            else
                return null;
        }

        /// <summary>
        /// 获取Address的提示
        /// </summary>
        /// <param name="language">"CN"-中文,"EN"-English</param>
        /// <returns>不同功能不同语言的String</returns>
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
                return null;
        }

        /// <summary>
        /// 获取模块当前参数
        /// </summary>
        /// <returns>字符串形式</returns>
        public override string Get_Param_Now()
        {
            // Lists the five setting bytes without the 0xC0 lead, as lowercase hex with no zero
            // padding; the preset state prints "0x0, 0x0, 0x18, 0x50, 0x44".
            return
            "0x" + Convert.ToString(Param.ADDH, 16) + ", "
            + "0x" + Convert.ToString(Param.ADDL, 16) + ", "
            + "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", "
            + "0x" + Convert.ToString(Param.CHAN, 16) + ", "
            + "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// 获取模块当前频率
        /// </summary>
        /// <returns>字符串-MHz</returns>
        public override string Get_Freq_Now()
        {
            // The double cast keeps the tenth of a MHz: channel 80 gives 80 × 100 / 1000 = 8.0,
            // plus 425, so "433.0MHz". Channel 255 gives "450.5MHz". "f1" formats with the current
            // culture, so the decimal separator can vary.
            return (((double)Param.CHAN * Freq_step / 1000) + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// 获取模块的参数,返回字符串形式
        /// </summary>
        /// <param name="Param">哪一项参数</param>
        /// <param name="language">语言</param>
        /// <returns>参数的字符串</returns>
        public override string Get_Param_String(Param_string Param, string language)
        {
            // Each case indexes a table with a stored field. Values read back are masked to fit
            // the tables set in the constructor, but values from Write_Param are not, and an index
            // past a table's end throws IndexOutOfRangeException.
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address and prints it in decimal: ADDH 0x12 and ADDL
                    // 0x34 give "4660".
                    return Convert.ToString((this.Param.ADDH << 8) | (this.Param.ADDL), 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                // The FEC, IO and Mode texts come from per-language tables; a language other than
                // "CN" or "EN" returns null.
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                        else if (language == "EN")
                            return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                        else
                            return null;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                            return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        else if (language == "EN")
                            return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                        else
                            return null;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        else if (language == "EN")
                            return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        else
                            return null;
                    }
                // Parity, power, UART rate and WOR each use one table with no language choice.
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                default:
                    return null;
            }
        }

        /// <summary>
        /// 参数的简短提示语
        /// </summary>
        /// <param name="Param">哪一项参数</param>
        /// <param name="language">语言</param>
        /// <returns>参数的简短提示语</returns>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Returns a short hint per setting. Only the IO and Parity hints depend on stored
            // state, so only they change after a fill.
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
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "前向纠错算法";
                        else if (language == "EN")
                            return "Forward Error Correction";
                        else
                            return null;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // Only 0 gives the open-drain text; every nonzero IO_mode gives the
                            // push-pull text.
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
                            // Parity 3 shares the no-parity text with 0. A value of 4 or more,
                            // which only Write_Param can store, returns null.
                            if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                                return "无奇偶校验";
                            else if (this.Param.SPED.Parity == 1)
                                return "奇校验";
                            else if (this.Param.SPED.Parity == 2)
                                return "偶校验";
                            else
                                return null;
                        }
                        else if (language == "EN")
                        {
                            if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                                return "None Parity";
                            else if (this.Param.SPED.Parity == 1)
                                return "Odd Parity";
                            else if (this.Param.SPED.Parity == 2)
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
                            return "无线唤醒时间";
                        else if (language == "EN")
                            return "Work On Radio Timing";
                        else
                            return null;
                    }
                default:
                    return null;
            }
        }
    }
}
