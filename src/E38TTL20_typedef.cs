/*
 * Describes a second radio module model with a one-byte channel and a two-byte address.
 * E38_SPED_typedef and E38_OPTION_typedef pack their fields into bytes 3 and 5 of a six-byte
 * block, and E38_Parameter unpacks the same bits from a received block. E38TTL20_typedef ties
 * these to the Module interface. Write_Param fills E38_Parameter from a caller's settings array,
 * Convert_from_Parameter_to_Bytes emits 0xc0 followed by ADDH, ADDL, SPED, CHAN and OPTION, and
 * the display methods read whatever was last written or parsed. Packing and unpacking use the same
 * masks, so a parsed block's bytes 1 to 5 rebuild unchanged.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Three settings share one byte: Parity in bits 7-6, UART_Baud in bits 5-3 and Air_rate in
    /// bits 2-0.
    /// </summary>
    public class E38_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // Fields are shifted and ORed without masking, so each must fit its width; e.g. Parity
            // 1, UART_Baud 3 and Air_rate 2 give 0x40 | 0x18 | 0x02 = 0x5A.
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }

    /// <summary>
    /// The byte layout is Fixed_enable in bit 7, IO_mode in bit 6, WOR_timing in bits 5-3,
    /// FEC_enable in bit 2 and PA_level in bits 1-0.
    /// </summary>
    public class E38_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;

        public byte Get_value()
        {
            // For example, Fixed 1, IO 1, WOR 0, FEC 1 and PA 0 give 0x80 | 0x40 | 0x04 = 0xC4; a
            // value wider than its slot would set bits of the next field up.
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }
    }

    /// <summary>
    /// Holds one decoded settings block; the SPED and OPTION objects are created once and updated
    /// in place.
    /// </summary>
    public class E38_Parameter
    {
        public E38_SPED_typedef SPED = new E38_SPED_typedef();
        public E38_OPTION_typedef OPTION = new E38_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reads bytes 1 to 5 and ignores byte 0, which holds the 0xc0 header in blocks built here;
        /// the buffer must have at least six bytes.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            // Each mask picks the same bits that Get_value writes; e.g. 0x5A gives Parity 1,
            // UART_Baud 3 and Air_rate 2.
            SPED.Parity = (byte)((buffer[3] & 0xc0) >> 6);
            SPED.UART_Baud = (byte)((buffer[3] & 0x38) >> 3);
            SPED.Air_rate = (byte)((buffer[3] & 0x07));
            CHAN = buffer[4];
            // Shifting the byte right by 7 leaves only its top bit, so no mask is needed.
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7));
            OPTION.IO_mode = (byte)((buffer[5] & 0x40) >> 6);
            OPTION.WOR_timing = (byte)((buffer[5] & 0x38) >> 3);
            OPTION.FEC_enable = (byte)((buffer[5] & 0x04) >> 2);
            OPTION.PA_level = (byte)((buffer[5] & 0x03));
        }
    }

    /// <summary>
    /// Model class that keeps one E38_Parameter as its state and exposes it through the Module
    /// overrides.
    /// </summary>
    public class E38TTL20_typedef : Module
    {
        /// <summary>
        /// Shared state: Write_Param and Convert_from_Bytes_to_Parameter overwrite it, and every
        /// other method reads it.
        /// </summary>
        private E38_Parameter Param = new E38_Parameter();

        /// <summary>
        /// Range texts returned by Get_Freq_String and Get_ADDR_String for the two languages.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E38TTL20_typedef()
        {
            //Main parameters
            Preset_Param = new byte[6] { 0xc0, 0x00, 0x00, 0x1a, 0x3c, 0x40 };
            //Air_Rate_enum
            Air_Rate_enum = new string[8];
            // Codes 5, 6 and 7 all show 19.2Kbps, so every 3-bit Air_rate value has a label.
            Air_Rate_enum[0] = "0.3Kbps";
            Air_Rate_enum[1] = "1.2Kbps";
            Air_Rate_enum[2] = "2.4Kbps";
            Air_Rate_enum[3] = "4.8Kbps";
            Air_Rate_enum[4] = "9.6Kbps";
            Air_Rate_enum[5] = "19.2Kbps";
            Air_Rate_enum[6] = "19.2Kbps";
            Air_Rate_enum[7] = "19.2Kbps";
            //PA_Level_enum
            PA_Level_enum = new string[4];
            // Indexed by the 2-bit PA_level, from the highest power at code 0 to the lowest at
            // code 3.
            PA_Level_enum[0] = "20dBm";
            PA_Level_enum[1] = "17dBm";
            PA_Level_enum[2] = "14dBm";
            PA_Level_enum[3] = "10dBm";
            //WOR_enum
            WOR_enum = new string[8];
            // One label for each of the eight 3-bit WOR_timing codes, rising by 250ms per step.
            WOR_enum[0] = "250ms";
            WOR_enum[1] = "500ms";
            WOR_enum[2] = "750ms";
            WOR_enum[3] = "1000ms";
            WOR_enum[4] = "1250ms";
            WOR_enum[5] = "1500ms";
            WOR_enum[6] = "1750ms";
            WOR_enum[7] = "2000ms";

            Name = "E32";
            ID = 56;
            Additional = 20;
            // Get_Freq_Now adds CH * Freq_step / 1000, which is 1.0 per channel here, to this
            // base.
            Freq_base = 410;
            Freq_step = 1000;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="Param">Param[]</param>
        public override void Write_Param(uint[] Param)
        {
            // Each setting is read at its Param_string index and cast to byte; only channel and
            // address are clamped, so the other values must already fit their bit slots in SPED
            // and OPTION.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];

            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

            // Caps the channel at 115 and writes the capped value back into the caller's array;
            // e.g. 200 becomes 115.
            Param[(int)Param_string.Channel] = Param[(int)Param_string.Channel] > 115 ? 115 : Param[(int)Param_string.Channel];
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

            // Caps the address at 0xFFFF and splits it into two bytes; e.g. 0x1234 gives ADDH 0x12
            // and ADDL 0x34.
            Param[(int)Param_string.Addr] = Param[(int)Param_string.Addr] > 0xffff ? 0xffff : Param[(int)Param_string.Addr];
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
        /// Read
        /// </summary>
        /// <returns>Param</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {

            // This is the same order E38_Parameter reads, so converting the block back yields the
            // same fields.
            return new byte[6] { 0xc0, this.Param.ADDH, this.Param.ADDL,
                            this.Param.SPED.Get_value(), this.Param.CHAN, this.Param.OPTION.Get_value()};
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">Param</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Unpacks bytes 1 to 5 into the shared state, replacing every field that Write_Param
            // set.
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

        public override string Get_Param_Now()
        {
            // Hex of the five data bytes after the header, in lowercase with no zero padding.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x"
                + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // A single band of 410 plus 1.0 per channel; e.g. channel 23 gives 433.0MHz.
            return ((Param.CHAN * Freq_step / 1000d) + Freq_base).ToString("f1") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            // Maps each stored code to display text through the tables set in the constructor or
            // held by Module; the codes index those tables directly.
            switch (Param)
            {
                // For example, ADDH 0x12 and ADDL 0x34 give 4660.
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                // FEC text comes from the CN or EN table indexed by the 0 or 1 FEC_enable bit; any
                // other language returns null.
                case Param_string.FEC: 
                    {
                        if (language == "CN")
                            return FEC_enum_CN[this.Param.OPTION.FEC_enable];
                        else if (language == "EN")
                            return FEC_enum_EN[this.Param.OPTION.FEC_enable];
                        else
                            return null;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                            return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                        else if (language == "EN")
                            return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                        else
                            return null;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        else if (language == "EN")
                            return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        else return null;
                    }
                case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                // WOR_enum has a label for each of the eight possible codes.
                case Param_string.WOR: return WOR_enum[this.Param.OPTION.WOR_timing];
                // Any setting without a case here, including Reserved1, gives null.
                default: return null;
            }
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Help text for each setting; only the IO and Parity texts vary with the stored value,
            // and any language other than CN or EN yields null.
            switch (Param)
            {
                case Param_string.Addr:
                    {
                        if (language == "CN")
                            return "10进制";
                        else if (language == "EN")
                            return "Decimal Format";
                        else
                            return null;
                    }
                case Param_string.AirRate:
                    {
                        if (language == "CN")
                            return "数据在空中传输的速率";
                        else if (language == "EN")
                            return "Data rate in the air";
                        else
                            return null;
                    }
                case Param_string.Channel:
                    {
                        if (language == "CN")
                            return "不同信道对应不同频率,10进制";
                        else if (language == "EN")
                            return "Carrier Frequency,Decimal";
                        else
                            return null;
                    }
                case Param_string.FEC:
                    {
                        if (language == "CN")
                            return "前向纠错算法";
                        else if (language == "EN")
                            return "Forward Error Correction";
                        else
                            return null;
                    }
                case Param_string.IO:
                    {
                        if (language == "CN")
                        {
                            // Any IO_mode other than 0 gets the push-pull text.
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "开漏,浮空";
                            }
                            else
                            {
                                return "推挽,上拉";
                            }
                        }
                        else if (language == "EN")
                        {
                            if (this.Param.OPTION.IO_mode == 0)
                            {
                                return "OpenDrain,Floating";
                            }
                            else
                            {
                                return "PushPull,PullUp";
                            }
                        }
                        else
                            return null;
                    }
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        else
                            return null;
                    }
                case Param_string.Parity:
                    {
                        if (language == "CN")
                        {
                            // Parity codes 0 and 3 share the no-parity text; codes above 3 reach
                            // the final null.
                            if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity ==0x03)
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
                    }
                case Param_string.Power:
                    {
                        if (language == "CN")
                            return "模块发射功率";
                        else if (language == "EN")
                            return "RF Output Power";
                        else
                            return null;
                    }
                case Param_string.UartRate:
                    {
                        if (language == "CN")
                            return "串口波特率";
                        else if (language == "EN")
                            return "Uart BaudRate";
                        else
                            return null;
                    }
                case Param_string.WOR:
                    {
                        if (language == "CN")
                            return "无线唤醒时间";
                        else if (language == "EN")
                            return "Work On Radio Timing";
                        else
                            return null;
                    }
                // Settings with no help text here give null.
                default: return null;
            }
        }
    }
}
