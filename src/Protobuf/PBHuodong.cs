// Message types the code uses that had no definition, written in the generated layout of the files beside them.
// Here: the events (PBCharLoginSuccess.HuodongInfo and its parts).
// No .proto came with them: field numbers follow the conventions of the other messages and the server's .proto
// overrides them. Fields the server sends beyond these are skipped on read.
namespace Protobuf
{
  using pb = global::Google.Protobuf;
  using pbc = global::Google.Protobuf.Collections;

  /// <summary>
  /// The state of the running events; field numbers are the HuodongType values. An event not running is absent.
  /// </summary>
  public sealed class PBHuodongInfo : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongInfo> _parser = new pb::MessageParser<PBHuodongInfo>(() => new PBHuodongInfo());
    /// <summary>
    /// Each event field stays null until it is set or read from input. Null means the event is
    /// absent, and it is the only condition WriteTo and CalculateSize test.
    /// </summary>
    private global::Protobuf.PBHuodongAccCharge accCharge_;
    private global::Protobuf.PBHuodongTurntable turntable_;
    private global::Protobuf.PBHuodongExchange exchange_;
    private global::Protobuf.PBHuodongChargeGift chargeGift_;
    private global::Protobuf.PBHuodongQianjiCall callInfo_;
    private global::Protobuf.PBAccLoginInfo accLogin_;
    /// <summary>
    /// The setters accept null, which drops that event from the next encoding.
    /// </summary>
    public global::Protobuf.PBHuodongAccCharge AccCharge
    {
      get { return accCharge_; }
      set
      {
        accCharge_ = value;
      }
    }

    public global::Protobuf.PBHuodongTurntable Turntable
    {
      get { return turntable_; }
      set
      {
        turntable_ = value;
      }
    }

    public global::Protobuf.PBHuodongExchange Exchange
    {
      get { return exchange_; }
      set
      {
        exchange_ = value;
      }
    }

    public global::Protobuf.PBHuodongChargeGift ChargeGift
    {
      get { return chargeGift_; }
      set
      {
        chargeGift_ = value;
      }
    }

    public global::Protobuf.PBHuodongQianjiCall CallInfo
    {
      get { return callInfo_; }
      set
      {
        callInfo_ = value;
      }
    }

    public global::Protobuf.PBAccLoginInfo AccLogin
    {
      get { return accLogin_; }
      set
      {
        accLogin_ = value;
      }
    }

    public static pb::MessageParser<PBHuodongInfo> Parser { get { return _parser; } }

    /// <summary>
    /// Each present event is written as a length-delimited submessage; tags 10, 18, 26, 34, 42 and
    /// 50 are fields 1 to 6 with wire type 2. An event object whose own fields are all default is
    /// still written as a tag plus a zero length, so it stays distinguishable from an absent event.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (accCharge_ != null)
      {
        output.WriteRawTag(10);
        output.WriteMessage(AccCharge);
      }
      if (turntable_ != null)
      {
        output.WriteRawTag(18);
        output.WriteMessage(Turntable);
      }
      if (exchange_ != null)
      {
        output.WriteRawTag(26);
        output.WriteMessage(Exchange);
      }
      if (chargeGift_ != null)
      {
        output.WriteRawTag(34);
        output.WriteMessage(ChargeGift);
      }
      if (callInfo_ != null)
      {
        output.WriteRawTag(42);
        output.WriteMessage(CallInfo);
      }
      if (accLogin_ != null)
      {
        output.WriteRawTag(50);
        output.WriteMessage(AccLogin);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (accCharge_ != null)
      {
        // ComputeMessageSize adds the varint length prefix to the child's CalculateSize, so each
        // call recurses into the child. An empty child gives 1 + 1 = 2 bytes.
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(AccCharge);
      }
      if (turntable_ != null)
      {
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(Turntable);
      }
      if (exchange_ != null)
      {
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(Exchange);
      }
      if (chargeGift_ != null)
      {
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(ChargeGift);
      }
      if (callInfo_ != null)
      {
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(CallInfo);
      }
      if (accLogin_ != null)
      {
        ret += 1 + pb::CodedOutputStream.ComputeMessageSize(AccLogin);
      }
      return ret;
    }

