// Message types the code uses that had no definition, written in the generated layout of the files beside them.
// Here: mail and chat.
// No .proto came with them: field numbers follow the conventions of the other messages and the server's .proto
// overrides them. Fields the server sends beyond these are skipped on read.
namespace Protobuf
{
  using pb = global::Google.Protobuf;
  using pbc = global::Google.Protobuf.Collections;

  /// <summary>
  /// One mail: its text is StringConst.mailDesc[RewardType] formatted with Params, or Content when set.
  /// </summary>
  public sealed class PBMailEntity : pb::IMessage
  {
    /// <summary>
    /// The parser builds a fresh, empty PBMailEntity for each parse and fills it through MergeFrom,
    /// so every field a message leaves out keeps its default.
    /// </summary>
    private static readonly pb::MessageParser<PBMailEntity> _parser = new pb::MessageParser<PBMailEntity>(() => new PBMailEntity());
    /// <summary>
    /// Tag 50 is field 6 with wire type 2 (6 &lt;&lt; 3 | 2); each string in Params is written as
    /// its own tag, length and bytes, one entry per element.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_params_codec = pb::FieldCodec.ForString(50);
    /// <summary>
    /// Tag 58 is field 7, length-delimited; each PBPair in Reward goes out as a nested message with
    /// its own length prefix and is read back through PBPair.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_reward_codec = pb::FieldCodec.ForMessage(58, global::Protobuf.PBPair.Parser);
    private long entityId_;
    private int rewardType_;
    private int time_;
    private bool read_;
    /// <summary>
    /// Starting at "" rather than null lets WriteTo and CalculateSize read Content.Length
    /// unchecked; the setter keeps that true by throwing ArgumentNullException on null.
    /// </summary>
    private string content_ = "";
    /// <summary>
    /// The repeated fields are readonly and have no setter: callers add to or clear the lists they
    /// get, and the instance is never swapped.
    /// </summary>
    private readonly pbc::RepeatedField<string> params_ = new pbc::RepeatedField<string>();
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> reward_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    public long EntityId
    {
      get { return entityId_; }
      set
      {
        entityId_ = value;
      }
    }

    public int RewardType
    {
      get { return rewardType_; }
      set
      {
        rewardType_ = value;
      }
    }

    /// <summary>
    /// Sending time, as GameUtil.GetTimestamp takes it
    /// </summary>
    public int Time
    {
      get { return time_; }
      set
      {
        time_ = value;
      }
    }

    public bool Read
    {
      get { return read_; }
      set
      {
        read_ = value;
      }
    }

