/*
 * Defines the bit layout of a six-byte settings frame for the E43 variant, together with the
 * module object that uses it. E43_SPED_typedef and E43_OPTION_typedef each pack two fields into
 * one byte. E43_Parameter holds the address, channel and those two parts, and decodes a received
 * frame. E43_433T13S_typedef fills that record from an array of numbers, encodes it back into a
 * frame and turns fields into display text. The layout has no parity, IO, FEC or WOR fields, so
 * Write_Param ignores those entries and Get_Param_String returns null for them.
 */
using System;
using System.Windows.Forms;

namespace RF_Setting
{
    /// <summary>
    /// Packs the baud index into bits 5-3 and the air rate index into bits 2-0. Get_value does not
    /// mask, so each field must stay within three bits or it spills into the other. Example:
    /// UART_Baud 3 and Air_rate 2 give (3&lt;&lt;3)|2 = 0x1A.
    /// </summary>
    public class E43_SPED_typedef
    {
        public byte UART_Baud; //[5:3]
        public byte Air_rate;  //[2:0]

        public byte Get_value()
        {
            return (byte)((UART_Baud << 3) | Air_rate);
        }
    }

    /// <summary>
    /// Fixed_enable sits in bit 7 and PA_level in bits 1-0, and bits 6-2 are always zero;
    /// Fixed_enable 1 with PA_level 2 gives 0x82.
    /// </summary>
    public class E43_OPTION_typedef
    {
        public byte PA_level;     //[1:0] 00：13dBm(Default)；01：10dBm；10：7dBm；11：3dBm；
        public byte Fixed_enable; //[7] 1：Fixed Mode；0：Transparent Mode（Default）；


        public byte Get_value()
        {
            return (byte)((Fixed_enable << 7) | PA_level);
        }
    }

    /// <summary>
    /// Record read by every getter in E43_433T13S_typedef; the two nested parts are created with
    /// it, so they are never null.
    /// </summary>
    public class E43_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public E43_SPED_typedef SPED = new E43_SPED_typedef();
        public byte CHAN;
        public E43_OPTION_typedef OPTION = new E43_OPTION_typedef();

        /// <summary>
        /// Reads the layout that Convert_from_Parameter_to_Bytes writes. Byte 0 is skipped, the
        /// buffer needs at least six bytes, and bits outside the masks (7-6 of byte 3, 6-2 of byte
        /// 5) are dropped. For example, byte 3 = 0x1A gives UART_Baud 3 and Air_rate 2.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 7);
            SPED.Air_rate = (byte)((buffer[3]) & 7);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 1);
            OPTION.PA_level = (byte)((buffer[5]) & 3);
        }
    }

    public class E43_433T13S_typedef : Module
    {
        private E43_Parameter Param = new E43_Parameter();
        private string Freq_string_CN = "信道CH:0 - 64  对应频率:425MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 64  Frequency:425MHz + CH*0.25MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /// <summary>
        /// Sets defaults and tables; Air_Rate_enum has three entries, so Get_Param_String accepts
        /// only Air_rate codes 0-2.
        /// </summary>
        public E43_433T13S_typedef()
        {
            Preset_Param = new byte[6]; Preset_Param[0] = 0xC0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x20;
            Preset_Param[5] = 0x00;

            Air_Rate_enum = new string[3]; Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "4.8Kbps";
            Air_Rate_enum[2] = "9.6Kbps";

            PA_Level_enum = new string[4]; PA_Level_enum[0] = "13dBm";
            PA_Level_enum[1] = "10dBm";
            PA_Level_enum[2] = "7dBm";
            PA_Level_enum[3] = "3dBm";

            Name = "E43";
            ID = 0x43;
            Additional = 13;
            Freq_base = 425;
            // Freq_step is in thousandths of a MHz, so 250 gives 0.25MHz per channel in
            // Get_Freq_Now.
            Freq_step = 250;               // 频率步进
        }

        /// <summary>
        /// Reads only the baud, channel, address, air rate, power and mode entries; the other array
        /// entries are left unread. The argument shadows the field, so the record is reached
        /// through this.Param.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            // A channel above 63 is clamped to 63 and written back into the caller's array; for
            // example 100 becomes 63.
            if (Param[(int)Param_string.Channel] > 63)
            {
                Param[(int)Param_string.Channel] = 63;
            }
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            // The address is clamped to 16 bits, then split: 4660 gives ADDH 0x12 and ADDL 0x34.
            if (Param[(int)Param_string.Addr] > 65535)
            {
                Param[(int)Param_string.Addr] = 65535;
            }
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
        }

        /// <summary>
        /// Same frame order as the decoder expects: a fixed 0xC0, ADDH, ADDL, SPED, CHAN, OPTION,
        /// with the two packed bytes built by Get_value.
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
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }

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
        /// Lowercase hex without padding or the leading byte; for example CHAN 5 appears as "0x5".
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
        /// CHAN 10 gives 10*250/1000.0 + 425 = 427.5, shown as "427.50MHz". Two decimals are needed
        /// because quarter-MHz steps such as 425.25 would lose a digit with one.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f2")) + "MHz";
        }
        /// <summary>
        /// Only the settings this layout stores are mapped. Parity, IO, FEC and WOR fall to default
        /// and return null, as does Mode for a language other than "CN" or "EN".
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                    break;
                case Param_string.AirRate:
                    return Air_Rate_enum[this.Param.SPED.Air_rate];
                    break;
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    if (language == "EN")
                        return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    break;
                case Param_string.Power:
                    return PA_Level_enum[this.Param.OPTION.PA_level];
                    break;
                case Param_string.UartRate:
                    return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                    break;
                default: return null;
            }
            return null;
        }

        /// <summary>
        /// Every hint here is fixed text that does not depend on the stored values; an unknown
        /// language returns null.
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
                case Param_string.Mode:
                    if (language == "CN")
                        return ("透传或定点");
                    if (language == "EN")
                        return ("Open FixedMode or not");
                    break;
                default:
                    return null;
            }
            return null;
        }
    }
}
