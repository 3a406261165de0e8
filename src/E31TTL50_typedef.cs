/*
 * Describes an E31 variant whose power table runs from 17 to 7 dBm, storing its settings in one
 * E31_Parameter. Write_Param fills the state from page values, and Convert_from_Bytes_to_Parameter
 * fills it from a six-byte frame. Convert_from_Parameter_to_Bytes turns it back into such a frame.
 * The Get_ methods read only this state to produce hex, frequency and CN/EN text.
 */
using System;

namespace RF_Setting
{
    public class E31TTL50_typedef : Module
    {
        /// <summary>
        /// Every method below works on this one object. Parameters named Param shadow it, so the
        /// code writes this.Param.
        /// </summary>
        private E31_Parameter Param = new E31_Parameter();
        /// <summary>
        /// With Freq_base 425 and Freq_step 100, Get_Freq_Now computes the same 425 + CH*0.1 MHz
        /// shown here.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:425MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:425MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E31TTL50_typedef()
        {
            // Laid out as header 0xC0, ADDH, ADDL, SPED, CHAN, OPTION, the same order the
            // conversion methods use.
            Preset_Param    = new byte[6] { 0xC0, 0x00, 0x00, 0x18, 0x50, 0x44 };   //存储默认参数内容

            // Eight entries match every value of the 3-bit Air_rate field.
            Air_Rate_enum  = new string[8] { "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "38.4Kbps", "50Kbps", "70Kbps" };  //定义空中速率枚举值
            // Indexed by the 2-bit PA_level; lower indexes give more power.
            PA_Level_enum  = new string[4] { "17dBm", "14dBm", "10dBm", "7dBm" };                                                        //定义模块发射功率枚举值
            // WOR_timing n maps to (n+1)*250 ms.
            WOR_enum       = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };              //定义WOR周期
            
            Name = "E31";                                                               //模块系列名称
            ID = 49;                                                                    //模块系列代号
            // Matches the dBm figure of PA_Level_enum[0] here.
            Additional = 17;                                                            //作用未知
            Freq_base = 425;                                                            //用于计算频率的基准频率值
            Freq_step = 100;                                                            //信道步进值
        }

