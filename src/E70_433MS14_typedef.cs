/*
 * Holds the E70 module's settings and turns them into the six-byte write frame, a hex summary, the
 * current frequency and labels for the settings form. Unlike the single channel byte used
 * elsewhere, the channel shares a packed CHANLEN byte with a packet-length code, and that code is
 * exposed through the form's Reserved2 slot. Write_Param fills the private parameter record from
 * form values. Convert_from_Bytes_to_Parameter fills it from bytes read back. All other overrides
 * only read that record.
 */
using System;

namespace RF_Setting
{
    public class E70_433MS14_typedef : Module
    {

        /// <summary>
        /// Single shared record; CHANLEN here holds both the channel and the packet-length code
        /// that the other modules do not have.
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();

        /// <summary>
        /// The 0 - 31 range and 0.5MHz step stated here must match the 31 clamp in Write_Param and
        /// Freq_base and Freq_step.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:431MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:431MHz + CH*0.5MHz";
        /// <summary>
        /// Matches the 65535 clamp applied before the address is split.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        //注意名称要与数字对齐
        public E70_433MS14_typedef()
        {
            // Same six-byte length as the frame built in Convert_from_Parameter_to_Bytes, starting
            // with the same 0xC0 byte.
            Preset_Param = new byte[6];//预定义参数

            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 24;
            Preset_Param[4] = 68;
            Preset_Param[5] = 28;

            // Indexed by SPED.Air_rate, so codes 5, 6 and 7 all show the same 168Kbps label.
            Air_Rate_enum = new string[8];
            Air_Rate_enum[0] = "2.5Kbps";
            Air_Rate_enum[1] = "5.0Kbps";
            Air_Rate_enum[2] = "12Kbps";
            Air_Rate_enum[3] = "28Kbps";
            Air_Rate_enum[4] = "64Kbps";
            Air_Rate_enum[5] = "168Kbps";
            Air_Rate_enum[6] = "168Kbps";
            Air_Rate_enum[7] = "168Kbps";

            // Indexed by OPTION.PA_level, with code 0 shown as the highest power.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "14dBm";
            PA_Level_enum[1] = "10dBm";
            PA_Level_enum[2] = "7dBm";
            PA_Level_enum[3] = "4dBm";

            // Indexed by OPTION.WOR_timing in 500MS steps, from 500MS at code 0 to 4000MS at code
            // 7.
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
            ID = 112;
            Additional = 0x0E;
            CenterFreq = 4;
            // Get_Freq_Now adds CHAN * 500 / 1000.0, that is 0.5MHz per channel, to a base of
            // 431MHz.
            Freq_base = 431;
            Freq_step = 500;

            // Turns on the Reserved2 slot for this module and gives it labels; its value is the
            // packet-length code stored in CHANLEN.PACKAGE_length.
            Is_Reserved2_used = true;
            Reserved2_lable_CN = "包长设定";
            Reserved2_lable_EN = "Set PLength";
            // Indexed by PACKAGE_length; each code doubles the size, from 16 Bytes at code 0 to 2K
            // Bytes at code 7, and the CN and EN tables are identical.
            Reserved2_enum_CN = new string[8];
            Reserved2_enum_CN[0]="16 Bytes";
            Reserved2_enum_CN[1]="32 Bytes";
            Reserved2_enum_CN[2]="64 Bytes";
            Reserved2_enum_CN[3]="128 Bytes";
            Reserved2_enum_CN[4]="256 Bytes";
            Reserved2_enum_CN[5]="512 Bytes";
            Reserved2_enum_CN[6]="1K Bytes";
            Reserved2_enum_CN[7]="2K Bytes";
            Reserved2_enum_EN = new string[8];
            Reserved2_enum_EN[0]="16 Bytes";
            Reserved2_enum_EN[1]="32 Bytes";
            Reserved2_enum_EN[2]="64 Bytes";
            Reserved2_enum_EN[3]="128 Bytes";
            Reserved2_enum_EN[4]="256 Bytes";
            Reserved2_enum_EN[5]="512 Bytes";
            Reserved2_enum_EN[6]="1K Bytes";
            Reserved2_enum_EN[7]="2K Bytes";
        }
        //函数重载，此处用于将读取参数对应到“设置参数”界面
        public override void Write_Param(uint[] Param)
        {
            // Form values arrive in an array indexed by Param_string cast to int; Reserved2 is
            // read too, so the caller must fill that slot for this module.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // The clamp writes 31 back into the caller's array before the byte cast, so larger
            // channel numbers never reach CHANLEN.
            if (Param[(int)Param_string.Channel] > 31) Param[(int)Param_string.Channel] = 31;//允许的最大信道
            this.Param.CHANLEN.CHAN = (byte)Param[(int)Param_string.Channel];//用Param数组储存的值越界可能导致错误，后同

            // Example: 4660 (0x1234) is stored as ADDH 0x12 and ADDL 0x34; values over 65535
            // become 65535 first.
            if (Param[(int)Param_string.Addr] > 65535) Param[(int)Param_string.Addr] = 65535;//允许的最大地址
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);

            // These fields are cast with no range check; a byte cast keeps only the low eight bits
            // of each value.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
            // The packet-length code is stored in the same CHANLEN record as the channel, so both
            // reach the device in one byte of the frame.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[(int)Param_string.Reserved2];
        }
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Frame order is 0xC0, ADDH, ADDL, packed SPED byte, packed CHANLEN byte, packed
            // OPTION byte; the fifth byte carries both the channel and the packet length.
            return new byte[] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHANLEN.Get_value(), Param.OPTION.Get_value() };
        }
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Decoding of the buffer, including splitting CHANLEN, is left to the parameter
            // record.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        public override string Get_Freq_String(string language)
        {
            // Languages other than "CN" and "EN" return null.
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
            // The fourth value printed is the whole packed CHANLEN byte, not the bare channel
            // number; digits are lowercase and unpadded.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", " +
                   "0x" + Convert.ToString(Param.ADDL, 16) + ", " +
                   "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " +
                   "0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", " +
                   "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Uses only the channel part of CHANLEN, so the packet length never affects the
            // result; CH 31 gives 31 * 500 / 1000.0 + 431 = 446.5, shown as "446.5MHz".
            return (Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address and prints it in decimal, for example 0x12 and
                    // 0x34 give "4660".
                    return Convert.ToString(((this.Param.ADDH << 8) | this.Param.ADDL), 10);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    // Shows the bare channel from CHANLEN, unlike Get_Param_Now, which shows the
                    // packed byte.
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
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
                // Only this module gives Reserved2 a value label, looked up by the packet-length
                // code; an unknown language returns null.
                case Param_string.Reserved2:
                    switch (language)
                    {
                        case "CN":
                            return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                        case "EN":
                            return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                        default: return null;
                    }
                default: return null;
            }
        }
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Gives help text per setting; only IO and Parity depend on what is stored, and
            // Reserved2 gets a packet-length description here.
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
                            // IO_mode 0 selects the open-drain text; every other value selects
                            // push-pull.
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
                            // Parity codes 0 and 3 both read as no parity, 1 as odd, 2 as even;
                            // any other code gives null.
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
                    switch (language)
                    {
                        case "CN":
                            return "设置连传发送包长度";
                        case "EN":
                            return "Set the length of sending data ";
                        default:
                            return null;
                    }
                default:
                    return null;
            }
        }

    }
    
}
