/*
 * Describes a radio model whose settings block has no parity, IO, FEC or WOR fields.
 * E43_900_SPED_typedef packs UART_Baud and Air_rate into byte 3, E43_900_OPTION_typedef packs
 * Fixed_enable and PA_level into byte 5, and E43_900_Parameter unpacks them from a received block.
 * E43_900T13S_typedef fills that state from a settings array and emits it as 0xc0, ADDH, ADDL,
 * SPED, CHAN, OPTION. It renders the state for display, with channels spaced 0.3 apart from a base
 * of 855.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// UART_Baud sits in bits 5-3 and Air_rate in bits 2-0; no field is placed in bits 7-6.
    /// </summary>
    public class E43_900_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;

        public byte Get_value()
        {
            // For example, UART_Baud 3 and Air_rate 2 give 0x18 | 0x02 = 0x1A.
            return (byte)(UART_Baud << 3 | Air_rate);
        }
    }

    /// <summary>
    /// Only bit 7 (Fixed_enable) and bits 1-0 (PA_level) are used; Get_value places no field in
    /// bits 6-2.
    /// </summary>
    public class E43_900_OPTION_typedef
    {
        public byte PA_level;
        public byte Fixed_enable;

        public byte Get_value()
        {
            // For example, Fixed_enable 1 and PA_level 2 give 0x80 | 0x02 = 0x82.
            return (byte)(Fixed_enable << 7 | PA_level);
        }
    }

    public class E43_900_Parameter
    {
        public E43_900_SPED_typedef SPED = new E43_900_SPED_typedef();
        public E43_900_OPTION_typedef OPTION = new E43_900_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Reads bytes 1 to 5 and drops the bits this model has no fields for (bits 7-6 of byte 3
        /// and bits 6-2 of byte 5), so a block with those bits set does not rebuild unchanged.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.UART_Baud = (byte)((buffer[3] & 0x38) >> 3);
            SPED.Air_rate = (byte)((buffer[3] & 0x07));
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7));
            OPTION.PA_level = (byte)((buffer[5] & 0x03));
        }
    }

    public class E43_900T13S_typedef : Module
    {
        /// <summary>
        /// Shared state: Write_Param and Convert_from_Bytes_to_Parameter set it, and the display
        /// methods read it.
        /// </summary>
        private E43_900_Parameter Param = new E43_900_Parameter();

        private string Freq_string_CN = "信道CH:0 - 255  对应频率:855MHz + CH*0.3MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:855MHz + CH*0.3MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E43_900T13S_typedef()
        {
            //Main parameters
            Preset_Param = new byte[6] { 0xc0, 0x00, 0x00, 0x18, 0x2e, 0x00 };
            //Air_Rate_enum
            Air_Rate_enum = new string[3];
            // Only three labels exist, so Get_Param_String can display Air_rate codes 0 to 2 only.
            Air_Rate_enum[0] = "1.2Kbps";
            Air_Rate_enum[1] = "4.8Kbps";
            Air_Rate_enum[2] = "9.6Kbps";
            //PA_Level_enum
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "13dBm";
            PA_Level_enum[1] = "10dBm";
            PA_Level_enum[2] = "7dBm";
            PA_Level_enum[3] = "3dBm";

            Name = "E43";
            D_ID = 0x0880;
            Additional = 13;
            CenterFreq = 11;
            Freq_base = 855;
            // Freq_step 300 divided by 1000 makes each channel 0.3 above the 855 base in
            // Get_Freq_Now.
            Freq_step = 300;
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="Param">Param[]</param>
        public override void Write_Param(uint[] Param)
        {
            // This model has no parity, IO, FEC or WOR fields, so only six settings are read from
            // the array.
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];

            // Caps the channel at 0xFF, the largest value the byte CHAN can hold, and writes the
            // capped value back to the caller's array.
            Param[(int)Param_string.Channel] = Param[(int)Param_string.Channel] > 0xff ? 0xff : Param[(int)Param_string.Channel];
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

            // For example, 70000 is capped to 0xFFFF, which gives ADDH and ADDL both 0xFF.
            Param[(int)Param_string.Addr] = Param[(int)Param_string.Addr] > 0xffff ? 0xffff : Param[(int)Param_string.Addr];
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);

            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];

            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];

            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
        }

        /// <summary>
        /// Read
        /// </summary>
        /// <returns>Param</returns>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {

            // Same order that E43_900_Parameter reads: the header, the two address bytes, packed
            // SPED, CHAN and packed OPTION.
            return new byte[6] { 0xc0, this.Param.ADDH, this.Param.ADDL,
                            this.Param.SPED.Get_value(), this.Param.CHAN, this.Param.OPTION.Get_value()};
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="buffer">Param</param>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            // Unpacks into the shared state, overwriting every field that Write_Param sets.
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
            // Lowercase hex of the five data bytes after the header, with no zero padding.
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16)
                + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x"
                + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Uses two decimals because the 0.3 step leaves a fraction; e.g. channel 10 gives
            // 858.00MHz and channel 255 gives 931.50MHz.
            return ((Param.CHAN * Freq_step / 1000d) + Freq_base).ToString("f2") + "MHz";
        }

        public override string Get_Param_String(Param_string Param, string language)
        {
            // Only six settings have display text here; Parity, IO, FEC, WOR and the rest give
            // null.
            switch (Param)
            {
                // For example, ADDH 0x12 and ADDL 0x34 give 4660.
                case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
                case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                        else if (language == "EN")
                            return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                        else return null;
                    }
                default: return null;
            }
        }

        public override string Get_Param_TXB(Param_string Param, string language)
        {
            // Help text does not depend on the stored values here, and any language other than CN
            // or EN yields null.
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
                case Param_string.Mode:
                    {
                        if (language == "CN")
                            return "透传或定点";
                        else if (language == "EN")
                            return "Open FixedMode or not";
                        else
                            return null;
                    }
                // Settings with no help text here give null.
                default: return null;
            }
        }
    }
}
