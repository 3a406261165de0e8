/*
 * Holds a radio module's settings: identity bytes, frequency base and step, and label arrays in CN
 * and EN variants for showing option values. Every virtual method here returns null or does
 * nothing. Any conversion between parameters and bytes, and any display string, therefore comes
 * only from a derived class that overrides them; on a plain Module they yield null.
 */
using System;

namespace RF_Setting
{
    public class Module
    {
        /// <summary>
        /// Selects which setting Get_Param_String and Get_Param_TXB describe.
        /// </summary>
        public enum Param_string{
            UartRate,
            Parity,
            Channel,
            Addr,
            AirRate,
            Power,
            IO,
            FEC,
            Mode,
            WOR,
            Reserved1,
            Reserved2,
        }
        public string Name="";
        public byte ID;
        public byte Version;
        public byte Additional;
        public byte CenterFreq;
        public ushort D_ID;
        public string[] Uart_Rate_enum = { "1200bps", "2400bps", "4800bps", "9600bps", "19200bps", "38400bps", "57600bps", "115200bps" };
        /// <summary>
        /// Has four entries, so index 0 and index 3 both display 8N1.
        /// </summary>
        public string[] Uart_Parity_enum = { "8N1", "8O1", "8E1","8N1" };
        /// <summary>
        /// Air_Rate_enum, PA_Level_enum and WOR_enum, like the reserved arrays, hold a single empty
        /// string in this class.
        /// </summary>
        public string[] Air_Rate_enum = { "" };
        public string[] PA_Level_enum = { "" };
        public string[] WOR_enum = { "" };
        /// <summary>
        /// Each _CN array pairs with the _EN array of the same setting; both have two entries, read
        /// as index 0 then index 1.
        /// </summary>
        public string[] FEC_enum_CN = { "关闭", "打开" };
        public string[] Fixed_enum_CN = { "透传", "定点" };
        public string[] IO_mode_enum_CN = { "开漏", "推挽" };
        public string Reserved1_lable_CN = "";
        public string Reserved2_lable_CN = "";
        public string[] Reserved1_enum_CN = { "" };
        public string[] Reserved2_enum_CN = { "" };
        public string[] FEC_enum_EN = { "Disable", "Enable" };
        public string[] Fixed_enum_EN = { "Disable", "Enable" };
        public string[] IO_mode_enum_EN = { "OpenDrain", "PushPull" };
        public string Reserved1_lable_EN = "";
        public string Reserved2_lable_EN = "";
        public string[] Reserved1_enum_EN = { "" };
        public string[] Reserved2_enum_EN = { "" };

        public byte[] Preset_Param;
        public double Freq_base;
        public ushort Freq_step;
        /// <summary>
        /// Both flags are false here, so the reserved settings stay off unless a derived class sets
        /// them.
        /// </summary>
        public bool Is_Reserved1_used = false;
        public bool Is_Reserved2_used = false;
        public virtual void Write_Param(uint[] Param) {
            return;
        }
        /// <summary>
        /// Returns null here, so a caller using the result must handle null for a plain Module.
        /// </summary>
        public virtual byte[] Convert_from_Parameter_to_Bytes() {
            return null;
        }
        public virtual void Convert_from_Bytes_to_Parameter(byte[] buffer) {
            return;
        }
        public virtual string Get_Freq_String(string language) {
            return null;
        }
        public virtual string Get_ADDR_String(string language) {
            return null;
        }
        public virtual string Get_Param_Now() { return null; }
        public virtual string Get_Freq_Now() { return null; }
        public virtual string Get_Param_String(Param_string Param, string language)
        {
            return null;
        }
        public virtual string Get_Param_TXB(Param_string Param, string language)
        {
            return null;
        }
    }
}
