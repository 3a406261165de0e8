/*
 * Packs parity into bits 7-6 and UART baud into bits 5-3 of one byte.
 */
using System;

namespace RF_Setting
{
    public class E39_SPED_typedef
    {
        public Byte Parity;
        public Byte UART_Baud;

        public Byte Get_value()
        {
            return (Byte)((Parity << 6) | (UART_Baud << 3));
        }
    }
}
