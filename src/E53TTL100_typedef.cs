/*
 * Converts one radio module's configuration between three forms: a uint array of per-setting
 * values indexed by Param_string, the decoded E53_Parameter, and a six-byte frame (header 0xC0,
 * ADDH, ADDL, SPED, CHAN, OPTION). Either Write_Param or Convert_from_Bytes_to_Parameter fills the
 * private Param object. The frame builder, readouts and text getters then read that object. The
 * SPED and OPTION helpers handle the bit fields of frame bytes 3 and 5. Channels here span the
 * full byte, 0-255, and text is available for "CN" and "EN".
 */
using System;
using System.Windows.Forms;



namespace RF_Setting
{
    /// <summary>
    /// Bits 7-6 hold Parity, bits 5-3 UART_Baud and bits 2-0 Air_rate, the layout E53_Parameter
    /// decodes.
    /// </summary>
    public class E53_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        /// <summary>
        /// Values are ORed unmasked, so each must fit its width (Parity 0-3, others 0-7). Example:
        /// Parity 1, UART_Baud 3, Air_rate 2 gives 0x40 | 0x18 | 0x02 = 0x5A.
        /// </summary>
        public byte Get_value()
        {
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }
    public class E53_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;
        /// <summary>
        /// Bit 7 Fixed_enable, bit 6 IO_mode, bits 5-3 WOR_timing, bit 2 FEC_enable, bits 1-0
        /// PA_level. Example: WOR_timing 2 and PA_level 1 give 0x10 | 0x01 = 0x11.
        /// </summary>
        public byte Get_value()
        {
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }

    }
    public class E53_Parameter
    {
        public E53_SPED_typedef SPED = new E53_SPED_typedef();
        public E53_OPTION_typedef OPTION = new E53_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        /// <summary>
        /// Needs at least six elements; buffer[0] is not read. The masks keep Air_rate and
        /// WOR_timing in 0-7 and PA_level in 0-3, matching the arrays built in the
        /// E53TTL100_typedef constructor.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            this.SPED.Air_rate = (byte)((buffer[3] >> 0) & 0x07);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 0x07);
            this.OPTION.FEC_enable = (byte)((buffer[5] >> 2) & 0x01);
            this.OPTION.PA_level = (byte)((buffer[5] >> 0) & 0x03);
        }
    }
    public class E53TTL100_typedef : Module
    {
        /// <summary>
        /// The single stored configuration: overwritten by both write paths and read by every
        /// getter.
        /// </summary>
        private E53_Parameter Param = new E53_Parameter();
        
        private string Freq_string_CN = "信道CH:0 - 255  对应频率:855MHz + CH*0.1MHz";
        private string Freq_string_EN = "Channel:0 - 255  Frequency:855MHz + CH*0.1MHz";
        private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
        private string ADDR_string_EN = "Address: 0 - 0xFFFF";

        public E53TTL100_typedef()
        {
            // Preset frame: 0x18 decodes to UART_Baud 3, 0x82 is channel 130 (855 + 130*0.1 = 868
            // MHz), and 0x44 sets IO_mode and FEC_enable.
            Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x18, 0x82, 0x44 };
            Air_Rate_enum = new string[8] { "1Kbps", "2Kbps", "5Kbps", "8Kbps", "10Kbps", "15Kbps", "20Kbps", "25Kbps" };
            PA_Level_enum = new string[4] { "20dBm", "17dBm", "14dBm", "10dBm" };
            WOR_enum = new string[8] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

			Name = "E30";
            this.ID = 0x53;
            this.Additional = 20;
            this.Freq_base = 855;
            this.Freq_step = 100;
        }

        /// <summary>
        /// The uint[] argument shadows the field, hence this.Param; it is indexed by casting
        /// Param_string members to int.
        /// </summary>
        public override void Write_Param(uint[] Param)
        {
            /*写入速度 */
            this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
            this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];
            // The 255 clamp keeps the channel within one byte and writes back into the caller's
            // array, so 300 becomes 255 there.
            if (Param[(int)Param_string.Channel] > 255)  Param[(int)Param_string.Channel] = 255;
            this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
            // Example: 4660 (0x1234) gives ADDH 0x12 and ADDL 0x34; values above 65535 are clamped
            // to 0xFFFF first.
            if (Param[(int)Param_string.Addr] > 65535) Param[(int)Param_string.Addr] = 65535;
            this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
            this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xFF);
            // Casts keep the low 8 bits only; Get_value relies on each value fitting its field
            // width.
            this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
            this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
            this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
            this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
            this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
            this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];

        }
        /// <summary>
        /// Returns a new array on each call, in the order Convert_from_Bytes_to_Parameter reads
        /// back.
        /// </summary>
        public override byte[] Convert_from_Parameter_to_Bytes()
        {
            byte[] buffer = new byte[6];
            buffer[0] = 0xC0;
            buffer[1] = Param.ADDH;
            buffer[2] = Param.ADDL;
            buffer[3] = Param.SPED.Get_value();
            buffer[4] = Param.CHAN;
            buffer[5] = Param.OPTION.Get_value();
            return buffer;
        }
        public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.Param.Convert_from_Bytes_to_Parameter(buffer);
        }

        /// <summary>
        /// Anything but the exact strings "CN" and "EN", null included, returns null.
        /// </summary>
        public override string Get_Freq_String(string language)
        {
            if (language == "CN") return Freq_string_CN;
            if (language == "EN") return Freq_string_EN;
            return null;
        }
        public override string Get_ADDR_String(string language)
        {
            if (language == "CN") return ADDR_string_CN;
            if (language == "EN") return ADDR_string_EN;
            return null;
        }

		/// <summary>
		/// No zero padding and no header, so the preset shows "0x0, 0x0, 0x18, 0x82, 0x44".
		/// </summary>
		public override string Get_Param_Now()
		{
			
			return "0x" + Convert.ToString(Param.ADDH, 16) + ", "
				+ "0x" + Convert.ToString(Param.ADDL, 16) + ", "
				+ "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", "
				+ "0x" + Convert.ToString(Param.CHAN, 16) + ", "
				+ "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
		}

		public override string Get_Freq_Now()
		{
			
			// Freq_step 100 is 0.1 MHz here: CHAN 130 gives 130*100/1000.0 + 855 = 868.0, shown as
			// "868.0MHz".
			return ((Param.CHAN * Freq_step / 1000.0) + Freq_base).ToString("f1") + "MHz";
		}

		public override string Get_Param_String(Param_string Param, string language)
		{
			switch (Param)
			{
				// Address in decimal, e.g. ADDH 0x12, ADDL 0x34 gives "4660".
				case Param_string.Addr: return Convert.ToString((this.Param.ADDH << 8) | this.Param.ADDL, 10);
				case Param_string.AirRate: return Air_Rate_enum[this.Param.SPED.Air_rate];
				case Param_string.Channel: return Convert.ToString(this.Param.CHAN);
				// When language is neither "CN" nor "EN", this case and the IO and Mode cases
				// break and return null.
				case Param_string.FEC:
					if (language == "CN") return FEC_enum_CN[this.Param.OPTION.FEC_enable];
					else if (language == "EN") return FEC_enum_EN[this.Param.OPTION.FEC_enable];
					break;
				case Param_string.IO:
					if (language == "CN") return IO_mode_enum_CN[this.Param.OPTION.IO_mode];
					else if (language == "EN") return IO_mode_enum_EN[this.Param.OPTION.IO_mode];
					break;
				case Param_string.Mode:
					if (language == "CN") return Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
					else if (language == "EN") return Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
					break;
				// Uart_Parity_enum and Uart_Rate_enum are set outside this class and must cover
				// Parity 0-3 and UART_Baud 0-7.
				case Param_string.Parity: return Uart_Parity_enum[this.Param.SPED.Parity];
				case Param_string.Power: return PA_Level_enum[this.Param.OPTION.PA_level];
				case Param_string.UartRate: return Uart_Rate_enum[this.Param.SPED.UART_Baud];
				case Param_string.WOR: return WOR_enum[this.Param.OPTION.WOR_timing];

				default: break;
			}
			return null;
		}

		/// <summary>
		/// Returns a help line rather than the value; only IO and Parity look at the stored
		/// configuration.
		/// </summary>
		public override string Get_Param_TXB(Param_string Param, string language)
		{
			switch (Param)
			{
				case Param_string.Addr: 
					if (language == "CN") return "10进制"; 
					else if (language == "EN") return "Decimal Format";
					break;
				case Param_string.AirRate: 
					if (language == "CN") return "数据在空中传输的速率"; 
					else if (language == "EN") return "Data rate in the air";
					break;
				case Param_string.Channel: 
					if (language == "CN") return "不同信道对应不同频率,10进制"; 
					else if (language == "EN") return "Carrier Frequency,Decimal";
					break;
				case Param_string.FEC:
					if (language == "CN") return "前向纠错算法";
					else if (language == "EN") return "Forward Error Correction";
					break;
				case Param_string.IO:
					if (language == "CN")
					{
						if (this.Param.OPTION.IO_mode == 0) return "开漏,浮空";
						else return "推挽,上拉";
					}
					else if (language == "EN")
					{
						if (this.Param.OPTION.IO_mode == 0) return "OpenDrain,Floating";
						else return "PushPull,PullUp";
					}
					break;
				case Param_string.Mode: 
					if (language == "CN") return "透传或定点";
					else if (language == "EN") return "Open FixedMode or not";
					break;
				case Param_string.Parity: 
					if (language == "CN")
					{
						// Parity 3 reads the same as 0; a value above 3 set through Write_Param
						// leaves the case and returns null.
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return "无奇偶校验";
						else if (this.Param.SPED.Parity == 1) return "奇校验";
						else if (this.Param.SPED.Parity == 2) return "偶校验";
					}
					else if (language == "EN")
					{
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3) return "None Parity";
						else if (this.Param.SPED.Parity == 1) return "Odd Parity";
						else if (this.Param.SPED.Parity == 2) return "Even Parity";
					}
					break;
				case Param_string.Power: 
					if (language == "CN") return "模块发射功率"; 
					else if (language == "EN") return "RF Output Power";
					break;
				case Param_string.UartRate: 
					if (language == "CN") return "串口波特率";
					else if (language == "EN") return "Uart BaudRate";
					break;
				case Param_string.WOR:
					if (language == "CN") return "无线唤醒时间";
					else if (language == "EN") return "Work On Radio Timing";
					break;
				default: break;
			}
			return null;
		}



	}
}
