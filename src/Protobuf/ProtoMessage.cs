/*
 * Defines small protobuf message types that each hold one scalar, a key/value pair of scalars, or
 * a repeated list of pair messages, and encode and decode themselves in the protobuf wire format
 * through CodedOutputStream and CodedInputStream. Each type exposes a static Parser built from a
 * factory, so callers can parse bytes into a fresh instance, which the parser fills by calling
 * MergeFrom. CalculateSize must report exactly the bytes WriteTo emits, because the list types
 * embed pair messages as length-delimited entries whose length prefix comes from that count.
 * Fields holding their default (false, zero, empty string) are left out on write and stay at the
 * default on read, so an all-default message encodes to zero bytes. Unrecognized tags are skipped
 * and not kept.
 */
namespace Protobuf
{
	/// <summary>
	/// Wraps a single bool as field 1; false and an absent field both decode to false.
	/// </summary>
	public sealed class PBBool : Google.Protobuf.IMessage
	{
		/// <summary>
		/// The factory lambda gives the parser an empty instance to merge into, so every parse
		/// starts from defaults.
		/// </summary>
		private static readonly Google.Protobuf.MessageParser<PBBool> _parser = new Google.Protobuf.MessageParser<PBBool>(() => new PBBool());
		public static Google.Protobuf.MessageParser<PBBool> Parser
		{
			get
			{
				return _parser;
			}
		}

		private bool value_;
		public bool Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		/// <summary>
		/// Emits only non-default fields, in field-number order.
		/// </summary>
		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Skipping false matches CalculateSize returning 0, so the two methods agree on an
			// empty encoding.
			if (Value != false)
			{
				// Tag 8 is (field 1 << 3) | wire type 0, a varint.
				output.WriteRawTag(8);
				output.WriteBool(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Value != false)
			{
				// One tag byte plus one varint byte, since a true bool always encodes as the
				// single byte 1.
				size += 1 + 1;
			}
			return size;
		}

