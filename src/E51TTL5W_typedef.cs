/*
 * Holds the E51 module's settings and turns them into the six-byte write frame, a hex summary, the
 * current frequency and labels for the settings form. Write_Param fills the private parameter
 * record from form values. Convert_from_Bytes_to_Parameter fills it from bytes read back. The
 * other overrides only read that record, so their output follows whichever of those two calls ran
 * last. Display text comes from tables that the constructor fills and that are indexed by the
 * stored field codes.
 */
using System;

namespace RF_Setting
{
    public class E51TTL5W_typedef : Module
    {
        /// <summary>
        /// Single shared parameter record; both write paths overwrite it and every formatting
        /// method reads it.
        /// </summary>
        private E51_Parameter Param = new E51_Parameter();

        /// <summary>
        /// The channel range 0 - 63 and the formula here must agree with the 63 clamp in
        /// Write_Param and with Freq_base and Freq_step used by Get_Freq_Now.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:225MHz + CH*0.2MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:225MHz + CH*0.2MHz";
        /// <summary>
        /// Matches the 65535 clamp applied to the address before it is split into two bytes.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        //注意名称要与数字对齐
        public E51TTL5W_typedef()
        {
            // Same length as the frame from Convert_from_Parameter_to_Bytes, and starts with the
            // same 0xC0 byte.
            Preset_Param = new byte[6];//预定义参数

            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 24;
            Preset_Param[4] = 25;
            Preset_Param[5] = 68;

            // Indexed by SPED.Air_rate in Get_Param_String, so each entry's position is the stored
            // code it labels.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "2.4Kbps";
            Air_Rate_enum[2] = "4.8Kbps";
            Air_Rate_enum[3] = "9.6Kbps";
            Air_Rate_enum[4] = "19.2Kbps";
            Air_Rate_enum[5] = "38.4Kbps";
            Air_Rate_enum[6] = "50Kbps";
            Air_Rate_enum[7] = "70Kbps";

            // The table has one entry, so only PA_level code 0 has a label in Get_Param_String;
            // any other code indexes past the end.
            PA_Level_enum = new string[1];
            PA_Level_enum[0] = "37dBm";

            // Indexed by OPTION.WOR_timing in steps of 250ms, from code 0 = 250ms to code 7 =
            // 2000ms.
            WOR_enum = new string[8];
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";


            Name = "E31-DTU";
            ID = 81;
            Additional = 165;

            // With a step of 200, Get_Freq_Now adds 0.2MHz per channel on top of 225MHz, matching
            // the text in Freq_string_CN and Freq_string_EN.
            Freq_base = 225;
            Freq_step = 200;
        }
        //函数重载，此处用于将读取参数对应到“设置参数”界面
        public override void Write_Param(uint[] Param)
        {
            // Form values arrive in an array indexed by Param_string cast to int, so the caller's
            // layout must follow that enum.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // The clamp is written back into the caller's array, so the form value also becomes 63
            // and the byte cast cannot wrap.
            if (Param[(int)Param_string.Channel] > 63) Param[(int)Param_string.Channel] = 63;//允许的最大信道
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];//用Param数组储存的值越界可能导致错误，后同

            // Example: 4660 (0x1234) gives ADDH 0x12 and ADDL 0x34; anything above 65535 is first
            // reduced to 65535.
            if (Param[(int)Param_string.Addr] > 65535) Param[(int)Param_string.Addr] = 65535;//允许的最大地址
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);

