/*
 * Describes a second variant of the same register layout, with channels 0–31 at 907 MHz plus 0.5
 * MHz steps. Write_Param (from an array indexed by Param_string) or
 * Convert_from_Bytes_to_Parameter (from read-back bytes) fills the shared E70_Parameter image. The
 * byte builder, the hex summary, the frequency text and the per-field label and hint methods then
 * read that image. The constructor fills the tables and constants inherited from Module, including
 * the Reserved2 packet-length table. Until a fill method runs, the outputs reflect only
 * E70_Parameter's initial state.
 */
using System;

namespace RF_Setting
{
    public class E71_915MS30_typedef : Module
    {      
        /// <summary>
        /// Register image shared by all the overrides. Inside methods that take a parameter named
        /// Param, this.Param is the only way to reach this field.
        /// </summary>
        private E70_Parameter Param = new E70_Parameter();

        /// <summary>
        /// The base of 907 and step of 0.5 MHz in these texts must match Freq_base and Freq_step,
        /// which Get_Freq_Now uses.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 31  对应频率:907MHz + CH*0.5MHz";
        private string Freq_string_EN = "Channel:0 - 31  Frequency:907MHz + CH*0.5MHz";

        /// <summary>
        /// Write_Param clamps the address to the same 0xFFFF limit.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E71_915MS30_typedef()
        {
            // Default register image in the order Convert_from_Parameter_to_Bytes emits: the 0xC0
            // lead byte, address high and low, then the SPED, CHANLEN and OPTION bytes.
            this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x50, 0x1C };

            //空气速率  
            this.Air_Rate_enum = new string[8] {    "2.5Kbps","5.0Kbps","12Kbps","28Kbps","64Kbps","168Kbps","168Kbps","168Kbps" };
            // Indexed by OPTION.PA_level, so four labels cover indexes 0–3, with index 0 the
            // highest power.
            this.PA_Level_enum = new string[4] {    "30dBm", "27dBm","24dBm","21dBm" };
            //WOR接收设置
              this.WOR_enum = new string[8] { "500MS", "1000MS", "1500MS", "2000MS", "2500MS", "3000MS", "3500MS", "4000MS" };


            this.Name = "E70";
            this.ID = 0x71;
            this.Additional = 30;
            // A channel index, not a frequency: Get_Freq_Now's formula turns channel 8 into 907 +
            // 8 * 0.5 = 911.0 MHz.
            this.CenterFreq = 8;    //此处为中心频点序号
            this.Freq_base = 907;
            //频点步进为 500 KHz
            //频偏值  0 - 31
            //频点 = Freq_base + Freq_step* 频偏值 / 1000
            this.Freq_step = 500;   //单位KHz

            //Reserved2
            this.Is_Reserved2_used = true;
            // Reserved2 is shown as packet length; CHANLEN.PACKAGE_length indexes 16 bytes doubled
            // per step, so index 2 is 64 Bytes.
            this.Reserved2_lable_CN = "包长设定";
            this.Reserved2_lable_EN = "Set PLength";
            this.Reserved2_enum_CN = new string[8] {
                "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes"
            };

            // Mirrors the Chinese table; both need eight entries for indexes 0–7.
            this.Reserved2_enum_EN = new string[8] {
                 "16 Bytes", "32 Bytes", "64 Bytes", "128 Bytes", "256 Bytes", "512 Bytes", "1K Bytes", "2K Bytes" };
        }

