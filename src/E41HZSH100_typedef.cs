/*
 * Describes one radio module variant to the settings UI. The constructor fills the inherited
 * preset frame, option label tables, name, ID and frequency constants. The overrides move values
 * between UI selections, a single held parameter object and an 8-byte configuration frame.
 * Write_Param copies an array of selected indexes into that object,
 * Convert_from_Parameter_to_Bytes packs it into a frame led by 0xC0, and
 * Convert_from_Bytes_to_Parameter loads it back from a frame read from the module. The Get_
 * methods read the same object to produce labels, hex text, frequency text and help strings, and
 * return null for any language other than "CN" or "EN".
 */
using System;

namespace RF_Setting
{    
    /// <summary>
    /// Every override reads or writes the one Param field below, so a read-back followed by a save
    /// works on the same state.
    /// </summary>
    public class E41HZSH100_typedef : Module//Module父类
    { 
        /// <summary>
        /// Write_Param and Convert_from_Bytes_to_Parameter overwrite this object; all other
        /// overrides only read it.
        /// </summary>
        private E41HZSH_Parameter Param = new E41HZSH_Parameter();//子类E41-HZSH_typedef的对象 Param
        /// <summary>
        /// The range and formula in this help text match Freq_base and Freq_step set in the
        /// constructor, so CH 10 gives 425 + 10*0.2 = 427.0MHz in Get_Freq_Now.
        /// </summary>
        private string Freq_string_CN = "信道CH:0 - 80  对应频率:425MHz + CH*0.2MHz";

        private string Freq_string_EN = "Channel:0 - 80  Frequency:425MHz + CH*0.2MHz";
        /// <summary>
        /// The range covers four bytes because Write_Param splits the address into ADD0 to ADD3.
        /// </summary>
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFFFFFF";

        private string ADDR_string_EN = "Address: 0 - 0xFFFFFFFF";     
        /*构造初始化，对父类成员变量初始化*/
        public E41HZSH100_typedef()
        {
            // Default frame in the byte order Convert_from_Parameter_to_Bytes emits: the 0xC0
            // header, four address bytes, the speed byte, the channel byte and the option byte.
            Preset_Param = new byte[8];//指向父类Modele子类E41HZSH100_typedef的父类指针

            Preset_Param[0] = 0xc0;
            Preset_Param[1] = 0x00;
            Preset_Param[2] = 0x00;
            Preset_Param[3] = 0x00;
            Preset_Param[4] = 0x00;
            Preset_Param[5] = 0x18;
            // The channel byte 0x28 is 40, which Get_Freq_Now shows as 425 + 40*0.2 = 433.0MHz.
            Preset_Param[6] = 0x28;
            Preset_Param[7] = 0x1C;


            // Index i of each table is the raw field value, so Get_Param_String turns a stored air
            // rate, power level or wake-up code straight into its label; the air rate table
            // accepts values 0 to 3.
            Air_Rate_enum = new string[4];
            Air_Rate_enum[0] = "2000";
            Air_Rate_enum[1] = "5000";
            Air_Rate_enum[2] = "10000";
            Air_Rate_enum[3] = "25000";

            PA_Level_enum = new string[4];
            PA_Level_enum[0] = "20dbm";
            PA_Level_enum[1] = "16dbm";
            PA_Level_enum[2] = "13dbm";
            PA_Level_enum[3] = "10dbm";

            // Eight wake-up entries cover codes 0 to 7; in this table, codes 5 and 6 map to the
            // sub-second timings and not to 6S and 7S.
            WOR_enum = new string[8];
            WOR_enum[0] = "1S";
            WOR_enum[1] = "2S";
            WOR_enum[2] = "3S";
            WOR_enum[3] = "4S";
            WOR_enum[4] = "5S";
            WOR_enum[5] = "250mS";
            WOR_enum[6] = "500mS";
            WOR_enum[7] = "8S";

            // Name and ID equal those of the other E41 classes in this program; Additional is the
            // field whose value (0x15 here) differs between them.
            Name = "E41";
            ID = 0x41;
            Additional = 0x15;
            Freq_base = 425;
            // Freq_step counts kHz and Freq_base MHz; Get_Freq_Now divides the step product by
            // 1000.0 to combine them.
            Freq_step = 200;//0.2MHz的步进
        }

