/*
 * Describes another radio module variant, keeping its settings in an E45_Parameter record.
 * Write_Param fills the record from an array of numbers indexed by Param_string, clamping channel
 * and address and writing the clamped values back. Convert_from_Parameter_to_Bytes packs the
 * record into a six-byte frame, and Convert_from_Bytes_to_Parameter decodes a frame into the same
 * record. The remaining methods only read the record to build hex, frequency and display strings.
 * They use tables set in the constructor or inherited from Module.
 */
using System;
using System.Windows.Forms;

namespace RF_Setting
{
    public class E45TTL1W_typedef : Module
    {
        /// <summary>
        /// Shared settings record: the two conversion paths write it, and every getter reads it.
        /// </summary>
        private E45_Parameter Param = new E45_Parameter();
        /// <summary>
        /// Display hint only; the computed frequency comes from Freq_base and Freq_step.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:862MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:862MHz + CH*1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// Fills the defaults and lookup tables. Get_Param_String indexes them by stored codes, so
        /// the entry order must match the codes.
        /// </summary>
        public E45TTL1W_typedef()
        {
            // Six bytes, with the same length and leading byte as the frame from
            // Convert_from_Parameter_to_Bytes.
            Preset_Param = new byte[6]; Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x1A;
            Preset_Param[4] = 0x06;
            Preset_Param[5] = 0x44;

            // Indexes 5, 6 and 7 all display "19200", so every code 0-7 has an entry even though
            // three of them show the same text.
            Air_Rate_enum = new string[8]; Air_Rate_enum[0] = "300";
            Air_Rate_enum[1] = "1200";
            Air_Rate_enum[2] = "2400";
            Air_Rate_enum[3] = "4800";
            Air_Rate_enum[4] = "9600";
            Air_Rate_enum[5] = "19200";
            Air_Rate_enum[6] = "19200";
            Air_Rate_enum[7] = "19200";

            PA_Level_enum = new string[4]; PA_Level_enum[0] = "30dBm";
            PA_Level_enum[1] = "27dBm";
            PA_Level_enum[2] = "24dBm";
            PA_Level_enum[3] = "21dBm";

            WOR_enum = new string[8]; WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";

            Name = "E32";
            ID = 0x45;
            Additional = 30;
            Freq_base = 862;
            // Freq_step is in thousandths of a MHz, so 1000 gives 1MHz per channel in
            // Get_Freq_Now.
            Freq_step = 1000;               // 频率步进
        }

        /// <summary>
        /// Copies one entry per setting into the record; the argument shadows the field, so the
        /// record is reached through this.Param. Each value is cast to byte unmasked and must fit
        /// its field.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // A channel above 31 is clamped to 31 and written back into the caller's array; for
            // example 40 becomes 31.
            if (Param[(int)Param_string.Channel] > 31)
            {
                Param[(int)Param_string.Channel] = 31;
            }
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            // The address is clamped to 16 bits and written back, then split: 4660 gives ADDH 0x12
            // and ADDL 0x34, and 70000 gives 0xFF and 0xFF.
            if (Param[(int)Param_string.Addr] > 65535)
            {
                Param[(int)Param_string.Addr] = 65535;
            }
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }

