/*
 * Three E32 module classes, each keeping one E32_Parameter as the state behind the Module
 * interface. Write_Param fills that state from a uint array indexed by Param_string and clamps the
 * channel and address. Convert_from_Parameter_to_Bytes and Get_Param_Now turn the state into bytes
 * or hex text, and Convert_from_Bytes_to_Parameter refills it from a received buffer.
 * Get_Param_String turns stored codes into labels through the tables set in each constructor, and
 * Get_Param_TXB returns hint text. The classes differ only in PA_Level_enum and Additional. Where
 * text depends on language, only "CN" and "EN" are recognised and any other value gives null.
 */
using System;

namespace RF_Setting
{
#region E32

	// E32模块的AirRate只有8个输出参数即0.3k，1.2k，2.4k，4.8k，9.6k，19.2k，19.2k,19.2k
	// E32模块的WOR参数最大值也只有2.0s，因为CW只有3位
	// E32模块的串口波特率，默认值是9600
	public class E32TTL100_typedef : Module
	{
		/// <summary>
		/// Holds this instance's settings. Write_Param and Convert_from_Bytes_to_Parameter
		/// overwrite it, and the conversion, Get_Param and Get_Freq_Now methods read it, so the
		/// last writer wins.
		/// </summary>
		E32_Parameter Param = new E32_Parameter();

		/// <summary>
		/// Fixed help text returned by Get_Freq_String and Get_ADDR_String; it does not follow the
		/// stored settings.
		/// </summary>
		private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
		private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";
		private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
		private string ADDR_string_EN = "Address: 0 - 0xFFFF";

		public E32TTL100_typedef()
		{
			// Uses the same six-byte layout that Convert_from_Parameter_to_Bytes produces: 0xC0,
			// ADDH, ADDL, SPED, CHAN, OPTION.
			this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x1A, 0x17, 0x44 }; // 默认参数

			// Indexed by the stored Air_rate code; eight entries give every 3-bit code a label, so
			// codes 5, 6 and 7 all show the same rate.
			this.Air_Rate_enum = new string[] { "0.3Kbps", "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "19.2Kbps", "19.2Kbps" };
			// Indexed by OPTION.PA_level; with four entries, a stored level above 3 makes
			// Get_Param_String throw IndexOutOfRangeException.
			this.PA_Level_enum = new string[] { "20dBm", "17dBm", "14dBm", "10dBm" };
			// Indexed by OPTION.WOR_timing; code n shows (n + 1) * 250 ms, so code 3 is 1000ms.
			this.WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

			this.Name = "E32";
			this.ID = 50;
			// In each of the three classes, Additional equals the dBm of the first PA_Level_enum
			// entry (20, 30, 27).
			this.Additional = 20;
			// Get_Freq_Now computes Freq_base + CHAN * Freq_step / 1000.0, so a step of 1000 adds
			// 1 MHz per channel above 410 MHz.
			this.Freq_base = 410;
			this.Freq_step = 1000;
		}

		/// <summary>
		/// The argument Param shadows the field of the same name, so the field is reached as
		/// this.Param. The array is indexed by casting Param_string members to int, so it must
		/// reach the largest index used here.
		/// </summary>
		public override void Write_Param(uint[] Param)
		{
			// UART rate and parity codes go straight into SPED with no range check here.
			this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
			this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

			// A channel above 32 is cut to 32 and also written back into the caller's array, so
			// the caller sees the clamped value. For example, 40 becomes 32 and 31 is kept.
			if (Param[(int)Param_string.Channel] > 32)
			{
				Param[(int)Param_string.Channel] = 32; // 最大频率对应0x20
			}
			this.Param.CHAN = (byte)Param[(int)Param_string.Channel];

			// The address gets the same clamp and write-back, which keeps it within two bytes.
			if (Param[(int)Param_string.Addr] > 0x0000FFFF)
			{
				Param[(int)Param_string.Addr] = 0xffff;
			}
			// Splits the 16-bit address: 0x1234 gives ADDH 0x12 and ADDL 0x34.
			this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
			this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);
			// The remaining codes are cast to byte with no range check here.
			this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
			this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
			this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
			this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
			this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
			this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
		}

		public override byte[] Convert_from_Parameter_to_Bytes()
		{
			// Builds a new six-byte array on each call from the current state. SPED and OPTION are
			// each packed into one byte by their Get_value.
			return new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
		}

