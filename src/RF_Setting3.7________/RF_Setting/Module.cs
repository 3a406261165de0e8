namespace RF_Setting
{
	public abstract class Module
	{
		public enum Param_string
		{
			Addr,
			AirRate,
			Channel,
			FEC,
			IO,
			Mode,
			Parity,
			Power,
			UartRate,
			WOR,
			Reserved2
		}
		public string Name;
		public byte ID;
		public byte[] Preset_Param;
		public byte Additional;

		public string[] Uart_Parity_enum = new string[4] { "8N1", "8O1", "8E1", "8N1" };
		public string[] Uart_Rate_enum = new string[8] { "1200bps", "2400bps", "4800bps", "9600bps", "19.2Kbps", "38400bps", "57600bps", "115.2Kbps" };
		public string[] Air_Rate_enum; // 不同模块这个值不同，用new赋值
		public string[] PA_Level_enum;
		public string[] IO_mode_enum_CN = new string[2] { "TXD和RXD开漏输出\nAUX开漏输出", "TXD和RXD推挽输出\nAUX推挽输出" };
		public string[] IO_mode_enum_EN = new string[2] { "TXD and RXD OpenDrain Output\nAUX OpenDrain Output", "TXD and RXD PushPull Output\nAUX PushPull Output" };
		public string[] FEC_enum_CN = new string[2] { "FEC关闭", "FEC开启" };
		public string[] FEC_enum_EN = new string[2] { "Close FEC", "Open FEC" };
		public string[] Fixed_enum_CN = new string[2] { "透传模式", "定点模式" };
		public string[] Fixed_enum_EN = new string[2] { "Transparent Transmit", "Fixed Transmit" };
		public string[] WOR_enum;

		public uint Freq_step;
		public uint Freq_base;

		public abstract void Write_Param(uint[] Param);
		public abstract byte[] Convert_from_Parameter_to_Bytes();
		public abstract void Convert_from_Bytes_to_Parameter(byte[] buffer);
		public abstract string Get_Freq_String(string language);
		public abstract string Get_ADDR_String(string language);
		public abstract string Get_Param_Now();
		public abstract string Get_Freq_Now();
		public abstract string Get_Param_String(Param_string Param, string language);
		public abstract string Get_Param_TXB(Param_string Param, string language);
	}
}
