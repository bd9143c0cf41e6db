// Message types the code uses that had no definition, written in the generated layout of the files beside them.
// Here: the generic helper messages of PBUtil and the empty message.
// No .proto came with them: field numbers follow the conventions of the other messages and the server's .proto
// overrides them. Fields the server sends beyond these are skipped on read.
namespace Protobuf
{
  using pb = global::Google.Protobuf;
  using pbc = global::Google.Protobuf.Collections;

  /// <summary>
  /// A message without fields: the body of pushes whose handlers only need the code (pong, no role, ...).
  /// </summary>
  public sealed class PBUnKnow : pb::IMessage
  {
    /// <summary>
    /// The parser builds a fresh instance through the factory and fills it with MergeFrom. Any
    /// well-formed input, whatever fields it holds, therefore parses to an empty message.
    /// </summary>
    private static readonly pb::MessageParser<PBUnKnow> _parser = new pb::MessageParser<PBUnKnow>(() => new PBUnKnow());
    public static pb::MessageParser<PBUnKnow> Parser { get { return _parser; } }

    /// <summary>
    /// Nothing is serialised, so an encoded PBUnKnow is zero bytes. This must match the 0 from
    /// CalculateSize, because a parent writing it as a submessage prefixes it with that length.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
    }

    public int CalculateSize()
    {
      int ret = 0;
      return ret;
    }