            // No range check here; a byte cast keeps only the low eight bits of each value.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }

        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Frame order is 0xC0, ADDH, ADDL, packed SPED byte, CHAN, packed OPTION byte.
            return new byte[] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
        }
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Decoding is left to the parameter record; this override adds no checks of its own.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        public override string Get_Freq_String(string language)
        {
            // Any language other than "CN" or "EN" returns null.
            switch (language)
            {
                case "CN":
                    return Freq_string_CN;
                case "EN":
                    return Freq_string_EN;
            }
            return null;
        }
        public override string Get_ADDR_String(string language)
        {
            switch (language)
            {
                case "CN":
                    return ADDR_string_CN;
                case "EN":
                    return ADDR_string_EN;
            }
            return null;
        }
        public override string Get_Param_Now()
        {
            // Hex digits are lowercase and unpadded, so a value of 10 prints as "0xa".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", " +
                   "0x" + Convert.ToString(Param.ADDL, 16) + ", " +
                   "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " +
                   "0x" + Convert.ToString(Param.CHAN, 16) + ", " +
                   "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Example: CHAN 63 gives 63 * 200 / 1000.0 + 225 = 237.6, shown as "237.6MHz".
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address from its two bytes and prints it in decimal, for
                    // example 0x12 and 0x34 give "4660".
                    return Convert.ToString(((this.Param.ADDH << 8) | this.Param.ADDL), 10);
                case Param_string.AirRate:
                    // Table lookups use the stored code directly as the index, so an out-of-range
                    // code throws IndexOutOfRangeException rather than returning null.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    switch (language)
                    {
                        case "CN":
                            return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                        case "EN":
                            return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                        default: return null;
                    }
                case Param_string.IO:
                    switch (language)
                    {
                        case "CN":
                            return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        case "EN":
                            return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                        default: return null;
                    }
                case Param_string.Mode:
                    switch (language)
                    {
                        case "CN":
                            return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        case "EN":
                            return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        default: return null;
                    }
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                // No Reserved2 setting exists for this module, so nothing is shown for it.
                case Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Gives help text for each setting instead of its value; only the IO and Parity cases
            // look at stored data.
            switch (Param)
            {
                case Param_string.Addr:
                    switch (language)
                    {
                        case "CN":
                            return "10进制";
                        case "EN":
                            return "Decimal Format";
                        default:
                            return null;
                    }
                case Param_string.AirRate:
                    switch (language)
                    {
                        case "CN":
                            return "数据在空中传输的速率";
                        case "EN":
                            return "Data rate in the air";
                        default:
                            return null;
                    }
                case Param_string.Channel:
                    switch (language)
                    {
                        case "CN":
                            return "不同信道对应不同频率,10进制";
                        case "EN":
                            return "Carrier Frequency,Decimal";
                        default:
                            return null;
                    }
                case Param_string.FEC:
                    switch (language)
                    {
                        case "CN":
                            return "前向纠错算法";
                        case "EN":
                            return "Forward Error Correction";
                        default:
                            return null;
                    }
                case Param_string.IO:
                    switch (language)
                    {
                        case "CN":
                            // IO_mode 0 gives the open-drain text; every other value gives the
                            // push-pull text.
                            return this.Param.OPTION.IO_mode == 0 ? "开漏,浮空" : "推挽,上拉";
                        case "EN":
                            return this.Param.OPTION.IO_mode == 0 ? "OpenDrain,Floating" : "PushPull,PullUp";
                        default:
                            return null;
                    }
                case Param_string.Mode:
                    switch (language)
                    {
                        case "CN":
                            return "透传或定点";
                        case "EN":
                            return "Open FixedMode or not";
                        default:
                            return null;
                    }
                case Param_string.Parity:
                    switch (language)
                    {
                        case "CN":
                            // Codes 0 and 3 both mean no parity, 1 odd, 2 even, and any other code
                            // returns null.
                            return (this.Param.SPED.Parity == 0|| this.Param.SPED.Parity == 3) ? "无奇偶校验" : ((this.Param.SPED.Parity == 1) ? "奇校验" : (this.Param.SPED.Parity == 2) ? "偶校验" : null);
                        case "EN":
                            return (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) ? "None Parity" : ((this.Param.SPED.Parity == 1) ? "Odd Parity" : (this.Param.SPED.Parity == 2) ? "Even Parity" : null);
                        default:
                            return null;
                    }
                case Param_string.Power:
                    switch (language)
                    {
                        case "CN":
                            return "模块发射功率";
                        case "EN":
                            return "RF Output Power";
                        default:
                            return null;
                    }
                case Param_string.UartRate:
                    switch (language)
                    {
                        case "CN":
                            return "串口波特率";
                        case "EN":
                            return "Uart BaudRate";
                        default:
                            return null;
                    }
                case Param_string.WOR:
                    switch (language)
                    {
                        case "CN":
                            return "无线唤醒时间";
                        case "EN":
                            return "Work On Radio Timing";
                        default:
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
