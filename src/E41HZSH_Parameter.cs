/*
 * Holds four address bytes, a channel and SPED and OPTION objects for an E41 module. The decoder
 * needs a buffer of at least eight bytes and skips buffer[0].
 */
namespace RF_Setting
{
    public class E41HZSH_Parameter
    {
        public byte ADD0;
        public byte ADD1;
        public byte ADD2;
        public byte ADD3;
        public byte CHAN;


        /// <summary>  /// 将模块参数从byte转换成结构体  /// </summary>  /// <param name="buffer">读回的数组</param> 
        public void Convert_from_Bytes_to_Parameter(byte[] buffer)
        {
            this.ADD0 = buffer[1];
            this.ADD1 = buffer[2];
            this.ADD2 = buffer[3];
            this.ADD3 = buffer[4];
            this.SPED.Parity = (byte)((buffer[5] >> 6) & 3);
            this.SPED.UART_Baud = (byte)((buffer[5] >> 3) & 7);
            this.SPED.Air_rate = (byte)(buffer[5] & 3);
            this.CHAN = buffer[6];
            // The OPTION byte holds fixed mode in bit 7, WOR in bits 6–4, FEC in bit 3, IO in bit
            // 2 and power in bits 1–0.
            this.OPTION.Fixed_enable = (byte)((buffer[7] >> 7) & 1);
            this.OPTION.WOR_timing = (byte)((buffer[7] >> 4) & 7);
            this.OPTION.FEC_enable = (byte)((buffer[7] >> 3) & 1);
            this.OPTION.IO_mode = (byte)((buffer[7] >> 2) & 1);
            this.OPTION.PA_level = (byte)(buffer[7] & 3);
        }


        /// <summary>
        /// Field initializers run before any method call, so SPED and OPTION already exist when the
        /// decoder writes into them.
        /// </summary>
        public E41_SPED_typedef SPED = new E41_SPED_typedef();
        public E41_OPTION_typedef OPTION = new E41_OPTION_typedef();
    }
}