        /// <summary>
        /// Param is indexed by the Module.Param_string values. Every entry is cast to byte, so only
        /// Channel and Addr get range clamping, and any other out-of-range entry keeps just its low
        /// 8 bits.
        /// </summary>
        public override void Write_Param(uint[] Param)//父类的虚函数
        {



            /*成员结构体变量 Param_Format_typedef : Module 进行逻辑充装*/
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];//从上面的UI中获取信息
            // The clamp also writes back into the caller's array, so an entry of 95 becomes 80
            // there as well (441.0MHz).
            if (Param[(int)Param_string.Channel] > 80) { Param[(int)Param_string.Channel] = 80; }
            this.Param.CHAN = (byte)(Param[(int)Param_string.Channel]);
           
            if (Param[(int)Param_string.Addr] > 0xFFFFFFFF) { Param[(int)Param_string.Addr] = 0xFFFFFFFF; }
            // The address is split most significant byte first: 0x12345678 gives ADD0 0x12, ADD1
            // 0x34, ADD2 0x56 and ADD3 0x78.
            this.Param.ADD0 = (byte)(Param[(int)Param_string.Addr] >> 24);
            this.Param.ADD1 = (byte)((Param[(int)Param_string.Addr] >> 16) & 0xFF);
            this.Param.ADD2 = (byte)((Param[(int)Param_string.Addr] >> 8) & 0xFF);
            this.Param.ADD3 = (byte)((Param[(int)Param_string.Addr]) & 0xFF);
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
        }
        /// <summary>
        /// Builds a new 8-byte frame on each call, so the speed and option bytes reflect whatever
        /// Write_Param or a read-back last stored.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()//父类的虚函数
        {//出厂设置点击保存之后，参数界面参数全部放到相应的模块参数
            return new byte[8] {
                0xc0,
                this.Param.ADD0,
                this.Param.ADD1,
                this.Param.ADD2,
                this.Param.ADD3,
                this.Param.SPED.Get_value(),
                this.Param.CHAN,
                this.Param.OPTION.Get_value()
            };
        }
        /// <summary>
        /// Parsing is handed to the parameter object and this override adds no checks, so the
        /// buffer must follow the layout Convert_from_Parameter_to_Bytes writes.
        /// </summary>
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)//父类虚函数
        {//出厂值读取，具体模块参数，读回来串口数据，配置界面展示
            Param.Convert_from_Bytes_to_Parameter(buffer);
        }
        /// <summary>
        /// Only the exact strings "CN" and "EN" are recognised; any other value, lowercase
        /// included, returns null, so callers must handle a null label.
        /// </summary>
        public override string Get_Freq_String(string language)//子类覆盖父类的虚函数
        {//中英转换
            if (language == "CN")
            {
                return Freq_string_CN;
            }
            else if (language == "EN")
            {
                return Freq_string_EN;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same language rule as Get_Freq_String: "CN" or "EN" exactly, otherwise null.
        /// </summary>
        public override string Get_ADDR_String(string language)
        {//中英转换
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
        /// Lists the seven stored bytes after the header as lowercase hex without padding, so an
        /// address byte of 5 appears as "0x5" and not as "0x05".
        /// </summary>
        public override string Get_Param_Now()//"Save"参数控件
        {//父类虚函数
            return "0x" + Convert.ToString(Param.ADD0, 16) + ", 0x" + Convert.ToString(Param.ADD1, 16) + ", 0x" + Convert.ToString(Param.ADD2, 16) + ", 0x" + Convert.ToString(Param.ADD3, 16) + ", 0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", 0x" + Convert.ToString(Param.CHAN, 16) + ", 0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
        }

        /// <summary>
        /// For CHAN 23 the result is 23*200/1000.0 = 4.6, plus 425, formatted to one decimal as
        /// "429.6MHz"; dividing by 1000.0 makes the division floating-point, so the 0.2MHz
        /// fractions survive.
        /// </summary>
        public override string Get_Freq_Now()//频点
        {
            return (Param.CHAN * Freq_step / 1000.0 + Freq_base).ToString("f1") + "MHz";
        }

        /// <summary>
        /// Table cases index arrays by the raw field value, so a stored value past a table's end
        /// throws IndexOutOfRangeException instead of returning null; for example, an air rate of 4
        /// does this with the four-entry Air_Rate_enum.
        /// </summary>
        public override string Get_Param_String(Module.Param_string Param, String language)/*返回相应的下拉框的字符串内容，包括波特率，奇偶校验，空中速率，等等等等*/
        {//子类             
            switch (Param) {
                case Module.Param_string.Addr:
                    // Rebuilds the address most significant byte first and prints it as hex
                    // without a prefix, so bytes 0x12,0x34,0x56,0x78 give "12345678"; this matches
                    // the hex hint that Get_Param_TXB gives for Addr.
                    return Convert.ToString(this.Param.ADD0 << 24 | this.Param.ADD1 << 16 | this.Param.ADD2 << 8 | this.Param.ADD3, 16);
                case Module.Param_string.AirRate:
                    return this.Air_Rate_enum[this.Param.SPED.Air_rate];
                case Module.Param_string.Channel:
                    return Convert.ToString(this.Param.CHAN);
                case Module.Param_string.FEC:
                    // FEC, IO and Mode use separate CN and EN tables; an unknown language falls
                    // through to null.
                    if (language == "CN")
                    {  return this.FEC_enum_CN[this.Param.OPTION.FEC_enable]; }
                    if (language == "EN")
                    { return this.FEC_enum_EN[this.Param.OPTION.FEC_enable];}
                    return null;
                case Module.Param_string.IO:
                    if (language == "CN")
                    { return this.IO_mode_enum_CN[this.Param.OPTION.IO_mode]; }
                    if (language == "EN")
                    { return this.IO_mode_enum_EN[this.Param.OPTION.IO_mode];}
                    return null;
                case Module.Param_string.Mode:
                    if (language == "CN")
                    { return this.Fixed_enum_CN[this.Param.OPTION.Fixed_enable]; }
                    if (language == "EN")
                    { return this.Fixed_enum_EN[this.Param.OPTION.Fixed_enable];}
                    return null;
                case Module.Param_string.Parity:
                    return this.Uart_Parity_enum[this.Param.SPED.Parity];
                case Module.Param_string.Power:
                    return this.PA_Level_enum[this.Param.OPTION.PA_level];
                case Module.Param_string.UartRate:
                    return this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
                case Module.Param_string.WOR:
                    return this.WOR_enum[this.Param.OPTION.WOR_timing];
                // Reserved2 and every unlisted value give null, so callers must handle null here.
                case Module.Param_string.Reserved2:
                    return null;
                default:
                    return null;
            }
        }


        /// <summary>
        /// IO and Parity texts depend on the stored value; the other cases depend only on the
        /// language.
        /// </summary>
        public override string Get_Param_TXB(Module.Param_string Param, String language)//返回参数界面的描述
        {
            switch (Param)
            {
                case Module.Param_string.Addr:
                    if (language == "CN")
                    { return "16进制"; }
                    if (language == "EN")
                    { return "Hex number system"; }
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
                    if (language == "CN") {
                        // Any IO_mode other than 0 is described as push-pull, so 1 and higher
                        // values all give the same text.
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
                        // Parity codes 0 and 3 both mean no parity, 1 is odd and 2 is even; a code
                        // above 3 matches no branch and ends at the final return null.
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