        /// <summary>
        /// Loads the register image from an array indexed by Param_string. Channel and address are
        /// clamped, and the clamped values are written back into the caller's array. The other
        /// entries are cast to byte unchecked, so anything above 255 keeps only its low 8 bits.
        /// </summary>
        public override void Write_Param(UInt32[] Param)
        {
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

            // A channel above 31 becomes 31: for example, 50 is stored as 31, which Get_Freq_Now
            // shows as 922.5MHz.
            if (Param[(int)Param_string.Channel] > 31)
                Param[(int)Param_string.Channel] = 31;
            this.Param.CHANLEN.CHAN = (byte)Param[(int)Param_string.Channel];

            // Clamps the address so the split below fits two bytes; for example, 0x1FFFF becomes
            // 0xFFFF.
            if (Param[(int)Param_string.Addr] > 0xFFFF)
                Param[(int)Param_string.Addr] = 0xFFFF;

            // Splits the address high byte first: 0xABCD gives ADDH 0xAB and ADDL 0xCD, and
            // Get_Param_String recombines them as 43981.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);

            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate]; 
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];   

            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
            
            // The Reserved2 index goes into CHANLEN alongside the channel.
            this.Param.CHANLEN.PACKAGE_length = (byte)Param[(int)Param_string.Reserved2];
        }

        /// <summary>
        /// Same six-byte layout as Preset_Param: a fixed 0xC0 lead byte, then the address bytes and
        /// the values packed by each sub-structure's Get_value.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[] { 0xC0, this.Param.ADDH, this.Param.ADDL, Param.SPED.Get_value(), Param.CHANLEN.Get_value(), Param.OPTION.Get_value() };
        }

        /// <summary>
        /// Hands the whole buffer to E70_Parameter; no length or lead-byte check happens here.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {

            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Only the exact strings "CN" and "EN" match; anything else, including null, returns null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
                return this.Freq_string_CN;
            if (language == "EN")
                return this.Freq_string_EN;
            else return null;
        }
        /// <summary>
        /// Uses the same language rule as Get_Freq_String.
        /// </summary>
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
                return this.ADDR_string_CN;
            if (language == "EN")
                return this.ADDR_string_EN;
            else return null;
        }
        /// <summary>
        /// Hex summary without the 0xC0 lead byte. Values are unpadded lowercase, so a byte of 0x05
        /// shows as "0x5".
        /// </summary>
        public override string Get_Param_Now()
        {
            return  "0x" + Convert.ToString(Param.ADDH, 16) 
                + ", 0x" + Convert.ToString(this.Param.ADDL, 16) 
                + ", 0x" + Convert.ToString(this.Param.SPED.Get_value(), 16) 
                + ", 0x" + Convert.ToString(this.Param.CHANLEN.Get_value(), 16) 
                + ", 0x" + Convert.ToString(this.Param.OPTION.Get_value(), 16);            
        }
        /// <summary>
        /// Dividing by 1000.0 keeps half-MHz steps. For channel 8: 4000 / 1000.0 + 907 = 911.0,
        /// printed as "911.0MHz" with the current culture's decimal separator.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return ((this.Param.CHANLEN.CHAN * this.Freq_step / 1000.0) + this.Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Maps each field of the register image to its label, using the stored value as an index
        /// into a table. FEC, IO, Mode and Reserved2 depend on language and give null for anything
        /// but CN or EN. An index past a table's end throws IndexOutOfRangeException; for example,
        /// WOR_timing 8 overruns the eight WOR labels.
        /// </summary>
        public override string Get_Param_String(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    // Recombines the high and low address bytes and prints the result in decimal.
                    return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
                case Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Param_string.Channel:
                    return Convert.ToString(this.Param.CHANLEN.CHAN);
                case Param_string.FEC:
                    if (language == "CN")
                        return this.FEC_enum_CN[this.Param.OPTION.FEC_enable];
                    if (language == "EN")
                        return this.FEC_enum_EN[this.Param.OPTION.FEC_enable];
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode];
                    if (language == "EN")
                        return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
                    if (language == "EN")
                        return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
                    break;
                case Param_string.Parity:
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                case Param_string.Reserved2:
                    if (language == "CN")
                        return this.Reserved2_enum_CN[this.Param.CHANLEN.PACKAGE_length];
                    if (language == "EN")
                        return this.Reserved2_enum_EN[this.Param.CHANLEN.PACKAGE_length];
                    break;
                default: break;
            }
            return null;
        }
        /// <summary>
        /// Gives a hint text per field. Only IO and Parity look at the register image; the others
        /// are constant for each language.
        /// </summary>
        public override string Get_Param_TXB(Param_string Param, string language)
        {
            switch (Param)
            {
                case Param_string.Addr:
                    if (language == "CN")
                        return "10进制";
                    if (language == "EN")
                        return "Decimal Format";
                    break;
                case Param_string.AirRate:
                    if (language == "CN")
                        return "数据在空中传输的速率";
                    if (language == "EN")
                        return "Data rate in the air";
                    break;
                case Param_string.Channel:
                    if (language == "CN")
                        return "不同信道对应不同频率,10进制";
                    if (language == "EN")
                        return "Carrier Frequency,Decimal";
                    break;
                case Param_string.FEC:
                    if (language == "CN")
                        return "前向纠错算法";
                    if (language == "EN")
                        return "Forward Error Correction";
                    break;
                case Param_string.IO:
                    if (language == "CN")
                        return (this.Param.OPTION.IO_mode == 0) ? "开漏,浮空" : "推挽,上拉";
                    if (language == "EN")
                        return (this.Param.OPTION.IO_mode == 0) ? "OpenDrain,Floating" : "PushPull,PullUp";
                    break;
                case Param_string.Mode:
                    if (language == "CN")
                        return "透传或定点";
                    if (language == "EN")
                        return "Open FixedMode or not";
                    break;
                case Param_string.Parity:
                    if (language == "CN")
                    {
                        // Parity values 0 and 3 share the no-parity text; values above 3 match
                        // nothing and end in null.
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                            return "无奇偶校验";
                        if (this.Param.SPED.Parity == 1)
                            return "奇校验";
                        if (this.Param.SPED.Parity == 2)
                            return "偶校验";
                    }
                    else if (language == "EN")
                    {
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                            return "None Parity";
                        if (this.Param.SPED.Parity == 1)
                            return "Odd Parity";
                        if (this.Param.SPED.Parity == 2)
                            return "Even Parity";
                    }
                    break;
                case Param_string.Power:
                    if (language == "CN")
                        return "模块发射功率";
                    if (language == "EN")
                        return "RF Output Power";
                    break;
                case Param_string.UartRate:
                    if (language == "CN")
                        return "串口波特率";
                    if (language == "EN")
                        return "Uart BaudRate";
                    break;
                case Param_string.WOR:
                    if (language == "CN")
                        return "无线唤醒时间";
                    if (language == "EN")
                        return "Work On Radio Timing";
                    break;
                case Param_string.Reserved2:
                    if (language == "CN")
                        return "设置连传发送包长度";
                    if (language == "EN")
                        return "Set the length of sending data ";
                    break;
                default: break;
            }


            // Covers unmatched fields, languages or parity values.
            return null;
        }
    }
}
