// Stand-in for the cut-down protobuf runtime's FieldCodec: how one element of a repeated field is read, written
// and sized. The NuGet package Google.Protobuf (alias gpb) does the encoding through the coded streams.
extern alias gpb;

using System;

namespace Google.Protobuf
{
    public static class FieldCodec
    {
        public static FieldCodec<int> ForInt32(uint tag)
        {
            return new FieldCodec<int>(tag, true, i => i.ReadInt32(), (o, v) => o.WriteInt32(v), CodedOutputStream.ComputeInt32Size);
        }

        public static FieldCodec<long> ForInt64(uint tag)
        {
            return new FieldCodec<long>(tag, true, i => i.ReadInt64(), (o, v) => o.WriteInt64(v), CodedOutputStream.ComputeInt64Size);
        }

        public static FieldCodec<bool> ForBool(uint tag)
        {
            return new FieldCodec<bool>(tag, true, i => i.ReadBool(), (o, v) => o.WriteBool(v), v => 1);
        }

        public static FieldCodec<string> ForString(uint tag)
        {
            return new FieldCodec<string>(tag, false, i => i.ReadString(), (o, v) => o.WriteString(v), CodedOutputStream.ComputeStringSize);
        }

        /// <summary>Each element is a new message from parser, merged with ReadMessage.</summary>
        public static FieldCodec<T> ForMessage<T>(uint tag, MessageParser<T> parser) where T : class, IMessage
        {
            return new FieldCodec<T>(tag, false, i =>
            {
                T message = (T)parser.New();
                i.ReadMessage(message);
                return message;
            }, (o, v) => o.WriteMessage(v), v => CodedOutputStream.ComputeMessageSize(v));
        }
    }

    public sealed class FieldCodec<T>
    {
        internal readonly uint Tag;
        /// <summary>A number list whose tag has wire type 2: written as one block (tag, byte length, values).</summary>
        internal readonly bool Packed;
        internal readonly Func<CodedInputStream, T> Read;
        internal readonly Action<CodedOutputStream, T> Write;
        /// <summary>The size of one value without its tag (with its length prefix for strings and messages).</summary>
        internal readonly Func<T, int> Size;

        internal FieldCodec(uint tag, bool number, Func<CodedInputStream, T> read, Action<CodedOutputStream, T> write, Func<T, int> size)
        {
            Tag = tag;
            Packed = number && gpb::Google.Protobuf.WireFormat.GetTagWireType(tag) == gpb::Google.Protobuf.WireFormat.WireType.LengthDelimited;
            Read = read;
            Write = write;
            Size = size;
        }
    }
}
