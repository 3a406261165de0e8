/*
 * Packs the IO mode into bit 6 and the power level into the low bits of one byte.
 */
using System;

namespace RF_Setting
{
    public class E39_OPTION_typedef
    {
        public Byte IO_mode;
        public Byte PA_level;

        public Byte Get_value()
        {
            return (Byte)((IO_mode << 6) | PA_level);
        }
    }
}