    /// <summary>
    /// ReadTag returns 0 at the end of the input, or at the end of the current length limit when
    /// nested, and that ends the loop. Every field goes to SkipLastField, so a body with content is
    /// consumed and discarded, and a zero-length body reads fine.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch (tag)
        {
          default:
            input.SkipLastField();
            break;
        }
      }
    }
  }

  /// <summary>
  /// int[]
  /// </summary>
  public sealed class PBIntList : pb::IMessage
  {
    private static readonly pb::MessageParser<PBIntList> _parser = new pb::MessageParser<PBIntList>(() => new PBIntList());
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, so the list is written packed: one tag, a length, then
    /// the varints. For List {1, 300} the bytes are 0x0A 0x03 0x01 0xAC 0x02.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_list_codec = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> list_ = new pbc::RepeatedField<int>();
    public pbc::RepeatedField<int> List
    {
      get { return list_; }
    }

    public static pb::MessageParser<PBIntList> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      // An empty list writes nothing at all, so an empty PBIntList encodes to zero bytes, the same
      // as PBUnKnow.
      list_.WriteTo(output, _repeated_list_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      // The result includes the tag and length prefix of the packed block: 5 for the {1, 300}
      // example, or 0 when the list is empty.
      ret += list_.CalculateSize(_repeated_list_codec);
      return ret;
    }

    public void MergeFrom(pb::CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch (tag)
        {
          default:
            input.SkipLastField();
            break;
          // Tag 8 is field 1 as a single unpacked varint and tag 10 is the packed block.
          // AddEntriesFrom takes either, so a sender using either encoding is read. Entries append
          // to what List already holds, so merging twice concatenates rather than replaces.
          case 8:
          case 10:
          {
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Three longs (equip EquipRonglian: source equip, target equip, attribute index).
  /// </summary>
  public sealed class PBTripleLong : pb::IMessage
  {
    private static readonly pb::MessageParser<PBTripleLong> _parser = new pb::MessageParser<PBTripleLong>(() => new PBTripleLong());
    private long a_;
    private long b_;
    private long c_;
    public long A
    {
      get { return a_; }
      set
      {
        a_ = value;
      }
    }

    public long B
    {
      get { return b_; }
      set
      {
        b_ = value;
      }
    }

    public long C
    {
      get { return c_; }
      set
      {
        c_ = value;
      }
    }

    public static pb::MessageParser<PBTripleLong> Parser { get { return _parser; } }

    /// <summary>
    /// Fields equal to 0 are left out, so a reader sees 0 for any missing one; a zero in C travels
    /// as absence. Tags 8, 16 and 24 are fields 1 to 3 as varints. A negative long takes ten bytes
    /// as an int64 varint.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (A != 0L)
      {
        output.WriteRawTag(8);
        output.WriteInt64(A);
      }
      if (B != 0L)
      {
        output.WriteRawTag(16);
        output.WriteInt64(B);
      }
      if (C != 0L)
      {
        output.WriteRawTag(24);
        output.WriteInt64(C);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (A != 0L)
      {
        // The 1 is the tag byte, which is one byte for any field number up to 15. ComputeInt64Size
        // gives the varint length: A = 5 costs 1 + 1 = 2, and A = 300 costs 1 + 2 = 3.
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(A);
      }
      if (B != 0L)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(B);
      }
      if (C != 0L)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(C);
      }
      return ret;
    }

    /// <summary>
    /// Each tag overwrites its property, so when a field repeats in the input the last value wins.
    /// Fields not present keep what the instance held, which is 0 for an instance built by Parser.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input)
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
            A = input.ReadInt64();
            break;
          }
          case 16:
          {
            B = input.ReadInt64();
            break;
          }
          case 24:
          {
            C = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// long - long[] (StrengthenEquip: the equip and the equips it consumes).
  /// </summary>
  public sealed class PBLongLongList : pb::IMessage
  {
    private static readonly pb::MessageParser<PBLongLongList> _parser = new pb::MessageParser<PBLongLongList>(() => new PBLongLongList());
    /// <summary>
    /// Tag 18 is field 2 length-delimited, so Value is written packed after the Key varint.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_value_codec = pb::FieldCodec.ForInt64(18);
    private long key_;
    private readonly pbc::RepeatedField<long> value_ = new pbc::RepeatedField<long>();
    public long Key
    {
      get { return key_; }
      set
      {
        key_ = value;
      }
    }

    public pbc::RepeatedField<long> Value
    {
      get { return value_; }
    }

    public static pb::MessageParser<PBLongLongList> Parser { get { return _parser; } }

    /// <summary>
    /// Key is skipped when 0, and Value follows as one packed block, or not at all when empty. For
    /// Key 7 and Value {3, 4} the bytes are 0x08 0x07 0x12 0x02 0x03 0x04.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Key != 0L)
      {
        output.WriteRawTag(8);
        output.WriteInt64(Key);
      }
      value_.WriteTo(output, _repeated_value_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Key != 0L)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(Key);
      }
      ret += value_.CalculateSize(_repeated_value_codec);
      return ret;
    }

    public void MergeFrom(pb::CodedInputStream input)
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
          // Tag 16 accepts unpacked single longs for field 2 and tag 18 the packed block; both
          // append to Value.
          case 16:
          case 18:
          {
            value_.AddEntriesFrom(input, _repeated_value_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// string - string
  /// </summary>
  public sealed class PBPairString : pb::IMessage
  {
    private static readonly pb::MessageParser<PBPairString> _parser = new pb::MessageParser<PBPairString>(() => new PBPairString());
    /// <summary>
    /// The field starts as "" rather than null because WriteTo and CalculateSize read Length
    /// without a null check, and the setters keep it non-null.
    /// </summary>
    private string key_ = "";
    private string value_ = "";
    public string Key
    {
      get { return key_; }
      set
      {
        // CheckNotNull throws ArgumentNullException for null, so a string property can only be
        // cleared by setting "".
        key_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public string Value
    {
      get { return value_; }
      set
      {
        value_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public static pb::MessageParser<PBPairString> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      // Empty strings are omitted, so an empty Key and a missing Key both read back as "". A
      // string is written as a varint byte length followed by its UTF-8 bytes.
      if (Key.Length != 0)
      {
        output.WriteRawTag(10);
        output.WriteString(Key);
      }
      if (Value.Length != 0)
      {
        output.WriteRawTag(18);
        output.WriteString(Value);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Key.Length != 0)
      {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes, so Key "ab" adds 1 + 1 +
        // 2 = 4.
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Key);
      }
      if (Value.Length != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Value);
      }
      return ret;
    }

    public void MergeFrom(pb::CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch (tag)
        {
          default:
            input.SkipLastField();
            break;
          // ReadString decodes UTF-8 and does not return null, so the setter's null check does not
          // throw here.
          case 10:
          {
            Key = input.ReadString();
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
}
