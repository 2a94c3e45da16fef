/*
 * Decodes Ascii85 text into bytes. Each group of five characters in '!'..'u' becomes one
 * big-endian 32-bit value, written as four bytes. A 'z' at a group boundary stands for four zero
 * bytes. A short final group is padded, and its extra bytes are then dropped. Decode builds each
 * group's value and hands it to WriteTuple.
 */
using System;
using System.IO;
using System.Timers;
using System.Xml.XPath;
using System.Net.Sockets;
using System.Net.NetworkInformation;

internal static class Ascii85Decoder
{
    /// <summary>
    /// Place values 85^4 down to 85^0, indexed by the character's position within its group.
    /// </summary>
    private static readonly uint[] powers = { 52200625u, 614125u, 7225u, 85u, 1u };

    public static byte[] Decode(string src)
    {
        if (src == null)
        {
            throw new Exception();
        }

        using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(src.Length * 4 / 5))
        {
            int num = 0;
            uint partialSum = 0u;
            string text = src;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // At a group boundary partialSum is 0, so this writes four zero bytes. Inside a
                // group, 'z' is above 'u' and fails the range check below.
                if (c == 'z' && num == 0)
                {
                    Ascii85Decoder.WriteTuple(memoryStream, partialSum, 0);
                }
                else
                {
                    if (c < '!' || c > 'u')
                    {
                        throw new Exception();
                    }
                    // A group above 2^32-1 throws OverflowException, for example one whose first
                    // character is 't' or 'u'.
                    checked
                    {
                        partialSum += (uint)(Ascii85Decoder.powers[num] * (c - '!'));
                        num++;
                        if (num == 5)
                        {
                            Ascii85Decoder.WriteTuple(memoryStream, partialSum, 0);
                            num = 0;
                            partialSum = 0u;
                        }
                    }
                }
            }
            // A single leftover character cannot encode any byte.
            if (num == 1)
            {
                throw new Exception();
            }
            if (num > 1)
            {
                // Fills the missing places with 84 ('u') so the kept bytes round correctly. With 2
                // leftover characters, padding is 3 and one byte is kept.
                for (int j = num; j < 5; j++)
                {
                    checked
                    {
                        partialSum += 84u * Ascii85Decoder.powers[j];
                    }
                }
                Ascii85Decoder.WriteTuple(memoryStream, partialSum, 5 - num);
            }
            return memoryStream.ToArray();
        }
    }

    /// <summary>
    /// Writes the high bytes first and stops early. Padding 3, 2 and 1 keeps 1, 2 and 3 bytes;
    /// padding 0 keeps all four.
    /// </summary>
    private static void WriteTuple(Stream stream, uint tuple, int padding)
    {
        stream.WriteByte((byte)(tuple >> 24));
        if (padding == 3)
        {
            return;
        }
        stream.WriteByte((byte)(tuple >> 16 & 255u));
        if (padding == 2)
        {
            return;
        }
        stream.WriteByte((byte)(tuple >> 8 & 255u));
        if (padding == 1)
        {
            return;
        }
        stream.WriteByte((byte)(tuple & 255u));
    }
}