		/// <summary>
		/// ReadTag returns 0 at the end of the input or of the current length limit, which ends the
		/// loop. If a field repeats, the last value read wins.
		/// </summary>
		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						// Unknown fields are consumed and dropped, so re-encoding this message
						// loses them.
						input.SkipLastField();
						break;
					case 8:
						{
							Value = input.ReadBool();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Wraps a single string as field 1, length-delimited.
	/// </summary>
	public sealed class PBString : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBString> _parser = new Google.Protobuf.MessageParser<PBString>(() => new PBString());
		public static Google.Protobuf.MessageParser<PBString> Parser
		{
			get
			{
				return _parser;
			}
		}

		/// <summary>
		/// Starts as the empty string so Value is never null and the Length checks below cannot
		/// throw.
		/// </summary>
		private string value_ = "";
		public string Value
		{
			get
			{
				return value_;
			}
			set
			{
				// CheckNotNull throws ArgumentNullException for null, which keeps the never-null
				// rule in place.
				value_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Value.Length != 0)
			{
				// Tag 10 is (field 1 << 3) | wire type 2, length-delimited.
				output.WriteRawTag(10);
				output.WriteString(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Value.Length != 0)
			{
				// ComputeStringSize counts the length prefix plus the UTF-8 bytes: for "abc" that
				// is 1 + 3, so the total is 1 + 4 = 5.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 10:
						{
							Value = input.ReadString();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Wraps a single 64-bit signed integer as field 1, using plain varint encoding and not zigzag
	/// encoding.
	/// </summary>
	public sealed class PBLong : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBLong> _parser = new Google.Protobuf.MessageParser<PBLong>(() => new PBLong());
		public static Google.Protobuf.MessageParser<PBLong> Parser
		{
			get
			{
				return _parser;
			}
		}

		private long value_;
		public long Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Value != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Value != 0L)
			{
				// Negative values take 10 varint bytes, so -1 costs 11 bytes in total, while 1
				// costs 2.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Value = input.ReadInt64();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds two 32-bit integers as fields 1 and 2; either one is left out when zero.
	/// </summary>
	public sealed class PBPair : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPair> _parser = new Google.Protobuf.MessageParser<PBPair>(() => new PBPair());
		public static Google.Protobuf.MessageParser<PBPair> Parser
		{
			get
			{
				return _parser;
			}
		}

		private int key_;
		public int Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		private int value_;
		public int Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Key != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Key);
			}
			if (Value != 0)
			{
				// Tag 16 is (field 2 << 3) | wire type 0, a varint.
				output.WriteRawTag(16);
				output.WriteInt32(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0)
			{
				// Example: Key = 300 encodes as the two varint bytes 0xAC 0x02, so with Value = 0
				// the size is 1 + 2 = 3. A negative int32 is sign-extended to 10 bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Key);
			}
			if (Value != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Key = input.ReadInt32();
							break;
						}
					case 16:
						{
							Value = input.ReadInt32();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds a double key as field 1 and a 32-bit integer value as field 2.
	/// </summary>
	public sealed class PBPairDoubleInt : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairDoubleInt> _parser = new Google.Protobuf.MessageParser<PBPairDoubleInt>(() => new PBPairDoubleInt());
		public static Google.Protobuf.MessageParser<PBPairDoubleInt> Parser
		{
			get
			{
				return _parser;
			}
		}

		private double key_;
		public double Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		private int value_;
		public int Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// -0.0 compares equal to 0D, so it is left out and reads back as 0. NaN compares
			// unequal, so it is written.
			if (Key != 0D)
			{
				// Tag 9 is (field 1 << 3) | wire type 1, a fixed 64-bit value.
				output.WriteRawTag(9);
				output.WriteDouble(Key);
			}
			if (Value != 0)
			{
				output.WriteRawTag(16);
				output.WriteInt32(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0D)
			{
				// A double always takes 8 fixed bytes whatever its value, plus the 1-byte tag.
				size += 1 + 8;
			}
			if (Value != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					// Matches only wire type 1. A field 1 sent as a varint would have tag 8 and
					// would be skipped as unknown.
					case 9:
						{
							Key = input.ReadDouble();
							break;
						}
					case 16:
						{
							Value = input.ReadInt32();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds two 64-bit integers as fields 1 and 2, with the same tags as PBPair but read and
	/// written as int64.
	/// </summary>
	public sealed class PBPairLong : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairLong> _parser = new Google.Protobuf.MessageParser<PBPairLong>(() => new PBPairLong());
		public static Google.Protobuf.MessageParser<PBPairLong> Parser
		{
			get
			{
				return _parser;
			}
		}

		private long key_;
		public long Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		private long value_;
		public long Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// A zero key is left out just like a zero value, so a pair of (0, 0) encodes to
			// nothing.
			if (Key != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(Key);
			}
			if (Value != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Key);
			}
			if (Value != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Key = input.ReadInt64();
							break;
						}
					case 16:
						{
							Value = input.ReadInt64();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds a 32-bit integer key as field 1 and a string value as field 2.
	/// </summary>
	public sealed class PBPairIntString : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairIntString> _parser = new Google.Protobuf.MessageParser<PBPairIntString>(() => new PBPairIntString());
		public static Google.Protobuf.MessageParser<PBPairIntString> Parser
		{
			get
			{
				return _parser;
			}
		}

		private int key_;
		public int Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		/// <summary>
		/// Defaults to the empty string for the same never-null rule as PBString.
		/// </summary>
		private string value_ = "";
		public string Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Key != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Key);
			}
			if (Value.Length != 0)
			{
				// Tag 18 is (field 2 << 3) | wire type 2, length-delimited.
				output.WriteRawTag(18);
				output.WriteString(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Key);
			}
			if (Value.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Key = input.ReadInt32();
							break;
						}
					// A string arriving under tag 16 (varint) would not match here and would be
					// skipped.
					case 18:
						{
							Value = input.ReadString();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds a 32-bit key and a 64-bit value. Both are varints on the wire, so bytes from PBPair or
	/// PBPairLong decode into it as well.
	/// </summary>
	public sealed class PBPairIntLong : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairIntLong> _parser = new Google.Protobuf.MessageParser<PBPairIntLong>(() => new PBPairIntLong());
		public static Google.Protobuf.MessageParser<PBPairIntLong> Parser
		{
			get
			{
				return _parser;
			}
		}

		private int key_;
		public int Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		private long value_;
		public long Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = value;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Key != 0)
			{
				output.WriteRawTag(8);
				output.WriteInt32(Key);
			}
			if (Value != 0L)
			{
				output.WriteRawTag(16);
				output.WriteInt64(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Key);
			}
			if (Value != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Key = input.ReadInt32();
							break;
						}
					case 16:
						{
							Value = input.ReadInt64();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds a 64-bit key as field 1 and a string value as field 2.
	/// </summary>
	public sealed class PBPairLongString : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairLongString> _parser = new Google.Protobuf.MessageParser<PBPairLongString>(() => new PBPairLongString());
		public static Google.Protobuf.MessageParser<PBPairLongString> Parser
		{
			get
			{
				return _parser;
			}
		}

		private long key_;
		public long Key
		{
			get
			{
				return key_;
			}
			set
			{
				key_ = value;
			}
		}

		private string value_ = "";
		public string Value
		{
			get
			{
				return value_;
			}
			set
			{
				value_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			if (Key != 0L)
			{
				output.WriteRawTag(8);
				output.WriteInt64(Key);
			}
			if (Value.Length != 0)
			{
				output.WriteRawTag(18);
				output.WriteString(Value);
			}
		}

		public int CalculateSize()
		{
			var size = 0;
			if (Key != 0L)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Key);
			}
			if (Value.Length != 0)
			{
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Value);
			}
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 8:
						{
							Key = input.ReadInt64();
							break;
						}
					case 18:
						{
							Value = input.ReadString();
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Holds a repeated field 1 whose entries are PBPairIntLong messages.
	/// </summary>
	public sealed class PBPairIntLongList : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairIntLongList> _parser = new Google.Protobuf.MessageParser<PBPairIntLongList>(() => new PBPairIntLongList());
		/// <summary>
		/// The codec writes and reads each entry under tag 10, length-delimited, and builds entries
		/// through PBPairIntLong.Parser.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<global::Protobuf.PBPairIntLong> _repeated_list_codec
				= Google.Protobuf.FieldCodec.ForMessage(10, global::Protobuf.PBPairIntLong.Parser);
		/// <summary>
		/// Readonly, so the list object is never replaced. The List getter hands out this same live
		/// collection, and callers add to it directly.
		/// </summary>
		private readonly Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBPairIntLong> list_ = new Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBPairIntLong>();
		public static Google.Protobuf.MessageParser<PBPairIntLongList> Parser
		{
			get
			{
				return _parser;
			}
		}

		public Google.Protobuf.Collections.RepeatedField<PBPairIntLong> List
		{
			get
			{
				return list_;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Each entry is written as tag 10, then its CalculateSize as a varint length, then its
			// bytes. An empty list writes nothing.
			list_.WriteTo(output, _repeated_list_codec);
		}

		public int CalculateSize()
		{
			var size = 0;
			// The sum covers the tag, the length prefix and the body of every entry. An entry with
			// all-default fields still costs 2 bytes (tag plus a zero length).
			size += list_.CalculateSize(_repeated_list_codec);
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 10:
						{
							// Appends to whatever the list already holds, so merging into a
							// non-empty instance concatenates the entries rather than replacing
							// them.
							list_.AddEntriesFrom(input, _repeated_list_codec);
							break;
						}
				}
			}
		}
	}

	/// <summary>
	/// Same layout as PBPairIntLongList, but its entries are PBPair messages with 32-bit keys and
	/// values.
	/// </summary>
	public sealed class PBPairList : Google.Protobuf.IMessage
	{
		private static readonly Google.Protobuf.MessageParser<PBPairList> _parser = new Google.Protobuf.MessageParser<PBPairList>(() => new PBPairList());
		/// <summary>
		/// Uses tag 10 like the other list type, so their encodings differ only in how each entry's
		/// inner fields are read.
		/// </summary>
		private static readonly Google.Protobuf.FieldCodec<global::Protobuf.PBPair> _repeated_list_codec
				= Google.Protobuf.FieldCodec.ForMessage(10, global::Protobuf.PBPair.Parser);
		private readonly Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBPair> list_ = new Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBPair>();
		public static Google.Protobuf.MessageParser<PBPairList> Parser
		{
			get
			{
				return _parser;
			}
		}

		public Google.Protobuf.Collections.RepeatedField<PBPair> List
		{
			get
			{
				return list_;
			}
		}

		public void WriteTo(Google.Protobuf.CodedOutputStream output)
		{
			// Entries are written in list order and read back in the same order.
			list_.WriteTo(output, _repeated_list_codec);
		}

		public int CalculateSize()
		{
			var size = 0;
			size += list_.CalculateSize(_repeated_list_codec);
			return size;
		}

		public void MergeFrom(Google.Protobuf.CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (tag)
				{
					default:
						input.SkipLastField();
						break;
					case 10:
						{
							// Adds the decoded PBPair entries to the end of the existing list.
							list_.AddEntriesFrom(input, _repeated_list_codec);
							break;
						}
				}
			}
		}

	}
}
