// Stand-in for the cut-down protobuf runtime's RepeatedField<T>: a List<T> whose GetEnumerator() returns
// List<T>.Enumerator, as GuildManager expects. The NuGet package Google.Protobuf (alias gpb) writes the tags and
// the length prefix of packed lists; the elements go through the FieldCodec.
extern alias gpb;

using System.Collections;
using System.Collections.Generic;

namespace Google.Protobuf.Collections
{
    public sealed class RepeatedField<T> : IEnumerable<T>
    {
        private readonly List<T> list = new List<T>();

        public int Count
        {
            get { return list.Count; }
        }

        public T this[int index]
        {
            get { return list[index]; }
            set { list[index] = value; }
        }

        public void Add(T item) { list.Add(item); }
        public void AddRange(IEnumerable<T> values) { list.AddRange(values); }
        public void Clear() { list.Clear(); }
        public bool Contains(T item) { return list.Contains(item); }
        public bool Remove(T item) { return list.Remove(item); }
        public void RemoveAt(int index) { list.RemoveAt(index); }

        public List<T>.Enumerator GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator<T> IEnumerable<T>.GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }

        /// <summary>Reads the field whose tag was just read: a packed block of numbers when that tag has wire
        /// type 2 and the codec is for numbers, otherwise one element.</summary>
        public void AddEntriesFrom(CodedInputStream input, FieldCodec<T> codec)
        {
            if (codec.Packed && gpb::Google.Protobuf.WireFormat.GetTagWireType(input.LastTag) == gpb::Google.Protobuf.WireFormat.WireType.LengthDelimited)
            {
                int length = input.Inner.ReadLength();
                long end = input.Inner.Position + length;
                while (input.Inner.Position < end)
                {
                    list.Add(codec.Read(input));
                }
            }
            else
            {
                list.Add(codec.Read(input));
            }
        }

        /// <summary>Nothing for an empty list.</summary>
        public void WriteTo(CodedOutputStream output, FieldCodec<T> codec)
        {
            if (list.Count == 0)
            {
                return;
            }
            if (codec.Packed)
            {
                output.Inner.WriteTag(codec.Tag);
                output.Inner.WriteLength(DataSize(codec));
            }
            foreach (T value in list)
            {
                if (!codec.Packed)
                {
                    output.Inner.WriteTag(codec.Tag);
                }
                codec.Write(output, value);
            }
        }

        /// <summary>Includes the tags: one per element, or one for the packed block plus its length prefix.</summary>
        public int CalculateSize(FieldCodec<T> codec)
        {
            if (list.Count == 0)
            {
                return 0;
            }
            int tagSize = gpb::Google.Protobuf.CodedOutputStream.ComputeRawVarint32Size(codec.Tag);
            int dataSize = DataSize(codec);
            if (codec.Packed)
            {
                return tagSize + gpb::Google.Protobuf.CodedOutputStream.ComputeLengthSize(dataSize) + dataSize;
            }
            return tagSize * list.Count + dataSize;
        }

        private int DataSize(FieldCodec<T> codec)
        {
            int size = 0;
            foreach (T value in list)
            {
                size += codec.Size(value);
            }
            return size;
        }
    }
}
