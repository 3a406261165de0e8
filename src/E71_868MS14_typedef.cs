/*
 * Describes the 868 MHz band member of the module family, whose channels start at 861 MHz. A
 * single E70_Parameter instance holds the settings; Write_Param and
 * Convert_from_Bytes_to_Parameter are the two ways to fill it. Convert_from_Parameter_to_Bytes
 * turns it into a six-byte frame headed by 0xC0. The Get_ methods read the same instance to build
 * display strings, including the current frequency.
 */
using System;
namespace RF_Setting
{

    /// <summary>
    /// E71-868MS14 文件依赖定义
    /// </summary>
    public class E71_868MS14_typedef:Module
    {
        /// <summary>
        /// The one settings object shared by every method here. Parameters named Param hide it,
        /// hence the this.Param qualifier in those methods.
        /// </summary>
        E70_Parameter Param = new E70_Parameter();

        /// <summary>
        /// Channel cap 31 and base 861 match Write_Param and Freq_base.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 31  对应频率:861MHz + CH*0.5MHz";
        string Freq_string_EN = "Channel:0 - 31  Frequency:861MHz + CH*0.5MHz";
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";
        
        public E71_868MS14_typedef()
        {
            // Differs from the 433 MHz variants' default only in the fifth byte, 0x4E instead of
            // 0x44.
            Preset_Param = new Byte[] { 0xC0, 0x00, 0x00, 0x18, 0x4E, 0x1C };//预设参数
            // Eight air-rate entries for indices 0–7, the last three all 168Kbps.
            Air_Rate_enum = new String[] { "2.5Kbps", "5.0Kbps", "12Kbps", "28Kbps", "64Kbps", "168Kbps", "168Kbps", "168Kbps" };//空中速率
            // Valid OPTION.PA_level values are 0–3; the first entry matches Additional = 14.
            PA_Level_enum = new String[] { "14dBm", "10dBm", "7dBm", "4dBm" };//发射功率
            WOR_enum = new String[] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", "3500MS", "4000MS" };//WOR定时周期
            Name = "E70";//文件名
            ID = 113;//固件ID
            Additional = 14;//发射功率最大值
            // Channel 7 maps to 861 + 7 × 0.5 = 864.5 MHz through Get_Freq_Now.
            CenterFreq = 7;//中心频点
            Freq_base = 861;//频率基点
            // A kHz step, converted to MHz by Get_Freq_Now's division by 1000.0.
            Freq_step = 500;//频率步进
           //包长
            Is_Reserved2_used = true;//是否使用第二个RESERVED
            Reserved2_lable_CN = "包长设定";//中文标签
            Reserved2_lable_EN = "Set PLength";//英文标签
            // Index 0–7 from CHANLEN.PACKAGE_length, doubling from 16 bytes up to 2K bytes.
            Reserved2_enum_CN = new String[] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };//中文选项
            Reserved2_enum_EN = new String[] { "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };//英文选项
            
        }
        //写参数
        public override void Write_Param(UInt32[] Param)
        {
            // Reads the argument array by Param_string slot, so its length must cover every slot
            // used here.
            this.Param.SPED.UART_Baud = (Byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (Byte)Param[(int)Param_string.Parity];
            // Clamping mutates the caller's array, so after the call the array also shows 31 for
            // an oversized channel.
            if (Param[(int)Param_string.Channel] > 31) Param[(int)Param_string.Channel] = 31;
            this.Param.CHANLEN.CHAN = (Byte)(Param[(int)Param_string.Channel]);
            // Address clamp then split: 0xABCD becomes ADDH 0xAB and ADDL 0xCD, and 100000 becomes
            // 0xFF and 0xFF.
            if (Param[(int)Param_string.Addr] > 0xFFFF) Param[(int)Param_string.Addr] = 0xFFFF;
            this.Param.ADDH = (Byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (Byte)(Param[(int)Param_string.Addr] & 0xFF);
            // Plain Byte casts keep the low 8 bits only, e.g. 260 becomes 4.
            this.Param.SPED.Air_rate = (Byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (Byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (Byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (Byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (Byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (Byte)Param[(int)Param_string.WOR];
            this.Param.CHANLEN.PACKAGE_length = (Byte)Param[(int)Param_string.Reserved2];          
        }
        //参数转字节数组
        public override Byte[] Convert_from_Parameter_to_Bytes()
        {
            // Six bytes: header 0xC0, two address bytes, then the SPED, CHANLEN and OPTION values.
            return new Byte[]{0xC0,this.Param.ADDH,this.Param.ADDL,this.Param.SPED.Get_value(),this.Param.CHANLEN.Get_value(),this.Param.OPTION.Get_value()};
        }
        //读取到的字节数组转参数
        public override void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            // Decoding is delegated wholly to E70_Parameter, and this class keeps the filled
            // instance.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        //获取频率描述
        public override string Get_Freq_String(string language)
        {
            // Case-sensitive check; unknown or null language yields null.
            if (language == "CN") return Freq_string_CN;
            if (language == "EN") return Freq_string_EN;
            return null;
        }

        //获取地址描述
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN") return ADDR_string_CN;
            if (language == "EN") return ADDR_string_EN;
            return null;
        }

        //获取设置参数
        public override string Get_Param_Now()
        {
            // Excludes the header. Digits are lowercase and unpadded, so 0x0F prints as "0xf".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHANLEN.Get_value(), 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        //获取设置中心频率
        public override string Get_Freq_Now()
        {
            // Integer multiply, then floating division: channel 3 gives 1500 / 1000.0 + 861 =
            // 862.5, shown as "862.5MHz".
            return (Param.CHANLEN.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }


        //获取参数描述
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            // The enum argument drives the switch, and the stored field is reached as this.Param.
            switch (Param)
            {              
                case Module.Param_string.Addr:
                    // Joins the two address bytes into one number and prints it in decimal, e.g.
                    // 0xFF and 0xFF give "65535".
                    return (Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10));
                case Module.Param_string.AirRate:
                    // No bounds checks: a stored index past the table end throws
                    // IndexOutOfRangeException.
                    return (Air_Rate_enum[this.Param.SPED.Air_rate]);
                case Module.Param_string.Channel:
                    return (Convert.ToString(this.Param.CHANLEN.CHAN));
                case Module.Param_string.FEC:
                    // If the language is neither "CN" nor "EN", the case breaks and the method
                    // returns null.
                    if (language == "CN") return (FEC_enum_CN[this.Param.OPTION.FEC_enable]);
                    if (language == "EN") return (FEC_enum_EN[this.Param.OPTION.FEC_enable]);
                    break;
                case Module.Param_string.IO:
                    if (language == "CN") return (IO_mode_enum_CN[this.Param.OPTION.IO_mode]);
                    if (language == "EN") return (IO_mode_enum_EN[this.Param.OPTION.IO_mode]);
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return (Fixed_enum_CN[this.Param.OPTION.Fixed_enable]);
                    if (language == "EN") return (Fixed_enum_EN[this.Param.OPTION.Fixed_enable]);
                    break;
                case Module.Param_string.Parity:
                    // Language-independent lookup in a base-class table.
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return (PA_Level_enum[this.Param.OPTION.PA_level]);
                case Module.Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return (WOR_enum[this.Param.OPTION.WOR_timing]);
                case Module.Param_string.Reserved2:
                    if (language == "CN") return Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    if (language == "EN") return Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
            }
            return null;
        }
        //获取设置提示
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            // Fixed hints per language except IO and Parity, which read the stored value.
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN") return ("10进制");
                    if (language == "EN") return ("Decimal Format");
                    break;
                case Module.Param_string.AirRate:
                    if (language == "CN") return ("数据在空中传输的速率");
                    if (language == "EN") return ("Data rate in the air");
                    break;
                case Module.Param_string.Channel:
                    if (language == "CN") return ("不同信道对应不同频率,10进制");
                    if (language == "EN") return ("Carrier Frequency,Decimal");
                    break;
                case Module.Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    if (language == "EN") return "Forward Error Correction";
                    break;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // Only 0 gives the open-drain hint; any other IO_mode gives push-pull.
                        if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空";
                        else return "推挽,上拉";
                    }
                    if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating";
                        else return "PushPull,PullUp";
                    }
                    break;
                case Module.Param_string.Mode:
                    if (language == "CN") return ("透传或定点");
                    if (language == "EN") return ("Open FixedMode or not");
                    break;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // 0 and 3 both mean no parity. Values above 3 hit no branch and lead to
                        // null.
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return ("无奇偶校验");
                        else if (this.Param.SPED.Parity == 1) return ("奇校验");
                        else if (this.Param.SPED.Parity == 2) return ("偶校验");
                    }
                    if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return ("None Parity");
                        else if (this.Param.SPED.Parity == 1) return ("Odd Parity");
                        else if (this.Param.SPED.Parity == 2) return ("Even Parity");
                    }
                    break;
                case Module.Param_string.Power:
                    if (language == "CN") return ("模块发射功率");
                    if (language == "EN") return ("RF Output Power");
                    break;
                case Module.Param_string.UartRate:
                    if (language == "CN") return ("串口波特率");
                    if (language == "EN") return ("Uart BaudRate");
                    break;
                case Module.Param_string.WOR:
                    if (language == "CN") return ("无线唤醒时间");
                    if (language == "EN") return ("Work On Radio Timing");
                    break;
                case Module.Param_string.Reserved2:
                    if (language == "CN") return "设置连传发送包长度";
                    if (language == "EN") return "Set the length of sending data ";
                    break;
            }
            return null;
        }
    }

}
