/*
 * Models one radio module type whose settings are held in an E44_Parameter, with the bit packing
 * defined alongside it. Write_Param takes user choices, including a wake-on-radio code, and
 * Convert_from_Bytes_to_Parameter takes a received six-byte frame; both fill the same private
 * object. Frame building, the hex dump, the frequency string and the labels all read that object
 * afterwards. Text lookups answer only the language codes "CN" and "EN" and return null for
 * anything else.
 */
using System;

namespace RF_Setting
{
    public class E44TTL100_typedef : Module
    {
        private E44_Parameter Param = new E44_Parameter();
        /// <summary>
        /// Its 0–31 range matches the clamp in Write_Param, and its 900MHz base and 1MHz step match
        /// Freq_base and Freq_step.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:900MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:900MHz + CH*1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";
        public E44TTL100_typedef()
        {
            // Decoded with the E44 layout, speed byte 24 gives parity 0, UART_Baud 3 and Air_rate
            // 0 ("300"). Channel 0x0f is 15, shown as 915.0MHz. Option 0x44 gives IO_mode 1 and
            // FEC_enable 1, with fixed mode, WOR and PA_level all 0.
            Preset_Param = new byte[6] { 0xc0, 0, 0, 24, 0x0f, 0x44 };
            // Air_rate is decoded from three bits, so these eight entries cover every decoded
            // code. Codes 5 to 7 share the label "19200".
            Air_Rate_enum = new string[8] { "300", "1200", "2400", "4800", "9600", "19200", "19200", "19200" };
            PA_Level_enum = new string[4] { "20dBm", "17dBm", "14dBm", "10dBm" };
            // WOR_timing is also three bits. Code n is labelled (n+1)*250ms, so code 3 shows
            // "1000ms".
            WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

            Name = "E32";
            ID = 0x44;
            Additional = 20;
            Freq_base = 900;
            // Step 1000 thousandths of a MHz is 1MHz per channel in Get_Freq_Now.
            Freq_step = 1000;
        }
        /// <summary>
        /// The array parameter hides the field named Param, so this.Param is the stored
        /// E44_Parameter. The array must reach every Param_string index read here, WOR included.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // The clamp to 31 is written back into the caller's array as well as stored.
            if (Param[(int)Param_string.Channel] > 31)
                Param[(int)Param_string.Channel] = 31;
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            if (Param[(int)Param_string.Addr] > 0xffff)
                Param[(int)Param_string.Addr] = 0xffff;
            // Address 0x1234 gives ADDH 0x12 and ADDL 0x34. The earlier clamp keeps the high byte
            // within eight bits.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            // Values are cast to byte without a range check, and E44_OPTION_typedef.Get_value does
            // not mask them. A WOR code of 8 would therefore set the IO_mode bit of the option
            // byte.
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            // Byte 3 packs parity, UART rate and air rate. Byte 5 packs fixed mode, IO, WOR, FEC
            // and power, using the shifts in E44_SPED_typedef and E44_OPTION_typedef.
            byte[] configration = new byte[6];

            configration[0] = 0xc0;
            configration[1] = Param.ADDH;
            configration[2] = Param.ADDL;
            configration[3] = Param.SPED.Get_value();
            configration[4] = Param.CHAN;
            configration[5] = Param.OPTION.Get_value();

