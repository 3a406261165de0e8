/*
 * Copies bytes arriving on a serial port into a 256-byte ring buffer, which callers then poll for
 * a reply. Open must succeed before Write_data sends anything. Wait_timeout spins on Data_to_read,
 * and Read_data then drains the buffer only when its size matches what the caller expects. A
 * Windows Forms timer ticking every 100 ms sets the wait limit.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
namespace RF_Setting
{
    class DataInterface
    {
        /// <summary>
        /// Counts timer ticks since Wait_timeout reset it; four ticks end the wait.
        /// </summary>
        private UInt16 timer_counter;
        private SerialPort serial_handler = new SerialPort();
        private Timer timer = new Timer();
        private FIFO RX_fifo = new FIFO(256);
        public DataInterface()
        {
            serial_handler.DataReceived += new SerialDataReceivedEventHandler(serial_handler_DataReceived);
            serial_handler.BaudRate = 9600;
            serial_handler.PortName = "COM1";
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }
        private void timer_Tick(object sender, EventArgs e)
        {

            timer_counter++;
        }
        public bool Open(string PortName)
        {
            // An empty port name falls back to COM1. A failed Open shows the exception text in a
            // message box and returns false instead of throwing.
            if (PortName == "")
            {
                PortName = "COM1";
            }
            serial_handler.PortName = PortName;
            try
            {
                serial_handler.Open();
            }
            catch (Exception e) { MessageBox.Show(e.Message); }
            return serial_handler.IsOpen;
        }
        public void Close()
        {
            if (serial_handler.IsOpen)
            {
                serial_handler.Close();
            }
        }
        public bool IsOpen()
        {
            return serial_handler.IsOpen;
        }
        /// <summary>
        /// Runs on the port's receive thread, or from Data_to_read under Mono with null event args,
        /// and moves every byte waiting in the driver into RX_fifo; in this code it is the only
        /// caller of FIFO_Write.
        /// </summary>
        private void serial_handler_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int count = serial_handler.BytesToRead;
            byte[] data = new byte[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = (byte)serial_handler.ReadByte();
            }
            RX_fifo.FIFO_Write(data, (UInt16)(data.Length));
        }
        public Boolean Write_data(byte[] data, byte length)
        {
            // Returns false without writing when the port is closed; otherwise sends length bytes
            // from the start of data.
            if (!serial_handler.IsOpen) { return false; }
            serial_handler.Write(data, 0, length);
            return true;
        }
        /// <summary>
        /// Returns 2 and copies all buffered bytes if exactly length bytes are held, 1 if exactly
        /// length-4 are held, else 0, leaving the buffer untouched. For example, length 10 with 6
        /// bytes buffered copies 6 bytes and returns 1. data must have room for the bytes copied.
        /// </summary>
        public byte Read_data(ref byte[] data, byte length) {
            UInt16 i = RX_fifo.FIFO_GetSize();
            if (i == length)
            {
                RX_fifo.FIFO_Read(ref data, i); return 2;
            }
            else if (i == (length - 4)) 
            {
                RX_fifo.FIFO_Read(ref data, i); return 1; 
            }
            else { return 0; }
        }
        public byte Data_to_read() {
            if (Type.GetType("Mono.Runtime") != null && serial_handler.IsOpen) { serial_handler_DataReceived(serial_handler, null); }   //Mono不触发DataReceived, 轮询时读入
            return (byte)(RX_fifo.FIFO_GetSize());
        }
        public void Discard_data() {
            RX_fifo.FIFO_Discard_All();
        }
        /// <summary>
        /// Pumps the message loop with Application.DoEvents so the UI-thread timer can tick.
        /// Returns true as soon as Bytes_to_read bytes are buffered, or after about four 100 ms
        /// ticks if at least Bytes_to_read-4 bytes arrived.
        /// </summary>
        public Boolean Wait_timeout(byte Bytes_to_read)
        {
            timer.Enabled = true;
            timer_counter = 0;
            while (timer_counter < 4)
            {
                Application.DoEvents();
                if (Data_to_read() >= Bytes_to_read)
                {
                    timer.Enabled = false;
                    return true;
                }
            }
            if (Data_to_read() >= Bytes_to_read - 4)
            {
                return true;
            }
            timer.Enabled = false;
            return false;
        }
    }
}
