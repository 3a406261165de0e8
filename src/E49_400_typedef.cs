/*
 * Settings types for another radio model: E49_400_SPED_typedef packs Parity, UART_Baud and
 * Air_rate into byte 3, E49_400_OPTION_typedef packs Fixed_enable and PA_level into byte 5, and
 * E49_400_Parameter unpacks bytes 1 to 5 of a received block into them.
 */
namespace RF_Setting
{
    public class E49_400_SPED_typedef
    {
        public byte UART_Baud;
        public byte Air_rate;
        public byte Parity;

        public byte Get_value()
        {
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }

    public class E49_400_OPTION_typedef
    {
        public byte PA_level;
        public byte Fixed_enable;

        public byte Get_value()
        {
            return (byte)(Fixed_enable << 7 | PA_level);
        }
    }

    public class E49_400_Parameter
    {
        public E49_400_SPED_typedef SPED = new E49_400_SPED_typedef();
        public E49_400_OPTION_typedef OPTION = new E49_400_OPTION_typedef();
        public byte ADDH;
        public byte ADDL;
        public byte CHAN;

        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];
            SPED.Parity = (byte)((buffer[3] & 0xc0) >> 6);
            SPED.UART_Baud = (byte)((buffer[3] & 0x38) >> 3);
            SPED.Air_rate = (byte)((buffer[3] & 0x07));
            CHAN = buffer[4];
            OPTION.Fixed_enable = (byte)((buffer[5] >> 7));
            // Bits 6-2 of byte 5 are discarded, since OPTION has no fields for them.
            OPTION.PA_level = (byte)((buffer[5] & 0x03));
        }
    }
}
