namespace RF_Setting
{
    /// <summary>
    /// 定义了E33的OPTION的结构
    /// </summary>
    public class E33_OPTION_typedef
    {
        /// <summary>
        /// 定点使能
        /// </summary>
        public byte Fixed_enable;

        /// <summary>
        /// TXD和AUX引脚工作模式
        /// </summary>
        public byte IO_mode;

        /// <summary>
        /// 无线唤醒时间
        /// </summary>
        public byte WOR_timing;

        /// <summary>
        /// 发射功率
        /// </summary>
        public byte PA_level;

        /// <summary>
        /// 返回OPTION参数的byte
        /// </summary>
        /// <returns>OPTION参数的byte</returns>
        public byte Get_value()
        {
            // There is no FEC bit here, so PA_level takes bits 2-0 (0-7). Fields are added, so
            // out-of-range values corrupt neighbours. For example, 1,0,2,3 gives 0x93.
            return (byte)((Fixed_enable << 7) + (IO_mode << 6) + (WOR_timing << 3) + PA_level);
        }
    }
}
