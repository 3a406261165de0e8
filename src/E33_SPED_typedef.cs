namespace RF_Setting
{
    /// <summary>
    /// 定义了E33的SPED的结构
    /// </summary>
    public class E33_SPED_typedef
    {
        /// <summary>
        /// 校验位
        /// </summary>
        public byte Parity;

        /// <summary>
        /// 串口波特率
        /// </summary>
        public byte UART_Baud;

        /// <summary>
        /// 空中速率
        /// </summary>
        public byte Air_rate;

        /// <summary>
        /// 返回SPED参数的byte
        /// </summary>
        /// <returns>SPED参数的byte</returns>
        public byte Get_value()
        {
            // Parity must be 0-3 and baud 0-7, or the addition spills into other fields. For
            // example, 1,3,1 gives 0x59.
            return (byte)((Parity << 6) + (UART_Baud << 3) + Air_rate);
        }
    }
}
