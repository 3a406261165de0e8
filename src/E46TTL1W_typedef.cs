/*
 * Models a radio module's settings as bit fields and provides the Module subclass that edits,
 * packs and displays them. E46_SPED_typedef and E46_OPTION_typedef each hold the sub-fields of one
 * settings byte and pack them with shifts and ORs. E46_Parameter holds the two address bytes, the
 * channel and those two records, and unpacks a six-byte buffer using masks at the same bit
 * positions. E46TTL1W_typedef owns one E46_Parameter, fills it from a Param_string-indexed array
 * or a byte buffer, and writes it out as a frame headed by 0xC0. Because packing and unpacking
 * agree bit for bit, a buffer that is read and then serialised again reproduces its bytes 1 to 5.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Sub-fields of the SPED byte. Each field holds its unshifted code, and that code must fit its
    /// width of 2, 3 or 3 bits so that Get_value keeps the fields apart.
    /// </summary>
    public class E46_SPED_typedef
    {
        public byte Parity;      // bit 7,6
        public byte UART_Baud;  // bit 5,4,3
        public byte Air_rate;   // bit 2,1,0

        public byte Get_value()
        {
            // Packs the fields into bits 7–6, 5–3 and 2–0, e.g. Parity 1, UART_Baud 3 and Air_rate
            // 5 give 0x40 | 0x18 | 0x05 = 0x5D. No field is masked first, so an oversized value
            // would OR into its neighbour's bits.
            return (byte)(this.Parity << 6 | this.UART_Baud << 3 | this.Air_rate);
        }
    }
    /// <summary>
    /// Sub-fields of the OPTION byte, 1, 1, 3, 1 and 2 bits wide, with the same rule that each code
    /// must fit its width.
    /// </summary>
    public class E46_OPTION_typedef
    {
        public byte Fixed_enable;    // bit 7
        public byte IO_mode;        // bit 6
        public byte WOR_timing;     // bit 5,4,3
        public byte FEC_enable;     // bit 2
        public byte PA_level;       // bit 1,0

        public byte Get_value()
        {
            // Packs the fields into bits 7, 6, 5–3, 2 and 1–0, e.g. Fixed 1, IO 1, WOR 2, FEC 1
            // and PA 3 give 0x80|0x40|0x10|0x04|0x03 = 0xD7.
            return (byte)(this.Fixed_enable << 7 | this.IO_mode << 6 | this.WOR_timing << 3 | this.FEC_enable << 2 | this.PA_level);
        }
    }

    /// <summary>
    /// Holds the settings in the order the frame carries them. Byte fields start at 0 and both
    /// sub-records are created at construction, so the getters already work on a fresh instance.
    /// </summary>
    public class E46_Parameter
    {
        public byte ADDH;           // bit 7~0
        public byte ADDL;           // bit 7~0

        public E46_SPED_typedef SPED = new E46_SPED_typedef();

        public E46_OPTION_typedef OPTION = new E46_OPTION_typedef();

        public byte CHAN;           // bit 7~0

        /// <summary>
        /// Unpacks a buffer of at least six bytes; byte 0 is never read, so any head value is
        /// accepted. A shorter buffer throws IndexOutOfRangeException partway through, after the
        /// earlier fields have already been overwritten.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(Byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            // Masking and shifting returns each code to its unshifted form, e.g. 0x5D gives Parity
            // 1, UART_Baud 3 and Air_rate 5. Decoded Air_rate, WOR_timing and PA_level codes
            // therefore always fit the 8-, 8- and 4-entry tables set up by the constructor below.
            this.SPED.Parity = (byte)((buffer[3] & 0xC0) >> 6);
            this.SPED.UART_Baud = (byte)((buffer[3] & 0x38) >> 3);
            this.SPED.Air_rate = (byte)((buffer[3] & 0x07) >> 0);

            this.CHAN = buffer[4];

            this.OPTION.Fixed_enable = (byte)((buffer[5] & 0x80) >> 7);
            this.OPTION.IO_mode = (byte)((buffer[5] & 0x40) >> 6);
            this.OPTION.WOR_timing = (byte)((buffer[5] & 0x38) >> 3);
            this.OPTION.FEC_enable = (byte)((buffer[5] & 0x04) >> 2);
            this.OPTION.PA_level = (byte)(buffer[5] & 0x03);
        }
    }

    /// <summary>
    /// Module type with ID 0x46 and channels 0–54 spaced 0.25 MHz apart above 160 MHz; the clamp in
    /// Write_Param and the formula in Get_Freq_Now apply these limits.
    /// </summary>
    public class E46TTL1W_typedef : Module
    {
        /// <summary>
        /// The one settings record shared by every method here; whichever fill method ran last
        /// decides what the getters report.
        /// </summary>
        private E46_Parameter Param = new E46_Parameter();

        /// <summary>
        /// Returned by Get_Freq_String; the upper channel 54 is the 0x36 clamp in Write_Param.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 54  对应频率:160MHz + CH*0.25MHz";
        private string Freq_string_EN = "Channel:0 - 54  Frequency:160MHz + CH*0.25MHz";

        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E46TTL1W_typedef()
        {
            // Uses the same six-byte order that Convert_from_Parameter_to_Bytes produces: 0xC0
            // head, ADDH, ADDL, SPED, CHAN, OPTION.
            Preset_Param = new byte[6] { 0xC0, 0x00, 0x00, 0x1B, 0x28, 0x44 };

            // Indexed by the 3-bit Air_rate code; codes 5, 6 and 7 all display "9.6Kbps".
            Air_Rate_enum = new string[8]{
                "300bps",
                "600bps",
                "1.2Kbps",
                "2.4Kbps",
                "4.8Kbps",
                "9.6Kbps",
                "9.6Kbps",
                "9.6Kbps"
            };
            // Indexed by the 2-bit PA_level code, with code 0 the highest power.
            PA_Level_enum = new string[4]{
                "30dbm",
                "27dbm",
                "24dbm",
                "20dbm",
            };
            // Indexed by the 3-bit WOR_timing code; code n shows (n+1)*250 ms.
            WOR_enum = new string[8]{
                "250ms",
                "500ms",
                "750ms",
                "1000ms",
                "1250ms",
                "1500ms",
                "1750ms",
                "2000ms"
            };





            Name = "E32";
            ID = 0x46;

            Additional = 30;

            Freq_base = 160;
            // In thousandths of a MHz, because Get_Freq_Now divides by 1000, so 250 gives 0.25 MHz
            // per channel.
            Freq_step = 250;
        }

        /// <summary>
        /// Copies the caller's Param_string-indexed array into Param. Only channel and address are
        /// range-checked, and their clamped values are written back into the caller's array. Every
        /// other entry is cast to byte unchecked, so it must already fit its bit field; otherwise
        /// Get_value would spill it into neighbouring bits.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {

            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];

            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

            // A channel above 0x36 (54) becomes 54 (e.g. 60 gives 54), which caps Get_Freq_Now at
            // 54*0.25 + 160 = 173.50 MHz.
            if (Param[(int)Param_string.Channel] > 0x36) Param[(int)Param_string.Channel] = 0x36;

            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];



            // Clamping first means an address such as 0x12345 is stored as 0xFFFF and does not
            // wrap in the byte casts.
            if (Param[(int)Param_string.Addr] > 0xFFFF) Param[(int)Param_string.Addr] = 0xFFFF;

            // Splits the address into high and low bytes, e.g. 0x1234 gives ADDH 0x12 and ADDL
            // 0x34.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);

            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);



            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];

            //以上为构造00 H ADDL SPED CHAN的代码
            /***********************************************/
            //以下为构造OPTION




            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];

            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];

            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC]; //在32版，这是FEC

            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];

            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];

        }

        public override Byte[] Convert_from_Parameter_to_Bytes()
        {
            // Emits 0xC0, then the address bytes, packed SPED, CHAN and packed OPTION, in exactly
            // the positions E46_Parameter.Convert_from_Bytes_to_Parameter reads.
            return new byte[6] { 0xC0, this.Param.ADDH, this.Param.ADDL, this.Param.SPED.Get_value(), this.Param.CHAN, this.Param.OPTION.Get_value() };
        }

        /// <summary>
        /// Delegates to E46_Parameter, which skips byte 0 and needs at least six bytes.
        /// </summary>
        public override void  Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        public override string Get_Freq_String(string language)
        {
            // Matches only the exact strings "CN" and "EN"; every other value, null included,
            // returns null.
            if (language == "CN") return Freq_string_CN;
            else
                if (language == "EN") return Freq_string_EN;
            else return null;
        }

        public override string Get_ADDR_String(string language)
        {
            if (language == "CN") return ADDR_string_CN;
            else
                if (language == "EN") return ADDR_string_EN;
            else return null;
        }

        public override string Get_Param_Now()
        {
            // Prints the five settings bytes as lowercase, unpadded hex without the head byte,
            // e.g. a SPED of 0x5D appears as "0x5d" and CHAN 0 as "0x0".
            return "0x" + Convert.ToString(Param.ADDH, 16)
                + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16)+ ", 0x"+ Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        public override string Get_Freq_Now()
        {
            // Uses two decimals because a 0.25 MHz step needs them, e.g. CHAN 40 gives 40*250/1000
            // + 160 = "170.00MHz".
            return ((double)Param.CHAN * (double)Freq_step / (double)1000 + (double)Freq_base).ToString("f2") + "MHz";
        }

        /// <summary>
        /// Maps one parameter's stored code to display text by indexing the base-class tables with
        /// the raw code. Codes decoded from bytes fit the tables filled in the constructor, but a
        /// larger code from Write_Param throws IndexOutOfRangeException. Unrecognised languages for
        /// FEC, IO and Mode, and Reserved2 or any unlisted parameter, return null.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, string language)
        {

            switch (Param)
            {
                case Param_string.Addr:
                    // Joins the two address bytes into one decimal number, e.g. 0x12 and 0x34 give
                    // "4660".
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Param_string.FEC:
                    if (language == "CN") return this.FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    else if (language == "EN") return this.FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    else return null;
                case Param_string.IO:
                    if (language == "CN") return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    else if (language == "EN") return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    else return null;
                case Param_string.Mode:
                    if (language == "CN") return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    else if (language == "EN") return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    else return null;
                case Param_string.Parity:
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved2:
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the hint text for a parameter in the requested language. The IO and Parity hints
        /// read the stored code, so their text changes with the current settings.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN") return "10进制";
                    else if (language == "EN") return "Decimal Format";
                    else return null;
                case Param_string.AirRate:
                    if (language == "CN") return "数据在空中传输的速率";
                    else if (language == "EN") return "Data rate in the air";
                    else return null;
                case Param_string.Channel:
                    if (language == "CN") return "不同信道对应不同频率,10进制";
                    else if (language == "EN") return "Carrier Frequency,Decimal";
                    else return null;
                case Param_string.FEC:
                    if (language == "CN") return "前向纠错算法";
                    else if (language == "EN") return "Forward Error Correction";
                    else return null;
                case Param_string.IO:
                    // IO code 0 selects the first text; any other value selects the second.
                    if (language == "CN")
                        if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空";
                        else return "推挽,上拉";
                    else if (language == "EN")
                        if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating";
                        else return "PushPull,PullUp";
                    else return null;
                case Param_string.Mode:
                    if (language == "CN") return "透传或定点";
                    else if (language == "EN") return "Open FixedMode or not";
                    else return null;
                case Param_string.Parity:
                    // Parity 0 and 3 both show no parity, 1 shows odd and 2 shows even; the 2-bit
                    // field allows no other decoded value.
                    if (language == "CN")
                        if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03) return "无奇偶校验";
                        else if (this.Param.SPED.Parity == 0x01) return "奇校验";
                        else if (this.Param.SPED.Parity == 0x02) return "偶校验";
                        else return null;
                    else if (language == "EN")
                        if (this.Param.SPED.Parity == 0x00 || this.Param.SPED.Parity == 0x03) return "None Parity";
                        else if (this.Param.SPED.Parity == 0x01) return "Odd Parity";
                        else if (this.Param.SPED.Parity == 0x02) return "Even Parity";
                        else return null;
                    else return null;
                case Param_string.Power:
                    if (language == "CN") return "模块发射功率";
                    else if (language == "EN") return "RF Output Power";
                    else return null;
                case Param_string.UartRate:
                    if (language == "CN") return "串口波特率";
                    else if (language == "EN") return "Uart BaudRate";
                    else return null;
                case Param_string.WOR:
                    if (language == "CN") return "无线唤醒时间";
                    else if (language == "EN") return "Work On Radio Timing";
                    else return null;
                case Param_string.Reserved2:
                default:
                    return null;
            }
        }
    }
};
