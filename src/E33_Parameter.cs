/*
 * Holds the E33 address, channel and SPED and OPTION sub-fields, decoded from a read-back buffer
 * of at least six bytes with buffer[0] skipped.
 */
namespace RF_Setting
{
    /// <summary>
    /// 定义了E33的模块参数的结构体
    /// </summary>
    public class E33_Parameter
    {
        /// <summary>
        /// 地址高八位
        /// </summary>
        public byte ADDH;

        /// <summary>
        /// 地址低八位
        /// </summary>
        public byte ADDL;

        /// <summary>
        /// 信道
        /// </summary>
        public byte CHAN;

        /// <summary>
        /// 新建的SPED结构体
        /// </summary>
        public E33_SPED_typedef SPED = new E33_SPED_typedef();

        /// <summary>
        /// 新建的OPTION结构体
        /// </summary>
        public E33_OPTION_typedef OPTION = new E33_OPTION_typedef();


        /// <summary>
        /// 将模块参数从byte转换成结构体
        /// </summary>
        /// <param name="buffer">读回的数组</param>
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADDH = buffer[1];
            this.ADDL = buffer[2];
            this.SPED.Parity = (byte)((buffer[3] >> 6) & 3);
            this.SPED.UART_Baud = (byte)((buffer[3] >> 3) & 7);
            // Only two air-rate bits are kept, matching the four rates, so bit 2 of the SPED byte
            // is dropped.
            this.SPED.Air_rate = (byte)(buffer[3] & 3);
            this.CHAN = buffer[4];
            this.OPTION.Fixed_enable = (byte)((buffer[5] >> 7) & 1);
            this.OPTION.IO_mode = (byte)((buffer[5] >> 6) & 1);
            this.OPTION.WOR_timing = (byte)((buffer[5] >> 3) & 7);
            // Power takes bits 2–0 (0–7). There is no FEC bit in this OPTION layout.
            this.OPTION.PA_level = (byte)(buffer[5] & 7);
        }
    }
}