    /// <summary>
    /// Reading follows the same tags as WriteTo. An unknown field number falls to default and is
    /// skipped, so extra events in the input do not break the parse.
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
          case 10:
          {
            // The child is created only the first time its tag is seen and is merged into after
            // that. If the same event appears twice, or MergeFrom runs on an instance already
            // filled, scalars like Process are overwritten and repeated lists like Gains grow by
            // the new entries.
            if (accCharge_ == null)
            {
              accCharge_ = new global::Protobuf.PBHuodongAccCharge();
            }
            // ReadMessage reads the length prefix and limits the child's MergeFrom to those bytes,
            // so the child's ReadTag returns 0 at the end of its own block.
            input.ReadMessage(accCharge_);
            break;
          }
          case 18:
          {
            if (turntable_ == null)
            {
              turntable_ = new global::Protobuf.PBHuodongTurntable();
            }
            input.ReadMessage(turntable_);
            break;
          }
          case 26:
          {
            if (exchange_ == null)
            {
              exchange_ = new global::Protobuf.PBHuodongExchange();
            }
            input.ReadMessage(exchange_);
            break;
          }
          case 34:
          {
            if (chargeGift_ == null)
            {
              chargeGift_ = new global::Protobuf.PBHuodongChargeGift();
            }
            input.ReadMessage(chargeGift_);
            break;
          }
          case 42:
          {
            if (callInfo_ == null)
            {
              callInfo_ = new global::Protobuf.PBHuodongQianjiCall();
            }
            input.ReadMessage(callInfo_);
            break;
          }
          case 50:
          {
            if (accLogin_ == null)
            {
              accLogin_ = new global::Protobuf.PBAccLoginInfo();
            }
            input.ReadMessage(accLogin_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Accumulated charge: the amount reached and the config ids claimed.
  /// </summary>
  public sealed class PBHuodongAccCharge : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongAccCharge> _parser = new pb::MessageParser<PBHuodongAccCharge>(() => new PBHuodongAccCharge());
    /// <summary>
    /// Tag 18 packs Gains as field 2, after the Process varint of field 1.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_gains_codec = pb::FieldCodec.ForInt32(18);
    private int process_;
    private readonly pbc::RepeatedField<int> gains_ = new pbc::RepeatedField<int>();
    public int Process
    {
      get { return process_; }
      set
      {
        process_ = value;
      }
    }

    public pbc::RepeatedField<int> Gains
    {
      get { return gains_; }
    }

    public static pb::MessageParser<PBHuodongAccCharge> Parser { get { return _parser; } }

    /// <summary>
    /// Process is left out when 0. With Process 500 and Gains {1, 2} the bytes are 0x08 0xF4 0x03
    /// 0x12 0x02 0x01 0x02.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Process != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Process);
      }
      gains_.WriteTo(output, _repeated_gains_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Process != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Process);
      }
      ret += gains_.CalculateSize(_repeated_gains_codec);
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
            Process = input.ReadInt32();
            break;
          }
          // Unpacked (16) and packed (18) claimed ids are both accepted and appended to Gains.
          // Duplicates are kept as they arrive.
          case 16:
          case 18:
          {
            gains_.AddEntriesFrom(input, _repeated_gains_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Turntable: the score to spend.
  /// </summary>
  public sealed class PBHuodongTurntable : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongTurntable> _parser = new pb::MessageParser<PBHuodongTurntable>(() => new PBHuodongTurntable());
    private int score_;
    public int Score
    {
      get { return score_; }
      set
      {
        score_ = value;
      }
    }

    public static pb::MessageParser<PBHuodongTurntable> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      // A Score of 0 writes nothing, so a zero score is sent as an empty body. A negative score
      // costs ten bytes, because int32 varints are sign-extended.
      if (Score != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Score);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Score != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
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
          // Only field 1 is read and any other field is skipped; an absent Score stays 0.
          case 8:
          {
            Score = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Exchange: times used per config id (Key = id, Value = times).
  /// </summary>
  public sealed class PBHuodongExchange : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongExchange> _parser = new pb::MessageParser<PBHuodongExchange>(() => new PBHuodongExchange());
    /// <summary>
    /// Each record is a PBPair in its own length-delimited entry under tag 10. Message fields are
    /// not packed, so every record repeats the tag.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_record_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBPair.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> record_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    public pbc::RepeatedField<global::Protobuf.PBPair> Record
    {
      get { return record_; }
    }

    public static pb::MessageParser<PBHuodongExchange> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      // Records are written in list order and none are skipped, even ones whose contents are all
      // default. An empty list writes nothing.
      record_.WriteTo(output, _repeated_record_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      ret += record_.CalculateSize(_repeated_record_codec);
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
            // Each tag-10 entry is parsed into one PBPair through PBPair.Parser and appended.
            // Records are not combined by Key, so the list can hold the same config id more than
            // once.
            record_.AddEntriesFrom(input, _repeated_record_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Charge gifts: times bought per config id (Key = id, Value = times).
  /// </summary>
  public sealed class PBHuodongChargeGift : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongChargeGift> _parser = new pb::MessageParser<PBHuodongChargeGift>(() => new PBHuodongChargeGift());
    /// <summary>
    /// The layout is the same as PBHuodongExchange: field 1 holds one length-delimited PBPair per
    /// record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_record_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBPair.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> record_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    public pbc::RepeatedField<global::Protobuf.PBPair> Record
    {
      get { return record_; }
    }

    public static pb::MessageParser<PBHuodongChargeGift> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      record_.WriteTo(output, _repeated_record_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      ret += record_.CalculateSize(_repeated_record_codec);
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
            // Each record is appended in arrival order, and the list can hold the same Key twice.
            record_.AddEntriesFrom(input, _repeated_record_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Qianji call: the progress reached.
  /// </summary>
  public sealed class PBHuodongQianjiCall : pb::IMessage
  {
    private static readonly pb::MessageParser<PBHuodongQianjiCall> _parser = new pb::MessageParser<PBHuodongQianjiCall>(() => new PBHuodongQianjiCall());
    private int process_;
    public int Process
    {
      get { return process_; }
      set
      {
        process_ = value;
      }
    }

    public static pb::MessageParser<PBHuodongQianjiCall> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      // Process 0 is omitted, so the body stays empty until some progress exists. Process 1
      // encodes as 0x08 0x01.
      if (Process != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Process);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Process != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Process);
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
          // If field 1 appears more than once, the last value read wins.
          case 8:
          {
            Process = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Accumulated login: the days reached and the config ids claimed.
  /// </summary>
  public sealed class PBAccLoginInfo : pb::IMessage
  {
    private static readonly pb::MessageParser<PBAccLoginInfo> _parser = new pb::MessageParser<PBAccLoginInfo>(() => new PBAccLoginInfo());
    /// <summary>
    /// The wire layout is the same as PBHuodongAccCharge, with Process as a varint in field 1 and
    /// Gains packed in field 2, so either type can parse the other's bytes.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_gains_codec = pb::FieldCodec.ForInt32(18);
    private int process_;
    private readonly pbc::RepeatedField<int> gains_ = new pbc::RepeatedField<int>();
    public int Process
    {
      get { return process_; }
      set
      {
        process_ = value;
      }
    }

    public pbc::RepeatedField<int> Gains
    {
      get { return gains_; }
    }

    public static pb::MessageParser<PBAccLoginInfo> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Process != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Process);
      }
      // Gains is written packed after Process, and an empty Gains adds nothing.
      gains_.WriteTo(output, _repeated_gains_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Process != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Process);
      }
      ret += gains_.CalculateSize(_repeated_gains_codec);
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
            Process = input.ReadInt32();
            break;
          }
          // Both encodings of field 2 append to Gains. Calling MergeFrom on an instance already
          // filled therefore adds the claimed ids again instead of replacing them.
          case 16:
          case 18:
          {
            gains_.AddEntriesFrom(input, _repeated_gains_codec);
            break;
          }
        }
      }
    }
  }
}