		public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
		{
			// Delegates completely to E32_Parameter, which decides which buffer bytes it reads.
			Param.Convert_from_Bytes_to_Parameter(buffer);
		}

		/// <summary>
		/// The comparison is exact and case-sensitive, so "cn" or a null language falls through to
		/// null.
		/// </summary>
		public override string Get_Freq_String(string language)
		{
			if (language == "CN")
			{
				return this.Freq_string_CN;
			}
			else if (language == "EN")
			{
				return this.Freq_string_EN;
			}
			return null;
		}

		public override string Get_ADDR_String(string language)
		{
			if (language == "CN")
			{
				return this.ADDR_string_CN;
			}
			else if (language == "EN")
			{
				return this.ADDR_string_EN;
			}
			return null;
		}

		/// <summary>
		/// Lists the five parameter bytes without the 0xC0 header, each as lowercase hex with no
		/// zero padding; ADDH 0 shows as 0x0 and CHAN 23 as 0x17.
		/// </summary>
		public override string Get_Param_Now()
		{
			return "0x" + Convert.ToString(Param.ADDH, 16) + ", " + "0x" + Convert.ToString(Param.ADDL, 16)
						+ ", " + "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " + "0x" + Convert.ToString(Param.CHAN, 16)
						+ ", " + "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
		}

		public override string Get_Freq_Now()
		{
			// Example: CHAN 23 gives 23 * 1000 / 1000.0 + 410 = 433.0, formatted with one decimal
			// as "433.0MHz"; the decimal separator follows the current culture.
			return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
		}

		/// <summary>
		/// Again the argument Param shadows the field. Each stored code is used directly as an
		/// array index, so a code past the end of its table throws instead of returning null.
		/// </summary>
		public override string Get_Param_String(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{
				case Param_string.Addr:
					// Rebuilds the address and shows it in decimal: ADDH 0x12 and ADDL 0x34 give
					// "4660".
					value = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
					break;
				case Param_string.AirRate:
					value = this.Air_Rate_enum[this.Param.SPED.Air_rate];
					break;
				case Param_string.Channel:
					value = Convert.ToString(this.Param.CHAN);
					break;
				case Param_string.FEC:
					// FEC, IO and Mode have separate CN and EN tables; any other language gives
					// null before any index is used.
					if (language == "CN")
						value = FEC_enum_CN[this.Param.OPTION.FEC_enable];
					else if (language == "EN")
						value = FEC_enum_EN[this.Param.OPTION.FEC_enable];
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
						value = IO_mode_enum_CN[this.Param.OPTION.IO_mode];
					else if (language == "EN")
						value = IO_mode_enum_EN[this.Param.OPTION.IO_mode];
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
					else if (language == "EN")
						value = Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
					else
						value = null;
					break;
				case Param_string.Parity:
					// Parity, Power, UartRate and WOR use one table for both languages and ignore
					// the language argument.
					value = Uart_Parity_enum[this.Param.SPED.Parity];
					break;
				case Param_string.Power:
					value = this.PA_Level_enum[this.Param.OPTION.PA_level];
					break;
				case Param_string.UartRate:
					value = this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
					break;
				case Param_string.WOR:
					value = this.WOR_enum[this.Param.OPTION.WOR_timing];
					break;
				// Only a Param_string member not listed above reaches this branch and gets null.
				default:
					value = null;
					break;
			}
			return value;
		}


