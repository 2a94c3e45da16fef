using System;
using Xunit;

public class DecoderTests
{
    [Theory]
    [InlineData("9jqo^", "4D616E20")]          // a full group gives four bytes, high byte first
    [InlineData("z9jqo^", "000000004D616E20")] // 'z' between groups stands for four zero bytes
    [InlineData("9jqo", "4D616E")]             // a short last group of n characters gives n-1 bytes
    [InlineData("9jq", "4D61")]
    [InlineData("", "")]
    public void DecodesGroups(string text, string hex)
    {
        Assert.Equal(hex, BitConverter.ToString(Ascii85Decoder.Decode(text)).Replace("-", ""));
    }

    [Theory]
    [InlineData("9j qo^", typeof(Exception))]          // whitespace is not skipped
    [InlineData("9jzo^", typeof(Exception))]           // 'z' inside a group is out of range
    [InlineData("9jqo^9", typeof(Exception))]          // a lone last character
    [InlineData(null, typeof(Exception))]
    [InlineData("s8W-\"", typeof(OverflowException))] // 2^32, one above the largest group
    public void RejectsBadInput(string text, Type error)
    {
        Assert.Throws(error, () => Ascii85Decoder.Decode(text));
    }
}
