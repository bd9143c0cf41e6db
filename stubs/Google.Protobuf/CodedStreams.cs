// Stand-in for the cut-down protobuf runtime's CodedInputStream and CodedOutputStream, with the members the
// generated messages in src/Protobuf call. Each wraps the NuGet Google.Protobuf stream (alias gpb), which does the
// wire encoding: varints, strings, doubles, tags, skipping unknown fields and the length limit of sub-messages.
extern alias gpb;

namespace Google.Protobuf
{
    public sealed class CodedInputStream
    {
        internal readonly gpb::Google.Protobuf.CodedInputStream Inner;

        internal CodedInputStream(byte[] data)
        {
            Inner = new gpb::Google.Protobuf.CodedInputStream(data);
        }

        /// <summary>The tag ReadTag returned last; RepeatedField reads its wire type (packed or one value).</summary>
        internal uint LastTag { get; private set; }

        /// <summary>0 at the end of the data or of the sub-message being read.</summary>
        public uint ReadTag()
        {
            return LastTag = Inner.ReadTag();
        }

        public void SkipLastField() { Inner.SkipLastField(); }
        public int ReadInt32() { return Inner.ReadInt32(); }
        public long ReadInt64() { return Inner.ReadInt64(); }
        public string ReadString() { return Inner.ReadString(); }
        public bool ReadBool() { return Inner.ReadBool(); }
        public double ReadDouble() { return Inner.ReadDouble(); }

        /// <summary>Merges a length-delimited sub-message into message. The NuGet stream sets the limit and calls
        /// back into message.MergeFrom through Bridge.</summary>
        public void ReadMessage(IMessage message)
        {
            Inner.ReadMessage(new Bridge(message, this, null));
        }
    }

    public sealed class CodedOutputStream
    {
        internal readonly gpb::Google.Protobuf.CodedOutputStream Inner;

        internal CodedOutputStream(byte[] buffer)
        {
            Inner = new gpb::Google.Protobuf.CodedOutputStream(buffer);
        }

        public void WriteRawTag(byte b1) { Inner.WriteRawTag(b1); }
        public void WriteRawTag(byte b1, byte b2) { Inner.WriteRawTag(b1, b2); }
        public void WriteInt32(int value) { Inner.WriteInt32(value); }
        public void WriteInt64(long value) { Inner.WriteInt64(value); }
        public void WriteString(string value) { Inner.WriteString(value); }
        public void WriteBool(bool value) { Inner.WriteBool(value); }
        public void WriteDouble(double value) { Inner.WriteDouble(value); }

        /// <summary>Length prefix, then the body.</summary>
        public void WriteMessage(IMessage value)
        {
            Inner.WriteMessage(new Bridge(value, null, this));
        }

        internal void CheckNoSpaceLeft() { Inner.CheckNoSpaceLeft(); }

        /// <summary>Sign-extended, so a negative value costs 10 bytes.</summary>
        public static int ComputeInt32Size(int value) { return gpb::Google.Protobuf.CodedOutputStream.ComputeInt32Size(value); }
        public static int ComputeInt64Size(long value) { return gpb::Google.Protobuf.CodedOutputStream.ComputeInt64Size(value); }

        /// <summary>Includes the length prefix.</summary>
        public static int ComputeStringSize(string value) { return gpb::Google.Protobuf.CodedOutputStream.ComputeStringSize(value); }

        /// <summary>Includes the length prefix.</summary>
        public static int ComputeMessageSize(IMessage value)
        {
            int size = value.CalculateSize();
            return gpb::Google.Protobuf.CodedOutputStream.ComputeLengthSize(size) + size;
        }
    }

    /// <summary>Shows a message to the NuGet streams as one of theirs: they call MergeFrom/WriteTo with the same
    /// stream the wrapper holds, so the message goes on through the wrapper.</summary>
    internal sealed class Bridge : gpb::Google.Protobuf.IMessage
    {
        private readonly IMessage message;
        private readonly CodedInputStream input;
        private readonly CodedOutputStream output;

        internal Bridge(IMessage message, CodedInputStream input, CodedOutputStream output)
        {
            this.message = message;
            this.input = input;
            this.output = output;
        }

        public void MergeFrom(gpb::Google.Protobuf.CodedInputStream stream) { message.MergeFrom(input); }
        public void WriteTo(gpb::Google.Protobuf.CodedOutputStream stream) { message.WriteTo(output); }
        public int CalculateSize() { return message.CalculateSize(); }
        public gpb::Google.Protobuf.Reflection.MessageDescriptor Descriptor { get { return null; } }
    }
}
