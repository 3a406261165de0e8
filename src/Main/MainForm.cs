/*
 * Builds a window that lists each Module subclass in the assembly and shows that module's twelve
 * parameters in drop-down or number boxes. It reads and writes parameter frames through
 * DataInterface. Choosing a model or language calls Fill, which reloads the drop-down lists and
 * labels and then shows the module's preset bytes. Read and Write both discard pending input, send
 * bytes, wait, and pass the read result and buffer to Show_Answer. Show_Answer decodes the buffer
 * back into the selected module and redraws the boxes. That selected Module instance is the shared
 * state, and both decoding and Write change its parameters.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace RF_Setting
{
    /// <summary>
    /// 主窗口: 选择模块与语言, 打开串口, 读写模块参数
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Modules are sorted by type name and added to Model_box in this order, so Fill can use
        /// Model_box.SelectedIndex directly as an index into this array.
        /// </summary>
        public Module[] Modules = typeof(Module).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Module))).OrderBy(t => t.Name).Select(t => (Module)Activator.CreateInstance(t)).ToArray();
        public ComboBox Model_box = new ComboBox(), Language_box = new ComboBox();
        public TextBox Port_box = new TextBox();
        public Button Open_button = new Button(), Read_button = new Button(), Write_button = new Button(), Default_button = new Button();
        public Control[] Param_box = new Control[12];                                   //按Module.Param_string排列, 下拉框或数字框
        public Label[] Param_label = new Label[12];
        public Label Freq_label = new Label(), Addr_label = new Label(), Status_label = new Label();
        public ToolTip Tip = new ToolTip();
        internal DataInterface Port = new DataInterface();
        Module module;

        public MainForm()
        {
            Text = "RF_Setting";
            ClientSize = new System.Drawing.Size(640, 480);
            Model_box.DropDownStyle = Language_box.DropDownStyle = ComboBoxStyle.DropDownList;
            Model_box.Items.AddRange(Modules.Select(m => m.GetType().Name).ToArray());
            Language_box.Items.AddRange(new object[] { "CN", "EN" });
            Place(Model_box, 10, 10, 200); Place(Language_box, 220, 10, 60); Place(Port_box, 290, 10, 140); Place(Open_button, 440, 10, 90);
            for (int i = 0; i < 12; i++)
            {
                // Only Channel, Addr and Reserved1 get number boxes. Every other slot is a
                // drop-down list, and Write sends its selected index as the value.
                bool number = i == (int)Module.Param_string.Channel || i == (int)Module.Param_string.Addr || i == (int)Module.Param_string.Reserved1;
                Param_box[i] = number ? (Control)new Number_box { Maximum = uint.MaxValue } : new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                Param_label[i] = new Label { Text = ((Module.Param_string)i).ToString() };
                Place(Param_label[i], 10, 45 + 30 * i, 100); Place(Param_box[i], 110, 45 + 30 * i, 220);
            }
            // The frequency and address labels sit on the same rows as the Channel and Addr boxes,
            // to their right.
            Place(Freq_label, 340, 45 + 30 * (int)Module.Param_string.Channel, 290); Place(Addr_label, 340, 45 + 30 * (int)Module.Param_string.Addr, 290);
            Place(Read_button, 340, 405, 90); Place(Write_button, 440, 405, 90); Place(Default_button, 540, 405, 90); Place(Status_label, 10, 445, 620);
            Open_button.Text = "Open"; Read_button.Text = "Read"; Write_button.Text = "Write"; Default_button.Text = "Default";
            Model_box.SelectedIndexChanged += (s, e) => Fill();
            Language_box.SelectedIndexChanged += (s, e) => Fill();
            // The button closes the port if it is open, otherwise it opens the port named in
            // Port_box. The caption then follows the real IsOpen state, so a failed open leaves it
            // reading "Open".
            Open_button.Click += (s, e) => { if (Port.IsOpen()) Port.Close(); else Port.Open(Port_box.Text); Open_button.Text = Port.IsOpen() ? "Close" : "Open"; };
            Read_button.Click += (s, e) => Read();
            Write_button.Click += (s, e) => Write();
            Default_button.Click += (s, e) => Show_Default();
            // The language is set first, so the Fill it triggers returns early at the model check.
            // The model change then runs Fill with "CN" already selected.
            Language_box.SelectedIndex = 0;
            Model_box.SelectedIndex = 0;
        }

        void Place(Control control, int x, int y, int width)
        {
            // The control keeps its own default height; only position and width are set.
            control.SetBounds(x, y, width, control.Height);
            Controls.Add(control);
        }

        string Language { get { return Language_box.Text; } }

        void Fill()                                                                     //按所选模块与语言填充界面
        {
            // This guard covers the language change made in the constructor before any model is
            // selected.
            if (Model_box.SelectedIndex < 0) return;
            module = Modules[Model_box.SelectedIndex];
            bool cn = Language == "CN";
            // The arrays follow Param_string order. Null entries are expected at the number-box
            // slots, and the loop below skips those slots, so AddRange never receives them.
            string[][] lists = { module.Uart_Rate_enum, module.Uart_Parity_enum, null, null, module.Air_Rate_enum, module.PA_Level_enum,
                cn ? module.IO_mode_enum_CN : module.IO_mode_enum_EN, cn ? module.FEC_enum_CN : module.FEC_enum_EN,
                cn ? module.Fixed_enum_CN : module.Fixed_enum_EN, module.WOR_enum, null, cn ? module.Reserved2_enum_CN : module.Reserved2_enum_EN };
            for (int i = 0; i < 12; i++)
            {
                ComboBox box = Param_box[i] as ComboBox;
                if (box == null) continue;
                box.Items.Clear();
                box.Items.AddRange(lists[i]);
            }
            Param_label[(int)Module.Param_string.Reserved1].Text = cn ? module.Reserved1_lable_CN : module.Reserved1_lable_EN;
            Param_label[(int)Module.Param_string.Reserved2].Text = cn ? module.Reserved2_lable_CN : module.Reserved2_lable_EN;
            // The chained assignment hides or shows the label and its box together, depending on
            // whether the module uses the field.
            Param_label[(int)Module.Param_string.Reserved1].Visible = Param_box[(int)Module.Param_string.Reserved1].Visible = module.Is_Reserved1_used;
            Param_label[(int)Module.Param_string.Reserved2].Visible = Param_box[(int)Module.Param_string.Reserved2].Visible = module.Is_Reserved2_used;
            Freq_label.Text = module.Get_Freq_String(Language);
            Addr_label.Text = module.Get_ADDR_String(Language);
            // Changing the model or language resets the shown values to the preset, so unsent
            // edits are lost.
            Show_Default();
        }

        void Show_Default()                                                             //显示模块默认参数
        {
            // The module's current parameters are overwritten by its preset bytes before they are
            // shown.
            module.Convert_from_Bytes_to_Parameter(module.Preset_Param);
            Show_Param();
        }

        void Show_Param()                                                               //显示模块当前参数
        {
            for (int i = 0; i < 12; i++)
            {
                Module.Param_string param = (Module.Param_string)i;
                string text = module.Get_Param_String(param, Language);
                ComboBox box = Param_box[i] as ComboBox;
                if (box != null)
                    box.SelectedIndex = text == null ? -1 : box.Items.IndexOf(text);
                else
                {
                    NumericUpDown number = (NumericUpDown)Param_box[i];
                    // Hex mode depends on the English tooltip text, whatever language is shown. If
                    // that text contains "Hex", the text "1F" is parsed as 31; a null tooltip
                    // counts as decimal.
                    number.Hexadecimal = (module.Get_Param_TXB(param, "EN") ?? "").Contains("Hex");
                    number.Value = Convert.ToUInt32(text, number.Hexadecimal ? 16 : 10);
                }
                Tip.SetToolTip(Param_box[i], module.Get_Param_TXB(param, Language));
            }
            Status_label.Text = module.Get_Param_Now() + "    " + module.Get_Freq_Now();
        }

        void Read()                                                                     //读取模块参数与版本
        {
            // The expected reply is the parameter block plus four bytes. For example, a 6-byte
            // preset gives length 10.
            byte length = (byte)(module.Preset_Param.Length + 4);
            byte[] buffer = new byte[length];
            // Discarding first keeps stale input from being taken as the reply.
            Port.Discard_data();
            Port.Write_data(new byte[] { 0xC1, 0xC1, 0xC1 }, 3);
            Port.Write_data(new byte[] { 0xC3, 0xC3, 0xC3 }, 3);
            Port.Wait_timeout(length);
            // Read_data's return value is passed directly as the result code for Show_Answer.
            Show_Answer(Port.Read_data(ref buffer, length), buffer);
        }

        void Write()                                                                    //写入界面参数, 显示模块应答
        {
            uint[] param = new uint[12];
            for (int i = 0; i < 12; i++)
            {
                ComboBox box = Param_box[i] as ComboBox;
                // Setting the text to empty and back makes the box parse the shown text before
                // Value is read.
                if (box == null) { string shown = Param_box[i].Text; Param_box[i].Text = ""; Param_box[i].Text = shown; }    //Mono: 按所显示的数字取值
                // A drop-down with nothing selected (-1) is sent as 0.
                param[i] = box != null ? (uint)Math.Max(box.SelectedIndex, 0) : (uint)((NumericUpDown)Param_box[i]).Value;
            }
            module.Write_Param(param);
            byte[] frame = module.Convert_from_Parameter_to_Bytes();
            byte[] buffer = new byte[frame.Length];
            Port.Discard_data();
            Port.Write_data(frame, (byte)frame.Length);
            Port.Wait_timeout((byte)frame.Length);
            // A full read of 2 becomes result 1, so the reply is decoded as parameters only and no
            // ID or version bytes are looked for. Any other result is reported as no answer.
            Show_Answer(Port.Read_data(ref buffer, (byte)frame.Length) == 2 ? (byte)1 : (byte)0, buffer);
        }

        void Show_Answer(byte result, byte[] buffer)                                   //2: 参数与版本, 1: 仅参数, 0: 无应答
        {
            if (result == 0)
            {
                Status_label.Text = Language == "CN" ? "模块无应答" : "The module did not answer";
                return;
            }
            // The reply replaces the module's current parameters, which are then redisplayed.
            module.Convert_from_Bytes_to_Parameter(buffer);
            Show_Param();
            // With a 6-byte preset, ID, version and additional are taken from buffer[7], [8] and
            // [9]. Convert.ToString with base 16 does not pad, so 10 prints as "0xa".
            int n = module.Preset_Param.Length;
            if (result == 2)
                Status_label.Text += "    ID: 0x" + Convert.ToString(buffer[n + 1], 16) + ", Version: 0x" + Convert.ToString(buffer[n + 2], 16) + ", Additional: 0x" + Convert.ToString(buffer[n + 3], 16);
        }

        class Number_box : NumericUpDown                                                //数字框: 十六进制时按无符号32位数取所输入的值
        {
            /// <summary>
            /// In hex mode, typed text is first parsed as an unsigned 32-bit hex number and stored
            /// directly in Value. Base validation runs only when that parse does not apply.
            /// </summary>
            protected override void UpdateEditText() { Take_hex(); base.UpdateEditText(); }
            protected override void ValidateEditText() { if (!Take_hex()) base.ValidateEditText(); }
            bool Take_hex()
            {
                uint hex;
                // Take_hex acts only after a user edit in hex mode with valid hex text; for
                // example "FFFFFFFF" becomes 4294967295, which equals Maximum.
                if (!UserEdit || !Hexadecimal || !uint.TryParse(Text, System.Globalization.NumberStyles.HexNumber, null, out hex)) return false;
                // UserEdit is cleared before Value is set, so the UpdateEditText that setting
                // Value triggers does not parse the text again.
                UserEdit = false;
                Value = hex;
                return true;
            }
        }
    }
}
