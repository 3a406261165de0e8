/*
 * Defines the parameter layout shared by the 6-byte E41 modules, plus one variant built on it.
 * E41_SPED_typedef and E41_OPTION_typedef hold the bit fields of the speed and option bytes and
 * pack them with Get_value. E41_Parameter owns one of each, plus a two-byte address and a channel,
 * and unpacks a received frame. E41T100S2_typedef keeps an E41_Parameter, fills it from UI
 * selections or from a frame, emits it as a frame led by 0xC0, and reads it for labels, hex text
 * and frequency. Until one of the two fill paths runs, every field is zero.
 */
using System;

namespace RF_Setting
{
    /// <summary>
    /// Each field holds a raw code: Parity goes in bits 6-7, UART_Baud in bits 3-5 and Air_rate in
    /// the low bits.
    /// </summary>
    public class E41_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        /// <summary>
        /// Fields are shifted but not masked, so each must fit its width (Parity 0-3, UART_Baud
        /// 0-7, Air_rate 0-7) or it overwrites its neighbour; Parity 0, UART_Baud 3 and Air_rate 0
        /// pack to 0x18.
        /// </summary>
        public byte Get_value() 
        {
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | (this.Air_rate));
        }
    };
    /// <summary>
    /// Option byte fields: Fixed_enable in bit 7, WOR_timing in bits 4-6, FEC_enable in bit 3,
    /// IO_mode in bit 2 and PA_level in bits 0-1.
    /// </summary>
    public class E41_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte IO_mode;
        public byte PA_level;
        /// <summary>
        /// Packs without masking, like the speed byte. Fixed 0, WOR 1, FEC 1, IO 1 and PA 0 give
        /// 0x10|0x08|0x04 = 0x1C, which is the default option byte in the constructor below.
        /// </summary>
        public byte Get_value() 
        {
            return (byte)((this.Fixed_enable << 7) | (this.WOR_timing << 4) | (this.FEC_enable << 3) | (this.IO_mode << 2) | (this.PA_level));
        }
    };
    /// <summary>
    /// Mirrors the 6-byte frame; buffer index 0, the 0xC0 header, is not stored.
    /// </summary>
    public class E41_Parameter
    {
        public byte ADDH;//地址
        public byte ADDL;
        public byte CHAN;//信道
        public E41_SPED_typedef SPED = new E41_SPED_typedef();//UART波特率，工作方式
        public E41_OPTION_typedef OPTION = new E41_OPTION_typedef();//选项
        /// <summary>
        /// The buffer needs at least 6 bytes. A shorter one throws IndexOutOfRangeException part
        /// way, after the earlier fields are already overwritten. Every field is masked to its
        /// width, so the decoded values always fit the packers.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);//效验
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);//波特率
            // Air rate is read from the low two bits only, which gives 0-3, the index range of the
            // four-entry Air_Rate_enum.
            SPED.Air_rate = (byte)((buffer[3]) & 0x03);
            CHAN = buffer[4];//信道0x18
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            // WOR_timing takes three bits (0-7), matching the eight WOR_enum entries.
            OPTION.WOR_timing = (byte)((buffer[5] >> 4) & 0x07);
            OPTION.FEC_enable = (byte)((buffer[5] >> 3) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    };
    /// <summary>
    /// Uses the two-byte address form: Write_Param caps the address at 0xFFFF, and the frame
    /// carries ADDH and ADDL.
    /// </summary>
    public class E41T100S2_typedef : Module
    {
        /// <summary>
        /// All overrides share this state, and a new instance starts with every field zero.
        /// </summary>
        private E41_Parameter Param = new E41_Parameter();//子类E41T100_typedef的对象 Param
        private string Freq_string_CN = "信道CH:0 - 80  对应频率:425MHz + CH*0.2MHz";

        private string Freq_string_EN = "Channel:0 - 80  Frequency:425MHz + CH*0.2MHz";
        /// <summary>
        /// The range stops at 0xFFFF because only ADDH and ADDL are sent.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";

        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        /*构造初始化*/
        public E41T100S2_typedef()//对父类的成员变量进行初始化
        {
            // The preset follows the order Convert_from_Parameter_to_Bytes writes: header, ADDH,
            // ADDL, speed, channel, option. Speed 0x18 unpacks to parity 0, baud code 3 and air
            // rate 0; channel 0x28 is 40, which is 433.0MHz.
            Preset_Param = new byte[6];
            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x18;
            Preset_Param[4] = 0x28;
            Preset_Param[5] = 0x1C;

            //空中速率
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "2000";
            Air_Rate_enum[1] = "5000";
            Air_Rate_enum[2] = "10000";
            Air_Rate_enum[3] = "25000";
            //TX功率
            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dbm";
            PA_Level_enum[1] = "16dbm";
            PA_Level_enum[2] = "13dbm";
            PA_Level_enum[3] = "10dbm";
            //WOR唤醒窗口
            WOR_enum = new string[8];
            WOR_enum[0] = "1S";
            WOR_enum[1] = "2S";
            WOR_enum[2] = "3S";
            WOR_enum[3] = "4S";
            WOR_enum[4] = "5S";
            WOR_enum[5] = "6S";
            WOR_enum[6] = "7S";
            WOR_enum[7] = "8S";

            Name = "E41";
            ID = 0x41;
            
            // Additional (0x14) is what tells this class apart from the other E41 classes, which
            // reuse the same Name and ID.
            Additional = 0x14;
            Freq_base = 425;
            Freq_step = 200;//0.2MHz的步进
        }

        /// <summary>
        /// Channel above 80 and Addr above 0xFFFF are clamped in the caller's array too. Every
        /// other entry is narrowed to byte by truncation, so 300 becomes 44.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            /*成员结构体变量 Param_Format_typedef : Module 进行逻辑充装*/
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];//从上面的UI中获取信息
            if (Param[(int)Param_string.Channel] > 80) { Param[(int)Param_string.Channel] = 80; }
            this.Param.CHAN = (byte)(Param[(int)Param_string.Channel]);
            if (Param[(int)Param_string.Addr] > 0xFFFF) { Param[(int)Param_string.Addr] = 0xFFFF; }
            // Address 0x1234 splits into ADDH 0x12 and ADDL 0x34; the cap above stops ADDH from
            // losing bits in the byte cast.
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)((Param[(int)Param_string.Addr]) & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }

        /// <summary>
        /// The frame length is fixed at 6, and the speed and option bytes are repacked from the
        /// current fields on every call.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            return new byte[6] { 
                0xc0,
                this.Param.ADDH,
                this.Param.ADDL,                
                this.Param.SPED.Get_value(),
                this.Param.CHAN,
                this.Param.OPTION.Get_value()
            };
        }

        /// <summary>
        /// Hands the work to E41_Parameter, which leaves buffer[0] out of the state and needs at
        /// least 6 bytes.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        public override string Get_Freq_String(string language)
        {
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            else {
                return null;
            }
        }
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN")
            {
                return ADDR_string_CN;
            }
            else if (language == "EN")
            {
                return ADDR_string_EN;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Prints the five bytes after the header as unpadded lowercase hex, so ADDH 0 and speed
        /// 0x18 give "0x0" and "0x18".
        /// </summary>
        public override string Get_Param_Now()
        {
            return "0x" + Convert.ToString(Param.ADDH, 16) + ", 0x" + Convert.ToString(Param.ADDL, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// CHAN 80, the highest value Write_Param allows, gives 80*200/1000.0 + 425 = 441.0MHz.
        /// </summary>
        public override string Get_Freq_Now()
        {
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Only the address and channel are formatted numbers; every other field is a table lookup
        /// by raw code, so a code past a table's last index throws instead of returning null.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, String language)/*返回相应的下拉框的字符串内容，包括波特率，奇偶校验，空中速率，等等等等*/
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    // Shows the address in decimal, so ADDH 0x12 and ADDL 0x34 give "4660",
                    // matching the "Decimal Format" hint for Addr.
                    return Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
                case Module.Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    if (language == "CN")
                    { return this.FEC_enum_CN[this.Param.OPTION.FEC_enable]; }
                    if (language == "EN")
                    { return this.FEC_enum_EN[this.Param.OPTION.FEC_enable]; }
                    return null;
                case Module.Param_string.IO:
                    if (language == "CN")
                    { return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]; }
                    if (language == "EN")
                    { return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode]; }
                    return null;
                case Module.Param_string.Mode:
                    if (language == "CN")
                    { return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]; }
                    if (language == "EN")
                    { return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable]; }
                    return null;
                case Module.Param_string.Parity:
                    // Parity indexes the inherited Uart_Parity_enum with the raw parity code,
                    // which is 0-3 after a read-back.
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                case Module.Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }


        /// <summary>
        /// IO and Parity texts depend on the stored value and every other case only on the
        /// language; an unrecognised language returns null.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, String language)
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN")
                    { return "10进制"; }
                    if (language == "EN")
                    { return "Decimal Format"; }
                    return null;
                case Module.Param_string.AirRate:
                    if (language == "CN")
                    { return "数据在空中传输的速率"; }
                    if (language == "EN")
                    { return "Data rate in the air"; }
                    return null;
                case Module.Param_string.Channel:
                    if (language == "CN")
                    { return "不同信道对应不同频率,10进制"; }
                    if (language == "EN")
                    { return "Carrier Frequency,Decimal"; }
                    return null;
                case Module.Param_string.FEC:
                    if (language == "CN")
                    { return "前向纠错算法"; }
                    if (language == "EN")
                    { return "Forward Error Correction"; }
                    return null;
                case Module.Param_string.IO:
                    if (language == "CN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)
                        { return "开漏,浮空"; }
                        else
                        { return "推挽,上拉"; }
                    }
                    if (language == "EN")
                    {
                        if (this.Param.OPTION.IO_mode == 0)
                        { return "OpenDrain,Floating"; }
                        else
                        { return "PushPull,PullUp"; }
                    }
                    return null;
                case Module.Param_string.Mode:
                    if (language == "CN")
                    { return "透传或定点"; }
                    if (language == "EN")
                    { return "Open FixedMode or not"; }
                    return null;
                case Module.Param_string.Parity:
                    if (language == "CN")
                    {
                        // Codes 0 and 3 both mean no parity, 1 is odd and 2 is even; the decoder
                        // masks parity to two bits, so a value read back from a frame always lands
                        // in one of these branches.
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                        { return "无奇偶校验"; }
                        else if (this.Param.SPED.Parity == 1)
                        { return "奇校验"; }
                        else if (this.Param.SPED.Parity == 2)
                        { return "偶校验"; }
                    }
                    if (language == "EN")
                    {
                        if ((this.Param.SPED.Parity == 0) || (this.Param.SPED.Parity == 3))
                        { return "None Parity"; }
                        else if (this.Param.SPED.Parity == 1)
                        { return "Odd Parity"; }
                        else if (this.Param.SPED.Parity == 2)
                        { return "Even Parity"; }
                    }
                    return null;
                case Module.Param_string.Power:
                    if (language == "CN")
                    { return "模块发射功率"; }
                    if (language == "EN")
                    { return "RF Output Power"; }
                    return null;
                case Module.Param_string.UartRate:
                    if (language == "CN")
                    { return "串口波特率"; }
                    if (language == "EN")
                    { return "Uart BaudRate"; }
                    return null;
                case Module.Param_string.WOR:
                    if (language == "CN")
                    { return "无线唤醒时间"; }
                    if (language == "EN")
                    { return "Work On Radio Timing"; }
                    return null;
                case Module.Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }
    };
}
