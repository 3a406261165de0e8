/*
 * Models the E40 module's settings and its six-byte frame. E40_SPED_typedef and E40_OPTION_typedef
 * each pack their fields into one frame byte with Get_value, and E40_Parameter unpacks a received
 * frame back into those fields with matching shifts and masks. E40T20S2_typedef keeps one
 * E40_Parameter, fills it from a Param_string-indexed uint array or a received frame, builds the
 * outgoing frame with header 0xC0, and renders the stored values as hex, a two-decimal frequency,
 * labels and CN or EN help text. There is no wake-timing field, and channels are limited to 0 to
 * 63.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// One frame byte split into fields: Parity in bits 7-6, UART_Baud in bits 5-3, Air_rate in the
    /// low bits; E40_Parameter reads them back with the same shifts.
    /// </summary>
    public class E40_SPED_typedef
    {
        //模块SPED,帧(Data Package)内一个字节数据
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // Each field must already fit its bits, as nothing is masked here; e.g. Parity 0,
            // UART_Baud 3, Air_rate 2 gives 0x18 | 0x02 = 0x1A.
            return (byte)((Parity << 6) | (UART_Baud << 3) | Air_rate);
        }
    }

    /// <summary>
    /// Second packed byte: Fixed_enable in bit 7, IO_mode in bit 6, FEC_enable in bit 5, PA_level
    /// in the low bits.
    /// </summary>
    public class E40_OPTION_typedef
    {
        //模块OPTION,帧(Data Package)内一个字节数据
        public byte Fixed_enable;
        public byte IO_mode;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()
        {
            // Example: Fixed_enable 1, IO_mode 1, FEC_enable 0, PA_level 2 gives 0x80 | 0x40 |
            // 0x02 = 0xC2; fields are not masked, so each must fit its bits.
            return (byte)((Fixed_enable << 7) | (IO_mode << 6) | (FEC_enable << 5) | PA_level);
        }
    }
    //模拟模块参数类
    public class E40_Parameter
    {
        //模块参数
        public byte ADDH;
        /// <summary>
        /// Low address byte, frame byte 2; paired with ADDH from byte 1 to form the 16-bit address.
        /// </summary>
        public byte ADDL;
        public E40_SPED_typedef SPED = new E40_SPED_typedef();
        public byte CHAN;
        public E40_OPTION_typedef OPTION = new E40_OPTION_typedef();

        /// <summary>
        /// Fills every field from a reply frame; byte 0 is not checked, and the buffer needs at
        /// least six bytes or indexing throws IndexOutOfRangeException.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            //Convert from reply_package to Parameter
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Shift then mask, the inverse of E40_SPED_typedef.Get_value: 0x1A gives Parity 0,
            // UART_Baud 3, Air_rate 2.
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            // Only two bits are kept for Air_rate, matching the four Air_Rate_enum entries; bit 2
            // of this byte is not read.
            SPED.Air_rate = (byte)(buffer[3] & 0x03);
            CHAN = buffer[4];
            // OPTION decodes the same way: 0xC2 gives Fixed_enable 1, IO_mode 1, FEC_enable 0,
            // PA_level 2; bits 4 to 2 are not read.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.FEC_enable = (byte)((buffer[5] >> 5) & 0x01);
            OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }

    //E40活动代码表
    public class E40T20S2_typedef : Module
    {
        /// <summary>
        /// Current settings, written by Write_Param or by a received frame and read by every
        /// getter.
        /// </summary>
        private E40_Parameter Param = new E40_Parameter();
        /// <summary>
        /// The 0.25 MHz step matches Freq_step 250 divided by 1000.0 in Get_Freq_Now; 63 is also
        /// the clamp applied in Write_Param.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 63  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 63  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E40T20S2_typedef()
        {
            // Default frame; byte 0 matches the 0xC0 header used when frames are built.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x20;
            Preset_Param[5] = 0x60;
            // Four labels for the 2-bit Air_rate field, indexed directly by its value.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "1200";
            Air_Rate_enum[1] = "4800";
            Air_Rate_enum[2] = "9600";
            Air_Rate_enum[3] = "19200";
            // Index 0 is the highest power; a PA_level decoded from a frame keeps two bits, so it
            // stays within these four.
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "13dbm";
            PA_Level_enum[1] = "10dbm";
            PA_Level_enum[2] = "7dbm";
            PA_Level_enum[3] = "3dbm";
            Name = "E40";
            ID = 0x40;
            Additional = 13;
            Freq_base = 425.0;
            Freq_step = 250;
        }

        /// <summary>
        /// Copies settings from an array indexed by Param_string into Param; no WOR value is read,
        /// since OPTION has no field for it. The channel and address clamps write back into the
        /// caller's array.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            //Param 0-8
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // Channels above 63 become 63, the highest at 440.75 MHz, before the byte cast.
            if (Param[(int)Param_string.Channel] > 63)
                Param[(int)Param_string.Channel] = 63;
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            if (Param[(int)Param_string.Addr] > 0xFFFF)
                Param[(int)Param_string.Addr] = 0xFFFF;
            // Address split: 513 (0x0201) gives ADDH 0x02 and ADDL 0x01.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
        }

        /// <summary>
        /// Frame: 0xC0, ADDH, ADDL, packed SPED, CHAN, packed OPTION; the same positions
        /// E40_Parameter reads when decoding.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] SendData = new byte[6];
            SendData[0] = 0xC0;
            SendData[1] = Param.ADDH;
            SendData[2] = Param.ADDL;
            SendData[3] = Param.SPED.Get_value();
            SendData[4] = Param.CHAN;
            SendData[5] = Param.OPTION.Get_value();
            return SendData;
        }

        /// <summary>
        /// Hands the buffer to E40_Parameter, which needs six bytes and overwrites every field.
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
        /// Unpadded lowercase hex of the five stored bytes, header omitted; e.g. CHAN 32 prints as
        /// "0x20".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" +
                    Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" +
                    Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Two decimals because the step is 0.25 MHz: CHAN 10 gives 10 * 250 / 1000.0 + 425.0 =
            // 427.5, shown as "427.50MHz", and CHAN 63 gives "440.75MHz".
            return ((Param.CHAN * this.Freq_step / 1000.0) + (this.Freq_base)).ToString("f2") + "MHz";
        }

        /// <summary>
        /// Text for the current value of one setting; with no WOR case here, WOR and Reserved2 both
        /// return null, and a field outside its label table throws.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // Decimal address from both bytes, e.g. ADDH 0x02 and ADDL 0x01 give "513".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return this.FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    else if (language == "EN")
                        return this.FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    else
                        return null;
                case Module.Param_string.IO:
                    if (language == "CN")
                        return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    else if (language == "EN")
                        return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    else
                        return null;
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    else if (language == "EN")
                        return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    else
                        return null;
                case Module.Param_string.Parity:
                    // Uart_Parity_enum and Uart_Rate_enum are inherited and indexed by the decoded
                    // 2-bit and 3-bit values.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }

        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    else if (language == "EN")
                        return "Decimal Format";
                    else
                        return null;
                case Module.Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    else if (language == "EN")
                        return "Data rate in the air";
                    else
                        return null;
                case Module.Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    else if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    else
                        return null;
                case Module.Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    else if (language == "EN")
                        return "Forward Error Correction";
                    else
                        return null;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        // IO_mode 0 selects the open-drain wording; any other value selects
                        // push-pull.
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
                case Module.Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    else if (language == "EN")
                        return "Open FixedMode or not";
                    else
                        return null;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity 0 and 3 both mean no parity, 1 odd and 2 even; a decoded frame
                        // yields only 0 to 3, so the null branch is reached only when Write_Param
                        // stores a larger value.
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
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
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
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
                case Module.Param_string.Power:
                    if (language == "CN")
                        return "模块发射功率";
                    else if (language == "EN")
                        return "RF Output Power";
                    else
                        return null;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                        return "串口波特率";
                    else if (language == "EN")
                        return "Uart BaudRate";
                    else
                        return null;
                case Module.Param_string.Reserved2:
                    return null;
                // WOR gets a fixed not-supported help line here, while Get_Param_String returns
                // null for the same setting.
                case Module.Param_string.WOR:
                    if (language == "CN")
                        return "不支持";
                    else if (language == "EN")
                        return "Not Supported";
                    else
                        return null;
                default:
                    return null;
            }
        }
    }
}
