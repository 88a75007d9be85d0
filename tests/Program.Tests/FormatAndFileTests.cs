/*
 * Checks the hex and BCD conversions, the receive ring buffer, the settings export and import
 * chain, and the debug record file writer. The tests share static fields such as UtilParam.sr,
 * cntDebugRec and MaxcntDebugRec, which is why the assembly attribute turns off parallel test
 * runs.
 */
using MiniDtu_Pro.Common;
using MiniDtu_Pro.Entity.ConEntity;
using MiniDtu_Pro.Entity.Queue;
using MiniDtu_Pro.Tool;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormatAndFileTests
{
    [Fact]
    public void HexSendingConvertsTextToBytesAndBack()
    {
        // Spaces between pairs and lowercase digits are accepted, so "2e" gives 0x2E.
        byte[] bytes = FormatConvert.StrToHexByte("68 4A 52 00 2e");
        Assert.Equal(new byte[] { 0x68, 0x4A, 0x52, 0x00, 0x2E }, bytes);
        // The trimmed form writes uppercase pairs, each followed by a space, including the last.
        // The plain form takes only the first count bytes, here 3, with no separators.
        Assert.Equal("68 4A 52 00 2E ", FormatConvert.ByteToHexStrTrim(bytes, bytes.Length));
        Assert.Equal("684A52", FormatConvert.ByteToHexStr(bytes, 3));
        // Three digits leave half a pair, which throws.
        Assert.Throws<System.FormatException>(() => FormatConvert.StrToHexByte("ABC"));
    }

    [Fact]
    public void HexTextAndSignedMeterValuesDecodeToWhatWasEncoded()
    {
        // The output is lowercase pairs with no separators: A, newline, B and tab become 41 0a 42
        // 09.
        string hex = FormatConvert.ToHex("A\nB\t", "utf-8", false);
        Assert.Equal("410a4209", hex);
        Assert.Equal("A\nB\t", FormatConvert.UnHex(hex, "utf-8"));

        // digits 12 34 56, lowest pair first, each byte 0x33 higher on the wire
        Assert.Equal(12.3456m, FormatConvert.BCDToFloat_P(new byte[] { 0x89, 0x67, 0x45 }, 0, 1));
        // The sign sits in the top bit of the highest byte. 0xC5 minus 0x33 is 0x92; its bit 0x80
        // makes the value negative and leaves 0x12 as the digits.
        Assert.Equal(-12.3456m, FormatConvert.BCDToFloat_P(new byte[] { 0x89, 0x67, 0xC5 }, 0, 1));
    }

    [Fact]
    public void ReceiveRingBufferKeepsOrderAcrossTheWrapAndDropsTheOldestWhenFull()
    {
        RingBufferRev ring = new RingBufferRev(4);
        ring.Enqueue(1); ring.Enqueue(2); ring.Enqueue(3);
        Assert.Equal(1, ring.Dequeue());
        Assert.Equal(2, ring.Dequeue());
        ring.Enqueue(4); ring.Enqueue(5);
        Assert.Equal(new byte[] { 3, 4, 5 }, ring.GetAllData());
        // Four slots hold at most three bytes. GetAllData left 3, 4 and 5 in place, so adding 6
        // drops the oldest byte, 3, and Count stays 3.
        ring.Enqueue(6);
        Assert.Equal(3, ring.Count);
        Assert.Equal(new byte[] { 4, 5, 6 }, new[] { ring.Dequeue(), ring.Dequeue(), ring.Dequeue() });
        Assert.Throws<System.InvalidOperationException>(() => ring.Dequeue());
    }

    [Fact]
    public void SettingsFileRoundTripsThroughTheExportAndImportChain()
    {
        DevEntity dev = new DevEntity();
        // The non-ASCII topic checks that multi-byte text survives the byte round trip.
        dev.channelEntityArr[2].mqttEntity.MQTTSUBTP_arr[3].theme = "dtu/上行";
        dev.aPN.accessPoint = "cmiot";
        dev.poll.pollChild[0] = new PollChild { Id = "1", Enable = "ON", Key = "t1" };

        // exportSet_m: object -> bytes -> hex text
        byte[] dataByte = Util.ObjectToBytes(dev);
        string hexStr = FormatConvert.ByteToHexStr(dataByte, dataByte.Length);
        // ImportSet_m: hex text -> pairs -> bytes -> object
        string[] pairs = Util.SplitByLen(hexStr, 2);
        byte[] read = new byte[pairs.Length];
        for (int i = 0; i < pairs.Length; i++)
        {
            // Each two-character pair parses to a one-byte array.
            read[i] = FormatConvert.StrToHexByte(pairs[i])[0];
        }
        DevEntity back = (DevEntity)Util.BytesToObject(read);

        Assert.Equal("dtu/上行", back.channelEntityArr[2].mqttEntity.MQTTSUBTP_arr[3].theme);
        Assert.Equal("cmiot", back.aPN.accessPoint);
        Assert.Equal("t1", back.poll.pollChild[0].Key);
        // Slots that were not set before export come back null.
        Assert.Null(back.poll.pollChild[1]);
        Assert.Equal(new[] { "AB", "CD", "E" }, Util.SplitByLen("ABCDE", 2));
    }

    [Fact]
    public void DebugRecordFileWriteReportsFailureAndTheLineLimit()
    {
        UtilParam.sr = null;
        // With no writer, WriteLine throws inside the try, and the catch reports the failure as
        // true.
        Assert.True(UIUtil.WriteDebugRecToFile("lost"));

        UtilParam.sr = new StreamWriter(new MemoryStream());
        int max = UtilParam.MaxcntDebugRec;
        try
        {
            UtilParam.cntDebugRec = 0;
            UtilParam.MaxcntDebugRec = 2;
            Assert.False(UIUtil.WriteDebugRecToFile("one"));
            // With the limit at 2, the first line brings the count to 1 and returns false. The
            // second reaches 2, returns true and resets the count to 0.
            Assert.True(UIUtil.WriteDebugRecToFile("two"));
        }
        finally
        {
            // The limit and the writer are static, so they are put back for the other tests.
            UtilParam.MaxcntDebugRec = max;
            UtilParam.sr = null;
        }
    }
}