        /// <summary>
        /// The incoming array is indexed by Param_string values. Channel and Addr are clamped in
        /// place, which changes the caller's array. The remaining values are truncated to bytes and
        /// must already fit their bit fields for the packed bytes to come out right.
        /// </summary>
        public override void Write_Param(uint[] Param)                                  //传入界面的参数数据进行本地参数更新
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];        //串口波特率设定
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];             //串口比特奇偶校验

            // Caps the channel at 255 so the byte cast keeps the requested value; 300 would
            // otherwise become 44.
            if (Param[(int)Param_string.Channel] > 0xFF)                                //传输信道值, 0-0xFF, 与传输频率相关, 并且根据不同的型号, 与基准频率, 仅在定点传输时有效
            {
                Param[(int)Param_string.Channel] = 0xFF;
            }

            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

            // Caps the address at 65535 so the split below loses no bits.
            if (Param[(int)Param_string.Addr] > 0xFFFF)                             //模块传输地址, 0-0xFFFF, 该值与KEY合起来用, 仅在定点传输时有效, 页面界面使用10进制数值
            {
                Param[(int)Param_string.Addr] = 0xFFFF;
            }

            // Example: 65535 gives ADDH 0xFF and ADDL 0xFF.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr]>>8);                 //地址高位
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr]&0xFF);               //地址低位

            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];          //空中传输速率
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];          //输出功率
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];              //TXD管脚输出模式, 0:开漏输出, 1:推挽输出
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];          //前向纠错功能使能控制, 0:关闭FEC, 1:打开FEC
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];       //模块传输方式, 0:透传, 1:定点
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];          //持续唤醒时间
        }

        /// <summary>
        /// SPED and OPTION are packed fresh from their fields. Example: Parity 2, UART_Baud 3 and
        /// Air_rate 0 give SPED 0x98.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()                        //存储格式转换
        {
            return new byte[6]
            { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
        }

        /// <summary>
        /// The unpacking skips buffer[0] and needs indexes up to 5 present.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)             //存储格式转换
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Only the exact strings "CN" and "EN" match; any other value returns null.
        /// </summary>
        public override string Get_Freq_String(string language)     //显示信道参数含义
        {
            if (language == "CN")
                return Freq_string_CN;
            else if (language == "EN")
                return Freq_string_EN;
            else
                return null;
        }

        /// <summary>
        /// Uses the same CN/EN rule as Get_Freq_String.
        /// </summary>
        public override string Get_ADDR_String(string language)     //显示传输地址参数含义
        {
            if (language == "CN")
                return ADDR_string_CN;
            else if (language == "EN")
                return ADDR_string_EN;
            else
                return null;
        }

        /// <summary>
        /// Bytes print as unpadded lower-case hex, and the 0xC0 header is omitted.
        /// </summary>
        public override string Get_Param_Now()                      //显示八位器件参数
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// Example: CHAN 0 gives "425.0MHz" and CHAN 255 gives "450.5MHz".
        /// </summary>
        public override string Get_Freq_Now()                       //显示当前通信频率
        {
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Array lookups by stored field need each field below its array's length. FEC, IO and Mode
        /// return null for an unknown language.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)    //获取当前参数的枚举值
        {
            switch (Param)                          //显示参数当前枚举值
            {
                case Param_string.Addr:             //模块地址
                    // Shows the address in decimal, not hex; ADDH 0xFF and ADDL 0xFF give "65535".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:          //空中速率(数据在空中传输速率)
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:          //信道(与频率对应)
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:              //开启关闭FEC功能(前向纠错)
                    if (language == "CN")
                        return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    else if (language == "EN")
                        return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    // Reached only for a language other than CN or EN.
                    break;
                case Param_string.IO:               //IO端口工作模式
                    if (language == "CN")
                        return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    else if (language == "EN")
                        return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    break;
                case Param_string.Mode:             //定点传输模式或透传模式
                    if (language == "CN")
                        return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    else if (language == "EN")
                        return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    break;
                case Param_string.Parity:           //串口校验位 0无效 1奇校验 2偶校验
                    // The unpacked Parity ranges over 0–3.
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:            //输出功率
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:         //串口波特率
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:              //WOR周期
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns a caption per parameter; only the IO and Parity cases read stored state.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)   //参数解释
        {
            switch (Param)                          //显示参数解释
            {
                case Param_string.Addr:             //模块地址
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    break;
                case Param_string.AirRate:          //空中速率(数据在空中传输速率)
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    break;
                case Param_string.Channel:          //信道(与频率对应)
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:              //开启关闭FEC功能(前向纠错)
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    break;
                case Param_string.IO:               //IO端口工作模式
                    if (language == "CN")
                    {
                        // Only IO_mode 0 gives the open-drain caption.
                        if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空"; else return "推挽,上拉";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating"; else return "PushPull,PullUp";
                    }
                    break;
                case Param_string.Mode:             //定点传输模式或透传模式
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:           //串口校验位 0无效 1奇校验 2偶校验
                    if (language == "CN")
                    {
                        // Values 0 and 3 both read as no parity.
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return "无奇偶校验";
                        if (this.Param.SPED.Parity == 1) return "奇校验";
                        if (this.Param.SPED.Parity == 2) return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return "None Parity";
                        if (this.Param.SPED.Parity == 1) return "Odd Parity";
                        if (this.Param.SPED.Parity == 2) return "Even Parity";
                    }
                    break;
                case Param_string.Power:            //发射功率
                    if (language == "CN")
                        return "模块发射功率";
                    else if (language == "EN")
                        return "RF Output Power";
                    break;
                case Param_string.UartRate:         //串口波特率
                    if (language == "CN")
                        return "串口波特率";
                    else if (language == "EN")
                        return "Uart BaudRate";
                    break;
                case Param_string.WOR:              //WOR周期
                    if (language == "CN")
                        return "无线唤醒时间";
                    else if (language == "EN")
                        return "Work On Radio Timing";
                    break;
                default:
                    // Unmatched parameters return null.
                    break;
            }
            return null;
        }
    }

}
