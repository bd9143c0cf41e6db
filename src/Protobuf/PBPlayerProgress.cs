// Message types the code uses that had no definition, written in the generated layout of the files beside them.
// Here: VIP, titles and seven-day targets (parts of PBCharLoginSuccess and their pushes).
// No .proto came with them: field numbers follow the conventions of the other messages and the server's .proto
// overrides them. Fields the server sends beyond these are skipped on read.
namespace Protobuf
{
  using pb = global::Google.Protobuf;
  using pbc = global::Google.Protobuf.Collections;

  /// <summary>
  /// VIP level, its experience and the charges made (Key = product id).
  /// </summary>
  public sealed class PBVipInfo : pb::IMessage
  {
    private static readonly pb::MessageParser<PBVipInfo> _parser = new pb::MessageParser<PBVipInfo>(() => new PBVipInfo());
    /// <summary>
    /// Tag 26 is field 3 length-delimited. Each charge record is a separate PBPair entry, because
    /// message fields are not packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_chargeRecord_codec = pb::FieldCodec.ForMessage(26, global::Protobuf.PBPair.Parser);
    private int vipLevel_;
    private int vipExp_;
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> chargeRecord_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    public int VipLevel
    {
      get { return vipLevel_; }
      set
      {
        vipLevel_ = value;
      }
    }

    public int VipExp
    {
      get { return vipExp_; }
      set
      {
        vipExp_ = value;
      }
    }

    public pbc::RepeatedField<global::Protobuf.PBPair> ChargeRecord
    {
      get { return chargeRecord_; }
    }

    public static pb::MessageParser<PBVipInfo> Parser { get { return _parser; } }

    /// <summary>
    /// Fields are written in field-number order: VipLevel under tag 8, VipExp under tag 16, then
    /// one tag-26 entry per record. A zero level or exp is omitted, so VipLevel 0 and a missing
    /// level read back the same.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (VipLevel != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(VipLevel);
      }
      if (VipExp != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(VipExp);
      }
      chargeRecord_.WriteTo(output, _repeated_chargeRecord_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (VipLevel != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(VipLevel);
      }
      if (VipExp != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(VipExp);
      }
      // For every record this adds one tag byte, the length prefix and the PBPair's own size.
      ret += chargeRecord_.CalculateSize(_repeated_chargeRecord_codec);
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
            VipLevel = input.ReadInt32();
            break;
          }
          case 16:
          {
            VipExp = input.ReadInt32();
            break;
          }
          // Each tag-26 entry appends one record. Merging a push into an existing PBVipInfo
          // overwrites the level and exp but adds a second copy of any record sent again.
          case 26:
          {
            chargeRecord_.AddEntriesFrom(input, _repeated_chargeRecord_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One title: progress towards its next level.
  /// </summary>
  public sealed class PBTitleItem : pb::IMessage
  {
    private static readonly pb::MessageParser<PBTitleItem> _parser = new pb::MessageParser<PBTitleItem>(() => new PBTitleItem());
    private int id_;
    private int process_;
    private int level_;
    public int Id
    {
      get { return id_; }
      set
      {
        id_ = value;
      }
    }

    public int Process
    {
      get { return process_; }
      set
      {
        process_ = value;
      }
    }

    public int Level
    {
      get { return level_; }
      set
      {
        level_ = value;
      }
    }

    public static pb::MessageParser<PBTitleItem> Parser { get { return _parser; } }

    /// <summary>
    /// Tags 8, 16 and 24 carry Id, Process and Level as varints, and zero values are skipped. A
    /// title with level 0 and no progress encodes as just its Id: Id 3 gives 0x08 0x03.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Id != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Process != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(Process);
      }
      if (Level != 0)
      {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Id != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Process != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Process);
      }
      if (Level != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      return ret;
    }

    /// <summary>
    /// Each field overwrites its property. Fields missing from the input keep the instance's
    /// current values, which are 0 on a fresh parse.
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
            Id = input.ReadInt32();
            break;
          }
          case 16:
          {
            Process = input.ReadInt32();
            break;
          }
          case 24:
          {
            Level = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// PBTitleItem[]
  /// </summary>
  public sealed class PBTitleList : pb::IMessage
  {
    private static readonly pb::MessageParser<PBTitleList> _parser = new pb::MessageParser<PBTitleList>(() => new PBTitleList());
    /// <summary>
    /// Titles are written as one length-delimited PBTitleItem per tag-10 entry, in list order.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBTitleItem> _repeated_list_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBTitleItem.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBTitleItem> list_ = new pbc::RepeatedField<global::Protobuf.PBTitleItem>();
    public pbc::RepeatedField<global::Protobuf.PBTitleItem> List
    {
      get { return list_; }
    }

    public static pb::MessageParser<PBTitleList> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      list_.WriteTo(output, _repeated_list_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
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
          case 10:
          {
            // Each parsed title is appended. The list is not keyed by Id, so the same Id can
            // appear twice.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One seven-day target: the day reached and the indexes already claimed.
  /// </summary>
  public sealed class PBSevenDayItem : pb::IMessage
  {
    private static readonly pb::MessageParser<PBSevenDayItem> _parser = new pb::MessageParser<PBSevenDayItem>(() => new PBSevenDayItem());
    /// <summary>
    /// Tag 26 is field 3 length-delimited, so GainList is written packed after Id and Process.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_gainList_codec = pb::FieldCodec.ForInt32(26);
    private int id_;
    private int process_;
    private readonly pbc::RepeatedField<int> gainList_ = new pbc::RepeatedField<int>();
    public int Id
    {
      get { return id_; }
      set
      {
        id_ = value;
      }
    }

    public int Process
    {
      get { return process_; }
      set
      {
        process_ = value;
      }
    }

    public pbc::RepeatedField<int> GainList
    {
      get { return gainList_; }
    }

    public static pb::MessageParser<PBSevenDayItem> Parser { get { return _parser; } }

    /// <summary>
    /// For Id 2, Process 5 and GainList {0, 1} the bytes are 0x08 0x02 0x10 0x05 0x1A 0x02 0x00
    /// 0x01. A claimed index of 0 is still written inside the packed list, unlike the zero scalars.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Id != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Process != 0)
      {
        output.WriteRawTag(16);
        output.WriteInt32(Process);
      }
      gainList_.WriteTo(output, _repeated_gainList_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Id != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Process != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Process);
      }
      ret += gainList_.CalculateSize(_repeated_gainList_codec);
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
            Id = input.ReadInt32();
            break;
          }
          case 16:
          {
            Process = input.ReadInt32();
            break;
          }
          // Tag 24 takes unpacked int32 entries and tag 26 the packed block; both append to
          // GainList.
          case 24:
          case 26:
          {
            gainList_.AddEntriesFrom(input, _repeated_gainList_codec);
            break;
          }
        }
      }
    }
  }
}
