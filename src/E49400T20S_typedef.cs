/*
 * Model description for a module whose settings live in an E49_400_Parameter. The constructor
 * loads the preset frame, label tables, name, ID and frequency constants into the Module fields.
 * The overrides convert between the UI's UInt32 array, that parameter object and a six-byte frame.
 * Write_Param reads only the UartRate, Parity, Channel, Addr, AirRate, Power and Mode entries of
 * the array and ignores the rest. The Get_ methods read the same object for display, select text
 * by the exact keys "CN" and "EN", and return null for any other key.
 */
using System;

namespace RF_Setting
{
    public class E49400T20S_typedef:Module
    {
        /// <summary>
        /// Shared by every override; values persist until the next Write_Param or parse.
        /// </summary>
        private E49_400_Parameter Param = new E49_400_Parameter();//当前模块参数

        /// <summary>
        /// Freq_base 410 and Freq_step 500 set in the constructor give the same 0.5 MHz step in
        /// Get_Freq_Now.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 64  对应频率:410MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 64  Frequency:410MHz + CH*0.5MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// Preset_Param follows the frame layout of Convert_from_Parameter_to_Bytes: head 192
        /// (0xC0), address 0, SPED 25, CHAN 46, OPTION 0. Channel 46 gives 410 + 46 * 0.5 = 433.0
        /// MHz.
        /// </summary>
        public E49400T20S_typedef()
        {
            Preset_Param = new byte[6];
            Preset_Param[0] = 192;
            Preset_Param[1] = 0;
            Preset_Param[2] = 0;
            Preset_Param[3] = 25;
            Preset_Param[4] = 46;
            Preset_Param[5] = 0;

            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "50Kbps";
            Air_Rate_enum[6] = "100Kbps";
            Air_Rate_enum[7] = "200Kbps";

            // Four power labels from highest to lowest, indexed by OPTION.PA_level 0 to 3.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";

            Name = "E49";
            ID = 0x49;
            Additional = 20;

            Freq_base = 410;
            Freq_step = 500;
        }

        /// <summary>
        /// Param is the input array and this.Param the stored state. Channel is clamped to 200 and
        /// address to 0xFFFF, and the clamped value is written back into the caller's array, so
        /// channel 250 becomes 200 in both places. The remaining entries are cast to byte
        /// unchecked.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            if(Param[(int)Param_string.Channel]>200)
                Param[(int)Param_string.Channel] = 200;
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            if(Param[(int)Param_string.Addr]>0xFFFF)
                Param[(int)Param_string.Addr] = 0xFFFF;
            // Address 65535 splits into ADDH 0xFF and ADDL 0xFF.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr]&0xFF);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
        }
        /// <summary>
        /// Six bytes: 0xC0, ADDH, ADDL, packed SPED, CHAN, packed OPTION; the two packed bytes come
        /// from their Get_value methods.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
        }
        /// <summary>
        /// E49_400_Parameter parses the buffer itself; no length check happens here.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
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
        /// Five data bytes as lowercase hex without padding; the preset bytes read 0x0, 0x0, 0x19,
        /// 0x2e, 0x0.
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", " +
            "0x" + Convert.ToString(Param.ADDL, 16) + ", " +
            "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " +
            "0x" + Convert.ToString(Param.CHAN, 16) + ", " +
            "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// "f2" prints two decimals. CHAN 46 gives 46 * 500 / 1000.0 + 410 = "433.00MHz", and CHAN
        /// 1 gives "410.50MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f2") + "MHz";
        }

        /// <summary>
        /// Only Addr, Parity, AirRate, Channel, Power, UartRate and Mode have cases, so every other
        /// Param_string returns null. Lookups index the tables with the raw stored value; a value
        /// beyond a table's length, such as PA_level 4, throws IndexOutOfRangeException.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                    }
                case Param_string.Parity:
                    {
                        return Uart_Parity_enum[this.Param.SPED.Parity];
                    }
                case Param_string.AirRate:
                    {
                        return Air_Rate_enum[this.Param.SPED.Air_rate];
                    }
                case Param_string.Channel:
                    {
                        return Convert.ToString(this.Param.CHAN);
                    }
                case Param_string.Power:
                    {
                        return PA_Level_enum[this.Param.OPTION.PA_level];
                    }
                case Param_string.UartRate:
                    {
                        return Uart_Rate_enum[this.Param.SPED.UART_Baud];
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
                default:
                    {
                        break;
                    }
            }
            return null;
        }
        /// <summary>
        /// The Addr and Channel hints here carry explicit ranges, 0-65535 and 0-200, which match
        /// the clamps in Write_Param.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制,范围：0-65535";
                        else if (language == "EN")
                            return "Decimal Format，Range：0-65535";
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
                            return "不同信道对应不同频率,10进制,范围：0-200";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal，Range：0-200";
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
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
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
