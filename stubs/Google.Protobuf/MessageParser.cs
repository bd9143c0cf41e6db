// Stand-in for the cut-down protobuf runtime the messages in src/Protobuf were written for: IMessage without
// Descriptor, the non-generic MessageParser the network code parses through, ToByteArray and ProtoPreconditions.
// The bytes themselves are read and written by the NuGet package Google.Protobuf (alias gpb), see CodedStreams.cs.
extern alias gpb;

using System;

namespace Google.Protobuf
{
    public interface IMessage
    {
        void MergeFrom(CodedInputStream input);
        void WriteTo(CodedOutputStream output);
        int CalculateSize();
    }

    public class MessageParser
    {
        private readonly Func<IMessage> factory;

        internal MessageParser(Func<IMessage> factory)
        {
            this.factory = factory;
        }

        /// <summary>A new, empty message.</summary>
        internal IMessage New()
        {
            return factory();
        }

        /// <summary>A new message merged from the whole of data; an empty body gives a message with its defaults.</summary>
        public IMessage ParseFrom(byte[] data)
        {
            IMessage message = New();
            message.MergeFrom(new CodedInputStream(data));
            return message;
        }
    }

    public sealed class MessageParser<T> : MessageParser where T : IMessage
    {
        public MessageParser(Func<T> factory) : base(() => factory())
        {
        }

        public new T ParseFrom(byte[] data)
        {
            return (T)base.ParseFrom(data);
        }
    }

    public static class MessageExtensions
    {
        public static byte[] ToByteArray(this IMessage message)
        {
            byte[] result = new byte[message.CalculateSize()];
            CodedOutputStream output = new CodedOutputStream(result);
            message.WriteTo(output);
            output.CheckNoSpaceLeft();
            return result;
        }
    }

    public static class ProtoPreconditions
    {
        public static T CheckNotNull<T>(T value, string name) where T : class
        {
            return gpb::Google.Protobuf.ProtoPreconditions.CheckNotNull(value, name);
        }
    }
}

namespace Google.Protobuf.Reflection
{
    // The messages alias this namespace (pbr) without using it; a namespace exists only while it holds a type.
    internal static class Unused
    {
    }
}
