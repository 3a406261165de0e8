/*
 * Checks that the FIFO keeps byte order when data runs past the end of its 256-byte buffer, limits
 * a read to what it holds, and empties on discard.
 */
using System.Linq;
using RF_Setting;
using Xunit;

public class FIFOTests
{
    [Fact]
    public void Bytes_come_out_in_order_across_the_end_of_the_buffer()
    {
        FIFO fifo = new FIFO(256);
        byte[] buffer = new byte[256];
        // Writing and then reading 250 bytes means the 12 bytes written next need 250 + 12 = 262
        // positions, which forces them round the end.
        fifo.FIFO_Write(new byte[250], 250);
        Assert.Equal(250, fifo.FIFO_Read(ref buffer, 250));
        byte[] data = Enumerable.Range(1, 12).Select(i => (byte)i).ToArray();
        fifo.FIFO_Write(data, 12);                                              // wraps past 256
        Assert.Equal(12, fifo.FIFO_GetSize());
        Assert.Equal(12, fifo.FIFO_Read(ref buffer, 20));                       // no more than it holds
        Assert.Equal(data, buffer.Take(12));
        fifo.FIFO_Write(data, 12);
        fifo.FIFO_Discard_All();
        Assert.Equal(0, fifo.FIFO_GetSize());
    }
}
