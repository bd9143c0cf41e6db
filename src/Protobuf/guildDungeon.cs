/*
 * Defines four protobuf messages. PBGuildMillInfo holds a level, a coin value, a repeated PBPair
 * list, a time value and an optional PBGainLose. PBGuildDungeonInfo holds a level and a repeated
 * PBPairIntString list. PBGuildDungeonBoxInfo holds a repeated int list and a repeated list of
 * PBGuildDungeonBoxRecord, a flat message of ints and a name. The box container hands each record
 * to the record's own methods through a codec. Each class keeps WriteTo, CalculateSize and
 * MergeFrom in agreement on tags and on skipping default values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  #region Messages
  public sealed class PBGuildMillInfo : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildMillInfo> _parser = new pb::MessageParser<PBGuildMillInfo>(() => new PBGuildMillInfo());
    /// <summary>
    /// Tag 26 is field 3 as length-delimited, so each PBPair is written as its own record, one per
    /// element.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_mission_codec
        = pb::FieldCodec.ForMessage(26, global::Protobuf.PBPair.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> mission_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    public static pb::MessageParser<PBGuildMillInfo> Parser { get { return _parser; } }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int coin_;
    public int Coin {
      get { return coin_; }
      set {
        coin_ = value;
      }
    }

    public pbc::RepeatedField<global::Protobuf.PBPair> Mission {
      get { return mission_; }
    }

    private int gainTime_;
    public int GainTime {
      get { return gainTime_; }
      set {
        gainTime_ = value;
      }
    }

    private global::Protobuf.PBGainLose gainLose_;
    public global::Protobuf.PBGainLose GainLose {
      get { return gainLose_; }
      set {
        gainLose_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Level != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Level);
      }
      if (Coin != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Coin);
      }
      // An empty Mission list emits nothing, so an all-default PBGuildMillInfo serializes to zero
      // bytes.
      mission_.WriteTo(output, _repeated_mission_codec);
      if (GainTime != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(GainTime);
      }
      // GainLose is written only when it is non-null; setting it to null drops the field from the
      // output.
      if (gainLose_ != null) {
        output.WriteRawTag(42);
        output.WriteMessage(GainLose);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Coin != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coin);
      }
      size += mission_.CalculateSize(_repeated_mission_codec);
      if (GainTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(GainTime);
      }
      if (gainLose_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GainLose);
      }
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Level = input.ReadInt32();
            break;
          }
          case 16: {
            Coin = input.ReadInt32();
            break;
          }
          case 26: {
            mission_.AddEntriesFrom(input, _repeated_mission_codec);
            break;
          }
          case 32: {
            GainTime = input.ReadInt32();
            break;
          }
          // Reuses an existing GainLose and merges into it, so fields absent from the input keep
          // their earlier values.
          case 42: {
            if (gainLose_ == null) {
              gainLose_ = new global::Protobuf.PBGainLose();
            }
            input.ReadMessage(gainLose_);
            break;
          }
        }
      }
    }

  }

  /// <summary>工会副本</summary>
  public sealed class PBGuildDungeonInfo : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildDungeonInfo> _parser = new pb::MessageParser<PBGuildDungeonInfo>(() => new PBGuildDungeonInfo());
    /// <summary>
    /// Tag 18 is field 2 as length-delimited; the list is written after Level to keep field order.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPairIntString> _repeated_hpAndKiller_codec
        = pb::FieldCodec.ForMessage(18, global::Protobuf.PBPairIntString.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBPairIntString> hpAndKiller_ = new pbc::RepeatedField<global::Protobuf.PBPairIntString>();
    public static pb::MessageParser<PBGuildDungeonInfo> Parser { get { return _parser; } }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    /// <summary>
    /// The property is read-only, so entries are added or removed through the returned
    /// RepeatedField; an empty list adds nothing to size or output.
    /// </summary>
    public pbc::RepeatedField<global::Protobuf.PBPairIntString> HpAndKiller {
      get { return hpAndKiller_; }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Level != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Level);
      }
      hpAndKiller_.WriteTo(output, _repeated_hpAndKiller_codec);
    }

    /// <summary>
    /// Level costs a tag byte plus its varint only when nonzero; the list adds its own tags and
    /// lengths through the codec.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      size += hpAndKiller_.CalculateSize(_repeated_hpAndKiller_codec);
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Level = input.ReadInt32();
            break;
          }
          case 18: {
            // Appends to the list, so parsing into an instance that already holds entries leaves
            // the old entries followed by the new ones.
            hpAndKiller_.AddEntriesFrom(input, _repeated_hpAndKiller_codec);
            break;
          }
        }
      }
    }

  }

  public sealed class PBGuildDungeonBoxInfo : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildDungeonBoxInfo> _parser = new pb::MessageParser<PBGuildDungeonBoxInfo>(() => new PBGuildDungeonBoxInfo());
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, which makes DoneLevel packed: all values go into one
    /// length-prefixed record. Example: [1, 2, 3] writes tag 10, length 3, then bytes 1, 2 and 3,
    /// for 5 bytes in all. An empty list writes nothing.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_doneLevel_codec
        = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> doneLevel_ = new pbc::RepeatedField<int>();
    private static readonly pb::FieldCodec<global::Protobuf.PBGuildDungeonBoxRecord> _repeated_record_codec
        = pb::FieldCodec.ForMessage(18, global::Protobuf.PBGuildDungeonBoxRecord.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBGuildDungeonBoxRecord> record_ = new pbc::RepeatedField<global::Protobuf.PBGuildDungeonBoxRecord>();
    public static pb::MessageParser<PBGuildDungeonBoxInfo> Parser { get { return _parser; } }

    public pbc::RepeatedField<int> DoneLevel {
      get { return doneLevel_; }
    }

    public pbc::RepeatedField<global::Protobuf.PBGuildDungeonBoxRecord> Record {
      get { return record_; }
    }

    /// <summary>
    /// The int list is written first as field 1 and the record list second as field 2; with both
    /// lists empty the message writes nothing.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      doneLevel_.WriteTo(output, _repeated_doneLevel_codec);
      record_.WriteTo(output, _repeated_record_codec);
    }

    public int CalculateSize() {
      int size = 0;
      // The packed size is one tag, one length varint and the summed varint sizes of the values,
      // or zero for an empty list.
      size += doneLevel_.CalculateSize(_repeated_doneLevel_codec);
      size += record_.CalculateSize(_repeated_record_codec);
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Accepts both encodings of field 1: tag 10 for a packed run and tag 8 for a single
          // unpacked varint, so DoneLevel reads from either form.
          case 10:
          case 8: {
            doneLevel_.AddEntriesFrom(input, _repeated_doneLevel_codec);
            break;
          }
          case 18: {
            record_.AddEntriesFrom(input, _repeated_record_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// A flat record held in PBGuildDungeonBoxInfo.Record; the container reads each instance through
  /// this class's MergeFrom when it meets a tag-18 record.
  /// </summary>
  public sealed class PBGuildDungeonBoxRecord : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildDungeonBoxRecord> _parser = new pb::MessageParser<PBGuildDungeonBoxRecord>(() => new PBGuildDungeonBoxRecord());
    public static pb::MessageParser<PBGuildDungeonBoxRecord> Parser { get { return _parser; } }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int index_;
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    /// <summary>
    /// Name defaults to empty and the setter rejects null, so the Length tests in WriteTo and
    /// CalculateSize never see null.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int boxIndex_;
    public int BoxIndex {
      get { return boxIndex_; }
      set {
        boxIndex_ = value;
      }
    }

    private int reward_;
    public int Reward {
      get { return reward_; }
      set {
        reward_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Level != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Level);
      }
      if (Index != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Index);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (BoxIndex != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BoxIndex);
      }
      if (Reward != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Reward);
      }
    }

    /// <summary>
    /// Example: Level = 2, Index = 0 and Name = "ab" give 2 + 0 + 4 = 6 bytes. Each set int field
    /// costs a tag byte plus its varint, and the name costs a tag byte, a length byte and its two
    /// bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (BoxIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BoxIndex);
      }
      if (Reward != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reward);
      }
      return size;
    }

    /// <summary>
    /// Overwrites each scalar with the last value read; an unknown tag is skipped rather than
    /// failing the read.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Level = input.ReadInt32();
            break;
          }
          case 16: {
            Index = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 32: {
            BoxIndex = input.ReadInt32();
            break;
          }
          case 40: {
            Reward = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

  #endregion
}
#pragma warning restore 1591, 0612, 3021
