/*
 * Packs two configuration bytes from fields: SPED puts Parity in bits 7-6, UART_Baud in 5-3,
 * Air_rate in 2-0; OPTION fills bit 7 down with Fixed_enable, IO_mode, WOR_timing, FEC_enable,
 * PA_level; no masking.
 */
using System.Windows.Forms;



namespace RF_Setting
{
    public class E54_SPED_typedef
    {
        public byte Parity;
        public byte UART_Baud;
        public byte Air_rate;
        public byte Get_value()
        {
            return (byte)(Parity << 6 | UART_Baud << 3 | Air_rate);
        }
    }
    public class E54_OPTION_typedef
    {
        public byte Fixed_enable;
        public byte IO_mode;
        public byte WOR_timing;
        public byte FEC_enable;
        public byte PA_level;
        public byte Get_value()
        {
            return (byte)(Fixed_enable << 7 | IO_mode << 6 | WOR_timing << 3 | FEC_enable << 2 | PA_level);
        }

    }
}
