/*
 * Packs and unpacks the E34 setting bytes: Convert_from_Bytes_to_Parameter splits buffer bytes 1
 * to 5 into fields (byte 0 is not read), and each Get_value packs its fields back into one byte.
 */
namespace RF_Setting
{
	public class E34_SPED_typedef
	{
		public byte Parity;
		public byte UART_Baud;
		public byte Air_rate;

		public byte Get_value()
		{
			// Example: Parity 0, UART_Baud 3 and Air_rate 2 give 0x00 | 0x18 | 0x02 = 0x1A; the
			// fields are shifted without masking.
			return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | (this.Air_rate));
		}
	}

	public class E34_OPTION_typedef
	{
		public byte Fixed_enable;
		public byte IO_mode;
		public byte PA_level;

		public byte Get_value()
		{
			return (byte)((this.Fixed_enable << 7) | (this.IO_mode << 6) | (this.PA_level));
		}
	};

	public class E34_Parameter
	{
		public byte ReSend_times;
		public byte ADDH;
		public byte ADDL;
		public byte CHAN;
		public E34_SPED_typedef SPED = new E34_SPED_typedef();
		public E34_OPTION_typedef OPTION = new E34_OPTION_typedef();

		public void Convert_from_Bytes_to_Parameter(byte[] buffer)
		{
			this.ReSend_times = (byte)(buffer[1] >> 4); // 重发次数占4位
			// Byte 1 holds two fields: the high nibble is ReSend_times and the low nibble is ADDH,
			// so ADDH read here is 0 to 15.
			this.ADDH = (byte)(buffer[1] & 0x0F);
			this.ADDL = buffer[2];
			this.SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
			this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
			this.SPED.Air_rate = (byte)(buffer[3] & 0x03);
			this.CHAN = buffer[4];
			this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
			this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
			this.OPTION.PA_level = (byte)(buffer[5] & 0x03);
		}
	}
}