    public string Content
    {
      get { return content_; }
      set
      {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public pbc::RepeatedField<string> Params
    {
      get { return params_; }
    }

    /// <summary>
    /// Key = item config id, Value = count
    /// </summary>
    public pbc::RepeatedField<global::Protobuf.PBPair> Reward
    {
      get { return reward_; }
    }

    public static pb::MessageParser<PBMailEntity> Parser { get { return _parser; } }

    /// <summary>
    /// Fields holding their default (0, false, "") are not written at all, so a reader that finds
    /// them missing sets the same default; fields go out in field-number order, repeated ones last.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (EntityId != 0L)
      {
        // Tag 8 is field 1 as a varint (1 << 3 | 0); tags 16, 24 and 32 below are fields 2, 3 and
        // 4 in the same way.
        output.WriteRawTag(8);
        output.WriteInt64(EntityId);
      }
      if (RewardType != 0)
      {
        output.WriteRawTag(16);
        // A negative RewardType or Time is sign-extended to 64 bits as a varint and takes 10
        // bytes; CalculateSize counts it the same way.
        output.WriteInt32(RewardType);
      }
      if (Time != 0)
      {
        output.WriteRawTag(24);
        output.WriteInt32(Time);
      }
      if (Read != false)
      {
        output.WriteRawTag(32);
        output.WriteBool(Read);
      }
      if (Content.Length != 0)
      {
        // Tag 42 is field 5, length-delimited (5 << 3 | 2).
        output.WriteRawTag(42);
        output.WriteString(Content);
      }
      // An empty list writes nothing, which is how a mail with no params or no reward goes out.
      params_.WriteTo(output, _repeated_params_codec);
      reward_.WriteTo(output, _repeated_reward_codec);
    }

    /// <summary>
    /// Must agree byte for byte with WriteTo, since the size is used to lay out the output. Each
    /// present field costs one tag byte, as every tag here is below 128, plus its value.
    /// </summary>
    public int CalculateSize()
    {
      int ret = 0;
      if (EntityId != 0L)
      {
        // Example: EntityId 300 needs 9 bits, so two varint bytes, and 3 bytes with its tag.
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(EntityId);
      }
      if (RewardType != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardType);
      }
      if (Time != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Time);
      }
      if (Read != false)
      {
        // A bool is always a one-byte varint, plus its one tag byte.
        ret += 1 + 1;
      }
      if (Content.Length != 0)
      {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes: "abc" gives 1 + 3 = 4,
        // so 5 with the tag.
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
      }
      ret += params_.CalculateSize(_repeated_params_codec);
      ret += reward_.CalculateSize(_repeated_reward_codec);
      return ret;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Singular fields take the last value
    /// seen, while repeated fields append, so merging the same bytes twice into one instance
    /// doubles Params and Reward.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input)
    {
      uint tag;
      while ((tag = input.ReadTag()) != 0)
      {
        switch (tag)
        {
          // An unknown tag, including a known field number arriving with another wire type, is
          // skipped and not kept, so writing the message again drops it.
          default:
            input.SkipLastField();
            break;
          case 8:
          {
            EntityId = input.ReadInt64();
            break;
          }
          case 16:
          {
            RewardType = input.ReadInt32();
            break;
          }
          case 24:
          {
            Time = input.ReadInt32();
            break;
          }
          case 32:
          {
            Read = input.ReadBool();
            break;
          }
          case 42:
          {
            Content = input.ReadString();
            break;
          }
          case 50:
          {
            // Each tag 50 carries one string and is appended after the ones already held.
            params_.AddEntriesFrom(input, _repeated_params_codec);
            break;
          }
          case 58:
          {
            // Each tag 58 carries one PBPair, appended in the order it arrives.
            reward_.AddEntriesFrom(input, _repeated_reward_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// A chat line sent to a channel (1 world, 2 guild).
  /// </summary>
  public sealed class PBChatRq : pb::IMessage
  {
    private static readonly pb::MessageParser<PBChatRq> _parser = new pb::MessageParser<PBChatRq>(() => new PBChatRq());
    private int channel_;
    private string content_ = "";
    public int Channel
    {
      get { return channel_; }
      set
      {
        channel_ = value;
      }
    }

    public string Content
    {
      get { return content_; }
      set
      {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public static pb::MessageParser<PBChatRq> Parser { get { return _parser; } }

    /// <summary>
    /// Channel is field 1 (tag 8) and Content is field 2 (tag 18 = 2 &lt;&lt; 3 | 2). A Channel of
    /// 0 is not written, so the reader sees 0, which is neither world nor guild.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Channel != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Channel);
      }
      if (Content.Length != 0)
      {
        output.WriteRawTag(18);
        output.WriteString(Content);
      }
    }

    /// <summary>
    /// Example: Channel 1 and Content "hi" give 1 + 1 for the channel and 1 + 1 + 2 for the
    /// content, 6 bytes in all.
    /// </summary>
    public int CalculateSize()
    {
      int ret = 0;
      if (Channel != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Channel);
      }
      if (Content.Length != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
      }
      return ret;
    }

    /// <summary>
    /// As with the mail, a Content repeated in the input overwrites the earlier one, and other tags
    /// are skipped.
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
            Channel = input.ReadInt32();
            break;
          }
          case 18:
          {
            Content = input.ReadString();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// A chat line received; Channel and Content keep the numbers of PBChatRq.
  /// </summary>
  public sealed class PBChatRs : pb::IMessage
  {
    private static readonly pb::MessageParser<PBChatRs> _parser = new pb::MessageParser<PBChatRs>(() => new PBChatRs());
    private int channel_;
    private string content_ = "";
    private long playerId_;
    private string name_ = "";
    private int selfWorld_;
    public int Channel
    {
      get { return channel_; }
      set
      {
        channel_ = value;
      }
    }

    public string Content
    {
      get { return content_; }
      set
      {
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public long PlayerId
    {
      get { return playerId_; }
      set
      {
        playerId_ = value;
      }
    }

    public string Name
    {
      get { return name_; }
      set
      {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// The sender's server number
    /// </summary>
    public int SelfWorld
    {
      get { return selfWorld_; }
      set
      {
        selfWorld_ = value;
      }
    }

    public static pb::MessageParser<PBChatRs> Parser { get { return _parser; } }

    /// <summary>
    /// Fields 1 and 2 share their numbers and types with PBChatRq, so a PBChatRq's bytes parse as a
    /// PBChatRs with PlayerId, Name and SelfWorld left at defaults; the other way round, fields 3
    /// to 5 are skipped.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Channel != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Channel);
      }
      if (Content.Length != 0)
      {
        output.WriteRawTag(18);
        output.WriteString(Content);
      }
      if (PlayerId != 0L)
      {
        // Tag 24 is field 3 as a varint, here an int64.
        output.WriteRawTag(24);
        output.WriteInt64(PlayerId);
      }
      if (Name.Length != 0)
      {
        // Tag 34 is field 4, length-delimited (4 << 3 | 2).
        output.WriteRawTag(34);
        output.WriteString(Name);
      }
      if (SelfWorld != 0)
      {
        // Tag 40 is field 5 as a varint (5 << 3 | 0).
        output.WriteRawTag(40);
        output.WriteInt32(SelfWorld);
      }
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Channel != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Channel);
      }
      if (Content.Length != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Content);
      }
      if (PlayerId != 0L)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (Name.Length != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (SelfWorld != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(SelfWorld);
      }
      return ret;
    }

    /// <summary>
    /// Each received field overwrites the one before it, and a line's unknown fields are dropped
    /// here even when the line sits inside a PBChatHistory.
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
            Channel = input.ReadInt32();
            break;
          }
          case 18:
          {
            Content = input.ReadString();
            break;
          }
          case 24:
          {
            PlayerId = input.ReadInt64();
            break;
          }
          case 34:
          {
            Name = input.ReadString();
            break;
          }
          case 40:
          {
            SelfWorld = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// The recent lines of one channel.
  /// </summary>
  public sealed class PBChatHistory : pb::IMessage
  {
    private static readonly pb::MessageParser<PBChatHistory> _parser = new pb::MessageParser<PBChatHistory>(() => new PBChatHistory());
    /// <summary>
    /// Tag 18 is field 2, length-delimited; each PBChatRs in List is written as its own nested
    /// message with a length prefix.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBChatRs> _repeated_list_codec = pb::FieldCodec.ForMessage(18, global::Protobuf.PBChatRs.Parser);
    private int channel_;
    private readonly pbc::RepeatedField<global::Protobuf.PBChatRs> list_ = new pbc::RepeatedField<global::Protobuf.PBChatRs>();
    public int Channel
    {
      get { return channel_; }
      set
      {
        channel_ = value;
      }
    }

    public pbc::RepeatedField<global::Protobuf.PBChatRs> List
    {
      get { return list_; }
    }

    public static pb::MessageParser<PBChatHistory> Parser { get { return _parser; } }

    public void WriteTo(pb::CodedOutputStream output)
    {
      if (Channel != 0)
      {
        output.WriteRawTag(8);
        output.WriteInt32(Channel);
      }
      // Lines are written in list order and MergeFrom appends them in the order read, so the order
      // of the history survives a round trip.
      list_.WriteTo(output, _repeated_list_codec);
    }

    public int CalculateSize()
    {
      int ret = 0;
      if (Channel != 0)
      {
        ret += 1 + pb::CodedOutputStream.ComputeInt32Size(Channel);
      }
      // Each line costs one tag byte, a varint for its length, and that line's own CalculateSize.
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
          case 8:
          {
            Channel = input.ReadInt32();
            break;
          }
          case 18:
          {
            // Each tag 18 holds one whole chat line, parsed by PBChatRs.MergeFrom on a fresh
            // instance and then appended.
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
  }
}