            return configration;
        }

        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // E44_Parameter reads bytes 1 to 5 and ignores the header byte. The buffer must hold
            // at least six bytes.
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        public override string Get_Freq_String(string language)
        {
            switch (language)
            {
                case "CN":
                    return Freq_string_CN;
                case "EN":
                    return Freq_string_EN;

            }
            // Reached for any code other than exactly "CN" or "EN".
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
            // Lowercase hex without padding. The preset values print as "0x0, 0x0, 0x18, 0xf,
            // 0x44".
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }
        public override string Get_Freq_Now()
        {
            // Channel 31 gives 31*1000/1000.0 + 900 = 931, printed as "931.0MHz".
            return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f1") + "MHz";
        }
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // ADDH 0x12 with ADDL 0x34 prints as "4660".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL);
                case Param_string.AirRate:
                    // A decoded Air_rate is 0–7, and the table has eight entries, so every decoded
                    // code has a label.
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                // FEC, IO and Mode labels come from per-language tables not declared in this
                // class. An unknown language code breaks out to null.
                case Param_string.FEC:
                    switch (language)
                    {
                        case "CN":
                            return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                        case "EN":
                            return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    }
                    break;
                case Param_string.IO:
                    switch (language)
                    {
                        case "CN":
                            return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        case "EN":
                            return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    }
                    break;
                case Param_string.Mode:
                    switch (language)
                    {
                        case "CN":
                            return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        case "EN":
                            return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    }
                    break;
                case Param_string.Parity:
                    return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    // PA_level is decoded from two bits, which match the four power labels.
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    // Looks up the three-bit wake-on-radio code in WOR_enum, which is filled in
                    // the constructor.
                    return WOR_enum[this.Param.OPTION.WOR_timing];
                // Reserved2 and any unlisted setting return null.
                case Param_string.Reserved2:
                    break;
                default:
                    break;
            }
            return null;
        }
        /// <summary>
        /// Returns a help text per setting. The IO and Parity texts depend on the values currently
        /// stored.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    switch (language)
                    {
                        case "CN":
                            return "10进制";
                        case "EN":
                            return "Decimal Format";
                    }
                    break;
                case Param_string.AirRate:
                    switch (language)
                    {
                        case "CN":
                            return "数据在空中传输的速率";
                        case "EN":
                            return "Data rate in the air";
                    }
                    break;
                case Param_string.Channel:
                    switch (language)
                    {
                        case "CN":
                            return "不同信道对应不同频率,10进制";
                        case "EN":
                            return "Carrier Frequency,Decimal";
                    }
                    break;
                case Param_string.FEC:
                    switch (language)
                    {
                        case "CN":
                            return "前向纠错算法";
                        case "EN":
                            return "Forward Error Correction";
                    }
                    break;
                case Param_string.IO:
                    switch (language)
                    {
                        case "CN":
                            // IO_mode 0 reads as open drain and floating, and any other value as
                            // push-pull with pull-up. Both branches return, so there is no
                            // fall-through.
                            if (this.Param.OPTION.IO_mode == 0)
                                return "开漏,浮空";
                            else
                                return "推挽,上拉";
                        case "EN":
                            if (this.Param.OPTION.IO_mode == 0)
                                return "OpenDrain,Floating";
                            else
                                return "PushPull,PullUp";
                    }
                    break;
                case Param_string.Mode:
                    switch (language)
                    {
                        case "CN":
                            return "透传或定点";
                        case "EN":
                            return "Open FixedMode or not";
                    }
                    break;
                case Param_string.Parity:
                    switch (language)
                    {
                        case "CN":
                            // Parity 0 and 3 both mean no parity. The two-bit decode keeps parity
                            // at 0–3, but a larger value set through Write_Param reaches null.
                            if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                                return "无奇偶校验";
                            else if (this.Param.SPED.Parity == 1)
                                return "奇校验";
                            else if (this.Param.SPED.Parity == 2)
                                return "偶校验";
                            break;
                        case "EN":
                            if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                                return "None Parity";
                            else if (this.Param.SPED.Parity == 1)
                                return "Odd Parity";
                            else if (this.Param.SPED.Parity == 2)
                                return "Even Parity";
                            break;
                    }
                    break;
                case Param_string.Power:
                    switch (language)
                    {
                        case "CN":
                            return "模块发射功率";
                        case "EN":
                            return "RF Output Power";
                    }
                    break;
                case Param_string.UartRate:
                    switch (language)
                    {
                        case "CN":
                            return "串口波特率";
                        case "EN":
                            return "Uart BaudRate";
                    }
                    break;
                // Unlike E42T100S2_typedef, this module stores WOR_timing, so the setting gets a
                // real help text.
                case Param_string.WOR:
                    switch (language)
                    {
                        case "CN":
                            return "无线唤醒时间";
                        case "EN":
                            return "Work On Radio Timing";
                    }
                    break;
                case Param_string.Reserved2:
                default:
                    break;
            }
            return null;
        }
    }
}
