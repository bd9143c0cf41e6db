using System;
using System.IO;

/// <summary>
/// Bytes of one network frame, written or read in order. Shorts are big-endian (network order),
/// on both sides of the connection.
/// </summary>
public class ByteBuffer
{
    private MemoryStream stream;

    /// <summary>
    /// An empty buffer to write into.
    /// </summary>
    public ByteBuffer()
    {
        stream = new MemoryStream();
    }

    /// <summary>
    /// A buffer that reads the given bytes from the start.
    /// </summary>
    public ByteBuffer(byte[] data)
    {
        stream = new MemoryStream(data);
    }

    public void WriteShort(ushort v)
    {
        stream.WriteByte((byte)(v >> 8));
        stream.WriteByte((byte)v);
    }

    /// <summary>
    /// Writes the bytes as they are, with no length before them.
    /// </summary>
    public void WriteBytes(byte[] v)
    {
        stream.Write(v, 0, v.Length);
    }

    public ushort ReadShort()
    {
        int high = stream.ReadByte();
        int low = stream.ReadByte();
        if (low < 0)
        {
            throw new EndOfStreamException();
        }
        return (ushort)((high << 8) | low);
    }

    /// <summary>
    /// Reads every byte left.
    /// </summary>
    public byte[] ReadBytes()
    {
        byte[] rest = new byte[stream.Length - stream.Position];
        stream.ReadExactly(rest);
        return rest;
    }

    /// <summary>
    /// Everything the buffer holds.
    /// </summary>
    public byte[] ToBytes()
    {
        return stream.ToArray();
    }
}
