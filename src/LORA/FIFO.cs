/*
 * Byte ring buffer with separate write and read indices. FIFO_Write advances next_in and FIFO_Read
 * advances next_out, each wrapping to 0 at FIFOBufMax, and equal indices mean empty. The stored
 * size is derived from the gap between the two indices.
 */
using System;

namespace RF_Setting
{
    class FIFO
    {
        public FIFO(UInt16 bufmax)
        {
            next_in = 0;
            next_out = 0;
            FIFOBufMax = bufmax;
            FIFOBuf = new byte[bufmax];
        }
        public UInt16 next_in;
        public UInt16 next_out;

        private byte[] FIFOBuf;
        private UInt16 FIFOBufMax; 

        public UInt16 FIFO_GetSize()
        {
            // When next_in is behind next_out the data wraps. For example, capacity 256 with
            // next_in 10 and next_out 250 gives 10 + 256 - 250 = 16 bytes.
            if (next_in >= next_out)
            {
                return (UInt16)(next_in - next_out);
            }
            else
            {
                return (UInt16)(next_in + FIFOBufMax - next_out);
            }
        }
        public UInt16 FIFO_Read(ref byte[] outbuf, UInt16 len)
        {
            UInt16 i;

            // Stops early when the buffer empties and returns how many bytes were copied, which
            // may be fewer than len; outbuf needs room for len bytes.
            for (i = 0; i < len; i++)
            {
                if (next_out == next_in)
                {
                    break;
                }
                else
                {
                    outbuf[i] = FIFOBuf[next_out++];
                    if (next_out >= FIFOBufMax)
                    {
                        next_out = 0;
                    }
                }
            }
            return i;
        }

        public void FIFO_Write(byte[] inbuf, UInt16 len)
        {
            UInt16 i;
            for (i = 0; i < len; i++)
            {
                FIFOBuf[next_in++] = inbuf[i];
                if (next_in >= FIFOBufMax)
                {
                    next_in = 0;
                }
            }
        }


        public void FIFO_Discard_All()
        {
            next_out = next_in;                                                 //界面线程清空时只改动next_out, next_in由串口接收线程写入
        }
    }
}
