/*
 * Describes a 425 MHz-band module model built on an E31_Parameter record. Write_Param fills the
 * record from a UI value array indexed by Param_string, and Convert_from_Bytes_to_Parameter fills
 * it from a raw buffer. Convert_from_Parameter_to_Bytes then emits a command that starts with
 * 0xC0. The display methods read the same record to show hex bytes, the carrier frequency and
 * labels and hints in Chinese or English. Clamping and byte order follow E37TTL50_typedef; the
 * differences are the preset bytes, the power table, the name, the ID and the 425 MHz base.
 */
using System;
namespace RF_Setting
{
    public class E3ADTU1W_typedef : Module
    {

        // 参数Byte组合成类型，通过类型操作参数
        E31_Parameter Param = new E31_Parameter();
        /// <summary>
        /// Channels 0 to 255 at 0.1 MHz above 425 span 425 to 450.5 MHz, which matches the
        /// Freq_base and Freq_step set in the constructor.
        /// </summary>
        string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        /// <summary>
        /// The address range shown here matches the 0xFFFF cap in Write_Param.
        /// </summary>
        string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        string ADDR_string_EN = "Address: 0 - 0xFFFF";

        #region E3ADTU1W构造函数
        /***************************
         * 构造函数
         * ***************************/
        public E3ADTU1W_typedef()
        {
            // 
            // ADDH|ADDL|SPED|CHAN|OPTION
            // 0xC0 | 0   | 0  | 24 | 0x50|0x44  ADDR是0 Power是max
            // 
            Preset_Param = new byte[] { 0xC0, 0, 0, 24, 0x50, (byte)((0xec & 0x40) | (0X44 & 0x3f)) };

            // 空中波特率对照表
            Air_Rate_enum = new string[] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "38.4Kbps", "50Kbps", "70Kbps" };

            // Get_Param_String indexes this by OPTION.PA_level. Index 0 is 30 dBm, the highest,
            // and only 0 to 3 resolve. The preset's last element masks to 0x44: 0xEC & 0x40 keeps
            // 0x40, and 0x44 & 0x3F keeps 0x04.
            PA_Level_enum = new string[] { "30dBm", "27dBm", "24dBm", "21dBm" };
            // Labels step by 250 ms, so index n reads as (n+1)*250 ms; for example, WOR_timing 0
            // shows "250ms". Only indexes 0 to 7 resolve.
            WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

            // 模块名称
            Name = "E3A";

            //模块标识ID 
            ID = 58;
            Additional = 30;

            /**** 频率计算用的参数 ****/
            Freq_base = 425;//MHz单位
            // Freq_step is in kHz. For example, channel 100 gives 10000 kHz, or 10 MHz, which
            // Get_Freq_Now shows as "435.0MHz".
            Freq_step = 100;//单位KHz =0.1MHz
        }
        #endregion

        /// <summary>
        /// Copies UI selections into the record. Channel and address are capped first, and the
        /// capped value is written back into the caller's array. The other entries are cast to byte
        /// with no range check here.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            {
                // A channel above 255 is capped at 255; for example, 1000 becomes 255, which gives
                // 450.5 MHz.
                if (Param[(int)Param_string.Channel] > 255)
                {
                    Param[(int)Param_string.Channel] = 255;
                }
                this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            }
            {
                // Caps the address at 0xFFFF and then splits it. For example, 0x0102 gives ADDH
                // 0x01 and ADDL 0x02.
                if (Param[(int)Param_string.Addr] > 0xFFFF)
                {
                    Param[(int)Param_string.Addr] = 0xFFFF;
                }
                this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
                this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            }
            // Stored as indexes that Get_Param_String later uses to look up labels in the
            // constructor's tables.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }
        #region Param与参数数组相互转换

        /// <summary>
        /// Emits 0xC0, ADDH, ADDL, packed SPED, CHAN and packed OPTION, in that order. Call it
        /// after the record has been filled.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[]{
             0xc0,
            Param.ADDH,
            Param.ADDL,
            Param.SPED.Get_value(),
            Param.CHAN,
            Param.OPTION.Get_value(),
            };

        }
        /// <summary>
        /// Parsing is left to E31_Parameter. It fills the same record that every display method
        /// reads.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        #endregion

        #region 位置信息返回（主要返回频率和地址信息)
        /// <summary>
        /// Returns the hint for "CN" or "EN", and null for any other string.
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
        #endregion

        #region 当前模块的配置返回，Get_Param_Now，Get_Freq_Now
        /// <summary>
        /// Prints the five configuration bytes without the 0xC0 head, in unpadded lowercase hex;
        /// for example, CHAN 24 prints as "0x18".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        /// <summary>
        /// For example, channel 24 gives 2400 kHz, which is 2.4 MHz above 425, printed as
        /// "427.4MHz".
        /// </summary>
        public override string Get_Freq_Now()
        {
            double Freq_KHz = Param.CHAN * Freq_step;//0-25.5MHz ; 信道0～255 对应频率425~450.5MHz
            return ((Freq_KHz / 1000) + Freq_base).ToString("f1") + "MHz";//double转string格式化
        }
        #endregion

        #region 模块地址类型

        /// <summary>
        /// Turns one stored field into display text by indexing label tables with the stored byte.
        /// A value beyond a table's length throws IndexOutOfRangeException.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.Addr:
                    // Rebuilds the 16-bit address in decimal; for example, ADDH 0x01 and ADDL 0x02
                    // give "258".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL);
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.IO:
                    // The language-specific tables give null for languages other than CN or EN.
                    if (language == "CN")
                        return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    else if (language == "EN")
                        return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    else
                        return null;
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.FEC:
                    if (language == "CN")
                        return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    else if (language == "EN")
                        return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    else
                        return null;
                case Param_string.Mode:
                    if (language == "CN")
                        return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    else if (language == "EN")
                        return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    else
                        return null;
                // Param_string values without a case give null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the hint beside each field. Most cases depend only on the language, but Parity
        /// and IO also read the stored value.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.UartRate:
                    if (language == "CN")
                        return "串口波特率";
                    else if (language == "EN")
                        return "Uart BaudRate";
                    else
                        return null;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity codes 0 and 3 both read as no parity, 1 as odd and 2 as even. Any
                        // other code gives null.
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
                case Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    else
                        return null;
                case Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    else
                        return null;
                case Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    else
                        return null;
                case Param_string.Power:
                    if (language == "CN")
                        return "模块发射功率";
                    else if (language == "EN")
                        return "RF Output Power";
                    else
                        return null;
                case Param_string.IO:
                    if (language == "CN")
                    {
                        // Only IO_mode 0 reads as open-drain; any other value reads as push-pull.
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
                case Param_string.WOR:
                    if (language == "CN")
                        return "无线唤醒时间";
                    else if (language == "EN")
                        return "Work On Radio Timing";
                    else
                        return null;
                case Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    else
                        return null;
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    else
                        return null;
                default:
                    return null;
            }
        }
        #endregion 模块地址类型
    }




}
