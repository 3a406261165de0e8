/*
 * Defines the bit layout of the E70 configuration bytes: the SPED, CHANLEN and OPTION classes each
 * pack their fields into one byte with Get_value, and E70_Parameter unpacks a device frame into
 * those fields with matching shifts and masks.
 */
namespace RF_Setting
{
    public class E70_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte WOR_mode;
        public byte Air_rate;
        public byte Get_value()
        {
            // Parts are shifted and added without masking, so an Air_rate of 8 would land in the
            // UART_Baud bits.
            return (byte)((Parity << 6) + (UART_Baud << 3) + Air_rate);
        }

    }


    public class E70_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte IO_mode;
        public byte PA_level;
        public byte Get_value()
        {
            return (byte)((Fixed_enable << 7) + (WOR_timing << 4) + (FEC_enable << 3) + (IO_mode << 2) + PA_level);
        }

    }


    public class E70_CHAN_typedef
    {
        public byte CHAN;
        public byte PACKAGE_length;
        public byte Get_value()
        {
            return (byte)((PACKAGE_length << 5) + CHAN);
        }

    }


    public class E70_Parameter
    {
        public E70_SPED_typedef SPED = new E70_SPED_typedef();
        public E70_CHAN_typedef CHANLEN = new E70_CHAN_typedef();
        public E70_OPTION_typedef OPTION = new E70_OPTION_typedef();

        public byte ADDH;
        public byte ADDL;

        /// <summary>
        /// Reads bytes 1 to 5 and ignores byte 0; masks keep each field within its width, e.g. 0x25
        /// at index 4 gives PACKAGE_length 1 and CHAN 5.
        /// </summary>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            ADDH = buffer[1];
            ADDL = buffer[2];

            SPED.Parity = (byte)((buffer[3] >> 6) & 0x03);
            SPED.UART_Baud = (byte)((buffer[3] >> 3) & 0x07);
            SPED.Air_rate = (byte)((buffer[3]) & 0x07);

            CHANLEN.PACKAGE_length = (byte)((buffer[4] >> 5) & 0x07);
            CHANLEN.CHAN = (byte)((buffer[4]) & 0x1F);

            OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 0x01);
            OPTION.WOR_timing = (byte)((buffer[5] >> 4) & 0x07);
            OPTION.FEC_enable = (byte)((buffer[5] >> 3) & 0x01);
            OPTION.IO_mode = (byte)((buffer[5] >> 2) & 0x01);
            OPTION.PA_level = (byte)((buffer[5]) & 0x03);
        }

    }
}
