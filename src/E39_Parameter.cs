/*
 * Holds one E39 configuration: two address bytes, a channel and two packed sub-records. It unpacks
 * a buffer from index 1 to 5, skipping index 0. Parity takes 2 bits, baud 3, IO mode 1 and power
 * 2, in the same bit layout that the sub-records' Get_value uses to pack them.
 */
using System;

namespace RF_Setting
{
    #region Param与参数数组相互转换
    public class E39_Parameter
    {
        public E39_SPED_typedef SPED = new E39_SPED_typedef();
        public Byte ADDH, ADDL, CHAN;
        public E39_OPTION_typedef OPTION = new E39_OPTION_typedef();
        /*********************
         * 字节数组转换为一个类
         * 完成参数设置
         * *******************/
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (Byte)((buffer[3]>>6)&0x03);
            this.SPED.UART_Baud = (Byte)((buffer[3]>>3)&0x07);

            this.CHAN = buffer[4];

            this.OPTION.IO_mode = (Byte)((buffer[5] >> 6) & 0x1);
            this.OPTION.PA_level = (Byte)(buffer[5] & 0x03);
        }
    }
    #endregion
}
