/*
 * Holds the E42 parameter layout. The speed byte uses the same bit positions as in E41, while the
 * option byte packs Fixed_enable, IO_mode and FEC_enable into bits 7, 6 and 5, with PA_level in
 * the low bits. E42_Parameter unpacks a 6-byte frame and skips byte 0.
 */
namespace RF_Setting
{      
    public class E42_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        public byte Get_value()
        {
            return (byte)((this.Parity << 6) | (this.UART_Baud << 3) | (this.Air_rate));
        }
    };
    public class E42_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte FEC_enable;
        public byte PA_level;
        public byte Get_value()
        {
            // With PA_level 0-3, bits 2-4 stay zero; for example, Fixed 1, IO 1 and PA 2 pack to
            // 0x80|0x40|0x02 = 0xC2.
            return (byte)((this.Fixed_enable << 7) | (this.IO_mode << 6) | (this.FEC_enable << 5) | (this.PA_level));
        }
    };
    public class E42_Parameter
    {
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;
        public E42_SPED_typedef SPED = new E42_SPED_typedef();
        public E42_OPTION_typedef OPTION = new E42_OPTION_typedef();
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3]) & 0x03);
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 6) & 0x01);
            OPTION.FEC_enable = (byte)((buffer[5] >> 5) & 0x01);
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }
    };
}