        /// <summary>
        /// Frame order is a fixed 0xC0, ADDH, ADDL, SPED, CHAN, OPTION, with packing done by the
        /// nested Get_value calls.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[] { 0xc0,
                                this.Param.ADDH,
                                this.Param.ADDL,
                                this.Param.SPED.Get_value(),
                                this.Param.CHAN,
                                this.Param.OPTION.Get_value()};
        }

        public override void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            // Which frame byte and bits feed each field is decided by E45_Parameter.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Returns null for any language other than "CN" or "EN", like every text method in this
        /// class.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
                return Freq_string_CN;
            if (language == "EN")
                return Freq_string_EN;
            return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
                return ADDR_string_CN;
            if (language == "EN")
                return ADDR_string_EN;
            return null;
        }

        /// <summary>
        /// Lists the five stored bytes without the leading byte, as lowercase hex with no zero
        /// padding.
        /// </summary>
        public override string Get_Param_Now()
        {
            return ("0x" + Convert.ToString(Param.ADDH, 16) +
                    ", 0x" + Convert.ToString(Param.ADDL, 16) +
                    ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) +
                    ", 0x" + Convert.ToString(Param.CHAN, 16) +
                    ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16));
        }

        /// <summary>
        /// CHAN 5 gives 5*1000/1000.0 + 862 = 867.0, shown as "867.0MHz", and the clamped maximum
        /// of 31 gives "893.0MHz". The decimal separator follows the current culture.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1")) + "MHz";
        }

        /// <summary>
        /// Numeric fields are printed in decimal, and coded fields index the lookup tables. A code
        /// past the end of its table throws IndexOutOfRangeException.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Rebuilds the 16-bit address from its two bytes: ADDH 0x12 and ADDL 0x34 give
                    // "4660".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                    break;
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                    break;
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                    break;
                case Param_string.FEC:
                    // For FEC, IO and Mode, a language other than "CN" or "EN" reaches break, and
                    // the method returns null.
                    if (language == "CN")
                        return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    if (language == "EN")
                        return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    if (language == "EN")
                        return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    if (language == "EN")
                        return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    break;
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                    break;
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                    break;
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    break;
                case Param_string.WOR:
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                    break;
                default: return null;
            }
            return null;
        }

        /// <summary>
        /// Returns a short hint for each setting; only the IO and Parity hints depend on the stored
        /// value.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                        return ("10进制");
                    if (language == "EN")
                        return ("Decimal Format");
                    break;
                case Param_string.AirRate:
                    if (language == "CN")
                        return ("数据在空中传输的速率");
                    if (language == "EN")
                        return ("Data rate in the air");
                    break;
                case Param_string.Channel:
                    if (language == "CN")
                        return ("不同信道对应不同频率,10进制");
                    if (language == "EN")
                        return ("Carrier Frequency,Decimal");
                    break;
                case Param_string.FEC:
                    if (language == "CN")
                        return ("前向纠错算法");
                    if (language == "EN")
                        return ("Forward Error Correction");
                    break;
                case Param_string.IO:
                    // IO_mode 0 maps to the open-drain text, and any other value maps to
                    // push-pull.
                    if (language == "CN")
                        if (this.Param.OPTION.IO_mode == 0)
                            return ("开漏,浮空");
                        else
                            return ("推挽,上拉");
                    if (language == "EN")
                        if (this.Param.OPTION.IO_mode == 0)
                            return ("OpenDrain,Floating");
                        else
                            return ("PushPull,PullUp");
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return ("透传或定点");
                    if (language == "EN")
                        return ("Open FixedMode or not");
                    break;
                case Param_string.Parity:
                    // Parity codes 0 and 3 both give the no-parity text, 1 gives odd and 2 gives
                    // even. Each else binds to the nearest if, so any other code ends in null.
                    if (language == "CN")
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
                            return ("无奇偶校验");
                        else if (this.Param.SPED.Parity == 1)
                            return ("奇校验");
                        else if (this.Param.SPED.Parity == 2)
                            return ("偶校验");
                    if (language == "EN")
                        if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
                            return ("None Parity");
                        else if (this.Param.SPED.Parity == 1)
                            return ("Odd Parity");
                        else if (this.Param.SPED.Parity == 2)
                            return ("Even Parity");
                    break;
                case Param_string.Power:
                    if (language == "CN")
                        return ("模块发射功率");
                    if (language == "EN")
                        return ("RF Output Power");
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                        return ("串口波特率");
                    if (language == "EN")
                        return ("Uart BaudRate");
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                        return ("无线唤醒时间");
                    if (language == "EN")
                        return ("Work On Radio Timing");
                    break;
                default:
                    return null;
            }
            return null;
        }
    }
}