		/// <summary>
		/// Returns a short hint about a parameter, not its value. Only the IO and Parity hints
		/// depend on the stored state.
		/// </summary>
		public override string Get_Param_TXB(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{

				case Param_string.Addr:
					if (language == "CN")
						value = "10进制";
					else if (language == "EN")
						value = "Decimal Format";
					else
						value = null;
					break;
				case Param_string.AirRate:
					if (language == "CN")
						value = "数据在空中传输的速率";
					else if (language == "EN")
						value = "Data rate in the air";
					else
						value = null;
					break;
				case Param_string.Channel:
					if (language == "CN")
						value = "不同信道对应不同频率,10进制";
					else if (language == "EN")
						value = "Carrier Frequency,Decimal";
					else
						value = null;
					break;
				case Param_string.FEC:
					if (language == "CN")
						value = "前向纠错算法";
					else if (language == "EN")
						value = "Forward Error Correction";
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
					{
						// IO_mode 0 selects the open-drain hint and any other value selects the
						// push-pull hint.
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "开漏,浮空"; }
						else
						{ value = "推挽,上拉"; }
					}
					else if (language == "EN")
					{
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "OpenDrain,Floating"; }
						else
						{ value = "PushPull,PullUp"; }
					}
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = "透传或定点";
					else if (language == "EN")
						value = "Open FixedMode or not";
					else
						value = null;
					break;
				case Param_string.Parity:
					if (language == "CN")
					{
						// Parity codes 0 and 3 both read as no parity, 1 as odd and 2 as even; any
						// code above 3 gives null.
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "无奇偶校验"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "奇校验"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "偶校验"; }
						else
						{ value = null; }
					}
					else if (language == "EN")
					{
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "None Parity"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "Odd Parity"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "Even Parity"; }
						else
						{ value = null; }
					}
					else
						value = null;
					break;
				case Param_string.Power:
					if (language == "CN")
						value = "模块发射功率";
					else if (language == "EN")
						value = "RF Output Power";
					else
						value = null;
					break;
				case Param_string.UartRate:
					if (language == "CN")
						value = "串口波特率";
					else if (language == "EN")
						value = "Uart BaudRate";
					else
						value = null;
					break;
				case Param_string.WOR:
					if (language == "CN")
						value = "无线唤醒时间";
					else if (language == "EN")
						value = "Work On Radio Timing";
					else
						value = null;
					break;
				default:
					value = null;
					break;
			}
			return value;
		}
	}

	// 支持30dBm
	public class E32TTL1W_typedef : Module
	{
		/// <summary>
		/// Plays the same role as in E32TTL100_typedef: the one settings store for the conversion
		/// and Get_Param methods below.
		/// </summary>
		E32_Parameter Param = new E32_Parameter();

		private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
		private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";
		private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
		private string ADDR_string_EN = "Address: 0 - 0xFFFF";

		/// <summary>
		/// Matches E32TTL100_typedef except for the PA labels and Additional.
		/// </summary>
		public E32TTL1W_typedef()
		{
			this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x1A, 0x17, 0x44 }; // 默认参数

			this.Air_Rate_enum = new string[] { "0.3Kbps", "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "19.2Kbps", "19.2Kbps" };
			// Four power steps of 3 dB from 30dBm down; PA_level 0 shows 30dBm and 3 shows 21dBm.
			this.PA_Level_enum = new string[] { "30dBm", "27dBm", "24dBm", "21dBm" };
			this.WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

			this.Name = "E32";
			this.ID = 50;
			this.Additional = 30;
			this.Freq_base = 410;
			this.Freq_step = 1000;
		}

		public override void Write_Param(uint[] Param)
		{
			this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
			this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

			// The clamp to 32 is written back into the caller's array, as in the other E32
			// classes.
			if (Param[(int)Param_string.Channel] > 32)
			{
				Param[(int)Param_string.Channel] = 32; // 最大频率对应0x20
			}

			this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
			// 65535 equals 0xFFFF, the same limit E32TTL100_typedef uses, so ADDH below never goes
			// past 0xFF.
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

		public override byte[] Convert_from_Parameter_to_Bytes()
		{
			// The header is followed by five packed bytes, in the same order as in the other two
			// classes.
			return new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
		}

		public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
		{
			Param.Convert_from_Bytes_to_Parameter(buffer);
		}

		public override string Get_Freq_String(string language)
		{
			if (language == "CN")
			{
				return this.Freq_string_CN;
			}
			else if (language == "EN")
			{
				return this.Freq_string_EN;
			}
			return null;
		}

		public override string Get_ADDR_String(string language)
		{
			if (language == "CN")
			{
				return this.ADDR_string_CN;
			}
			else if (language == "EN")
			{
				return this.ADDR_string_EN;
			}
			return null;
		}

		public override string Get_Param_Now()
		{
			return "0x" + Convert.ToString(Param.ADDH, 16) + ", " + "0x" + Convert.ToString(Param.ADDL, 16)
						+ ", " + "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " + "0x" + Convert.ToString(Param.CHAN, 16)
						+ ", " + "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
		}

		public override string Get_Freq_Now()
		{
			// Same 410 MHz base and 1 MHz step, so channel 32 shows 442.0MHz.
			return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
		}

		/// <summary>
		/// A lookup throws if a stored code is past its table, for example PA_level 4 against the
		/// four power labels.
		/// </summary>
		public override string Get_Param_String(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{
				case Param_string.Addr:
					value = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
					break;
				case Param_string.AirRate:
					value = this.Air_Rate_enum[this.Param.SPED.Air_rate];
					break;
				case Param_string.Channel:
					value = Convert.ToString(this.Param.CHAN);
					break;
				case Param_string.FEC:
					if (language == "CN")
						value = FEC_enum_CN[this.Param.OPTION.FEC_enable];
					else if (language == "EN")
						value = FEC_enum_EN[this.Param.OPTION.FEC_enable];
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
						value = IO_mode_enum_CN[this.Param.OPTION.IO_mode];
					else if (language == "EN")
						value = IO_mode_enum_EN[this.Param.OPTION.IO_mode];
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
					else if (language == "EN")
						value = Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
					else
						value = null;
					break;
				case Param_string.Parity:
					value = Uart_Parity_enum[this.Param.SPED.Parity];
					break;
				case Param_string.Power:
					value = this.PA_Level_enum[this.Param.OPTION.PA_level];
					break;
				case Param_string.UartRate:
					value = this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
					break;
				case Param_string.WOR:
					value = this.WOR_enum[this.Param.OPTION.WOR_timing];
					break;
				default:
					value = null;
					break;
			}
			return value;
		}


		/// <summary>
		/// The hint texts are the same in all three classes; only the IO and Parity branches read
		/// the stored settings.
		/// </summary>
		public override string Get_Param_TXB(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{

				case Param_string.Addr:
					if (language == "CN")
						value = "10进制";
					else if (language == "EN")
						value = "Decimal Format";
					else
						value = null;
					break;
				case Param_string.AirRate:
					if (language == "CN")
						value = "数据在空中传输的速率";
					else if (language == "EN")
						value = "Data rate in the air";
					else
						value = null;
					break;
				case Param_string.Channel:
					if (language == "CN")
						value = "不同信道对应不同频率,10进制";
					else if (language == "EN")
						value = "Carrier Frequency,Decimal";
					else
						value = null;
					break;
				case Param_string.FEC:
					if (language == "CN")
						value = "前向纠错算法";
					else if (language == "EN")
						value = "Forward Error Correction";
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
					{
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "开漏,浮空"; }
						else
						{ value = "推挽,上拉"; }
					}
					else if (language == "EN")
					{
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "OpenDrain,Floating"; }
						else
						{ value = "PushPull,PullUp"; }
					}
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = "透传或定点";
					else if (language == "EN")
						value = "Open FixedMode or not";
					else
						value = null;
					break;
				case Param_string.Parity:
					if (language == "CN")
					{
						// Code 3 is treated as no parity, the same as code 0.
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "无奇偶校验"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "奇校验"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "偶校验"; }
						else
						{ value = null; }
					}
					else if (language == "EN")
					{
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "None Parity"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "Odd Parity"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "Even Parity"; }
						else
						{ value = null; }
					}
					else
						value = null;
					break;
				case Param_string.Power:
					if (language == "CN")
						value = "模块发射功率";
					else if (language == "EN")
						value = "RF Output Power";
					else
						value = null;
					break;
				case Param_string.UartRate:
					if (language == "CN")
						value = "串口波特率";
					else if (language == "EN")
						value = "Uart BaudRate";
					else
						value = null;
					break;
				case Param_string.WOR:
					if (language == "CN")
						value = "无线唤醒时间";
					else if (language == "EN")
						value = "Work On Radio Timing";
					else
						value = null;
					break;
				default:
					value = null;
					break;
			}
			return value;
		}
	}

	// 支持27dBm
	public class E32TTL500_typedef : Module
	{
		/// <summary>
		/// Settings store for this class; as in the two classes above, method arguments named Param
		/// shadow it, so the methods use this.Param.
		/// </summary>
		E32_Parameter Param = new E32_Parameter();

		private string Freq_string_CN = "信道CH:0 - 31  对应频率:410MHz + CH*1MHz";
		private string Freq_string_EN = "Channel:0 - 31  Frequency:410MHz + CH*1MHz";
		private string ADDR_string_CN = "地址AD: 0 - 0xFFFF";
		private string ADDR_string_EN = "Address: 0 - 0xFFFF";

		public E32TTL500_typedef()
		{
			this.Preset_Param = new byte[] { 0xC0, 0x00, 0x00, 0x1A, 0x17, 0x44 }; // 默认参数

			this.Air_Rate_enum = new string[] { "0.3Kbps", "1.2Kbps", "2.4Kbps", "4.8Kbps", "9.6Kbps", "19.2Kbps", "19.2Kbps", "19.2Kbps" };
			// These labels start 3 dB below those of E32TTL1W_typedef: PA_level 0 is 27dBm and 3
			// is 18dBm.
			this.PA_Level_enum = new string[] { "27dBm", "24dBm", "21dBm", "18dBm" };
			this.WOR_enum = new string[] { "250ms", "500ms", "750ms", "1000ms", "1250ms", "1500ms", "1750ms", "2000ms" };

			this.Name = "E32";
			this.ID = 50;
			// Additional 27 again equals the dBm of the first power label.
			this.Additional = 27;
			this.Freq_base = 410;
			this.Freq_step = 1000;
		}

		public override void Write_Param(uint[] Param)
		{
			this.Param.SPED.UART_Baud = (byte)Param[(int)Param_string.UartRate];
			this.Param.SPED.Parity = (byte)Param[(int)Param_string.Parity];

			// Channel clamp: any value of 33 or more becomes 32, both here and in the caller's
			// array.
			if (Param[(int)Param_string.Channel] > 32)
			{
				Param[(int)Param_string.Channel] = 32; // 最大频率对应0x20
			}
			this.Param.CHAN = (byte)Param[(int)Param_string.Channel];
			if (Param[(int)Param_string.Addr] > 65535)
			{
				Param[(int)Param_string.Addr] = 65535;
			}

			// High and low address bytes: 65535 gives 0xFF and 0xFF, and 256 gives 0x01 and 0x00.
			this.Param.ADDH = (byte)(Param[(int)Param_string.Addr] >> 8);
			this.Param.ADDL = (byte)(Param[(int)Param_string.Addr] & 0xff);
			this.Param.SPED.Air_rate = (byte)Param[(int)Param_string.AirRate];
			this.Param.OPTION.PA_level = (byte)Param[(int)Param_string.Power];
			this.Param.OPTION.IO_mode = (byte)Param[(int)Param_string.IO];
			this.Param.OPTION.FEC_enable = (byte)Param[(int)Param_string.FEC];
			this.Param.OPTION.Fixed_enable = (byte)Param[(int)Param_string.Mode];
			this.Param.OPTION.WOR_timing = (byte)Param[(int)Param_string.WOR];
		}

		public override byte[] Convert_from_Parameter_to_Bytes()
		{
			// A fresh array is made on each call, so a caller can keep or change it without
			// touching Param.
			return new byte[6] { 0xC0, Param.ADDH, Param.ADDL, Param.SPED.Get_value(), Param.CHAN, Param.OPTION.Get_value() };
		}

		public override void Convert_from_Bytes_to_Parameter(byte[] buffer)
		{
			Param.Convert_from_Bytes_to_Parameter(buffer);
		}

		public override string Get_Freq_String(string language)
		{
			if (language == "CN")
			{
				return this.Freq_string_CN;
			}
			else if (language == "EN")
			{
				return this.Freq_string_EN;
			}
			return null;
		}

		public override string Get_ADDR_String(string language)
		{
			if (language == "CN")
			{
				return this.ADDR_string_CN;
			}
			else if (language == "EN")
			{
				return this.ADDR_string_EN;
			}
			return null;
		}

		public override string Get_Param_Now()
		{
			return "0x" + Convert.ToString(Param.ADDH, 16) + ", " + "0x" + Convert.ToString(Param.ADDL, 16)
						+ ", " + "0x" + Convert.ToString(Param.SPED.Get_value(), 16) + ", " + "0x" + Convert.ToString(Param.CHAN, 16)
						+ ", " + "0x" + Convert.ToString(Param.OPTION.Get_value(), 16);
		}

		public override string Get_Freq_Now()
		{
			// Channel 0 gives 410.0MHz and channel 31 gives 441.0MHz.
			return (Param.CHAN * this.Freq_step / 1000.0 + this.Freq_base).ToString("f1") + "MHz";
		}
 
		/// <summary>
		/// Returns null only for an unknown Param_string member, or for a language other than "CN"
		/// or "EN" on FEC, IO and Mode.
		/// </summary>
		public override string Get_Param_String(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{
				case Param_string.Addr:
					value = Convert.ToString(this.Param.ADDH << 8 | this.Param.ADDL, 10);
					break;
				case Param_string.AirRate:
					value = this.Air_Rate_enum[this.Param.SPED.Air_rate];
					break;
				case Param_string.Channel:
					value = Convert.ToString(this.Param.CHAN);
					break;
				case Param_string.FEC:
					if (language == "CN")
						value = FEC_enum_CN[this.Param.OPTION.FEC_enable];
					else if (language == "EN")
						value = FEC_enum_EN[this.Param.OPTION.FEC_enable];
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
						value = IO_mode_enum_CN[this.Param.OPTION.IO_mode];
					else if (language == "EN")
						value = IO_mode_enum_EN[this.Param.OPTION.IO_mode];
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = Fixed_enum_CN[this.Param.OPTION.Fixed_enable];
					else if (language == "EN")
						value = Fixed_enum_EN[this.Param.OPTION.Fixed_enable];
					else
						value = null;
					break;
				case Param_string.Parity:
					// The parity label comes straight from Uart_Parity_enum, while Get_Param_TXB
					// maps the same code by hand.
					value = Uart_Parity_enum[this.Param.SPED.Parity];
					break;
				case Param_string.Power:
					value = this.PA_Level_enum[this.Param.OPTION.PA_level];
					break;
				case Param_string.UartRate:
					value = this.Uart_Rate_enum[this.Param.SPED.UART_Baud];
					break;
				case Param_string.WOR:
					value = this.WOR_enum[this.Param.OPTION.WOR_timing];
					break;
				default:
					value = null;
					break;
			}
			return value;
		}


		/// <summary>
		/// An unknown language gives null in every branch, and so does an unknown member through
		/// default.
		/// </summary>
		public override string Get_Param_TXB(Param_string Param, string language)
		{
			string value;
			switch (Param)
			{

				case Param_string.Addr:
					if (language == "CN")
						value = "10进制";
					else if (language == "EN")
						value = "Decimal Format";
					else
						value = null;
					break;
				case Param_string.AirRate:
					if (language == "CN")
						value = "数据在空中传输的速率";
					else if (language == "EN")
						value = "Data rate in the air";
					else
						value = null;
					break;
				case Param_string.Channel:
					if (language == "CN")
						value = "不同信道对应不同频率,10进制";
					else if (language == "EN")
						value = "Carrier Frequency,Decimal";
					else
						value = null;
					break;
				case Param_string.FEC:
					if (language == "CN")
						value = "前向纠错算法";
					else if (language == "EN")
						value = "Forward Error Correction";
					else
						value = null;
					break;
				case Param_string.IO:
					if (language == "CN")
					{
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "开漏,浮空"; }
						else
						{ value = "推挽,上拉"; }
					}
					else if (language == "EN")
					{
						if (this.Param.OPTION.IO_mode == 0)
						{ value = "OpenDrain,Floating"; }
						else
						{ value = "PushPull,PullUp"; }
					}
					else
						value = null;
					break;
				case Param_string.Mode:
					if (language == "CN")
						value = "透传或定点";
					else if (language == "EN")
						value = "Open FixedMode or not";
					else
						value = null;
					break;
				case Param_string.Parity:
					if (language == "CN")
					{
						// As in the other classes, 0 and 3 mean no parity, 1 odd and 2 even.
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "无奇偶校验"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "奇校验"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "偶校验"; }
						else
						{ value = null; }
					}
					else if (language == "EN")
					{
						if (this.Param.SPED.Parity == 0 || this.Param.SPED.Parity == 3)
						{ value = "None Parity"; }
						else if (this.Param.SPED.Parity == 1)
						{ value = "Odd Parity"; }
						else if (this.Param.SPED.Parity == 2)
						{ value = "Even Parity"; }
						else
						{ value = null; }
					}
					else
						value = null;
					break;
				case Param_string.Power:
					if (language == "CN")
						value = "模块发射功率";
					else if (language == "EN")
						value = "RF Output Power";
					else
						value = null;
					break;
				case Param_string.UartRate:
					if (language == "CN")
						value = "串口波特率";
					else if (language == "EN")
						value = "Uart BaudRate";
					else
						value = null;
					break;
				case Param_string.WOR:
					if (language == "CN")
						value = "无线唤醒时间";
					else if (language == "EN")
						value = "Work On Radio Timing";
					else
						value = null;
					break;
				default:
					value = null;
					break;
			}
			return value;
		}
	}
#endregion
}
