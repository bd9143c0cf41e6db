/*
 * Guild data messages in the protobuf wire format: a list of guilds, a list of guild log entries
 * (each with a time, a type and two string parameters) and a guild member record. Each class pairs
 * a static parser, which builds an empty instance and fills it through MergeFrom, with WriteTo and
 * CalculateSize. Those two walk the same fields in the same order and under the same zero-skipping
 * conditions, so the reported size matches the bytes written. The two list messages hold only one
 * repeated field of nested messages and hand all encoding to a shared static codec.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  public sealed class PBGuildList : pb::IMessage {
    /// <summary>
    /// Parser.ParseFrom creates a fresh instance through this factory and then fills it by calling
    /// MergeFrom.
    /// </summary>
    private static readonly pb::MessageParser<PBGuildList> _parser = new pb::MessageParser<PBGuildList>(() => new PBGuildList());
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, that is (1 &lt;&lt; 3) | 2. Each guild is written as its
    /// own length-delimited record under this tag, and nested records are decoded through
    /// PBGuild.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBGuild> _repeated_guilds_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBGuild.Parser);
    /// <summary>
    /// Readonly and never reassigned, so callers add or remove guilds through the Guilds collection
    /// instead of assigning a new list.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protobuf.PBGuild> guilds_ = new pbc::RepeatedField<global::Protobuf.PBGuild>();
    public static pb::MessageParser<PBGuildList> Parser { get { return _parser; } }
    public pbc::RepeatedField<global::Protobuf.PBGuild> Guilds {
      get { return guilds_; }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing; otherwise each guild is written in list order as a tag, a
      // length prefix and a body.
      guilds_.WriteTo(output, _repeated_guilds_codec);
    }
    public int CalculateSize() {
      int size = 0;
      // Must equal the byte count WriteTo produces, because the library uses this value to size
      // buffers and length prefixes.
      size += guilds_.CalculateSize(_repeated_guilds_codec);
      return size;
    }
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Tags this class does not
      // recognise are skipped and not kept, so serialising the message again drops them.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Appends rather than replaces, so merging twice, or reading several field-1 records,
            // accumulates guilds.
            guilds_.AddEntriesFrom(input, _repeated_guilds_codec);
            break;
          }
        }
      }
    }
  }
  public sealed class PBGuildLogItem : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildLogItem> _parser = new pb::MessageParser<PBGuildLogItem>(() => new PBGuildLogItem());
    private int time_;
    private int type_;
    private string param1_ = "";
    private string param2_ = "";
    public static pb::MessageParser<PBGuildLogItem> Parser { get { return _parser; } }
    public int Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }
    public string Param1 {
      get { return param1_; }
      set {
        // A null value throws, which keeps Param1 and Param2 non-null; WriteTo and CalculateSize
        // depend on this when they read Length.
        param1_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public string Param2 {
      get { return param2_; }
      set {
        param2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // A zero Time, a zero Type or an empty string is not written at all, and when reading, a
      // missing field keeps its default, so 0 and "absent" cannot be told apart.
      if (Time != 0) {
        // Tag 8 is field 1 as a varint. Tags 16, 26 and 34 below are fields 2 to 4, with the two
        // strings using wire type 2.
        output.WriteRawTag(8);
        output.WriteInt32(Time);
      }
      if (Type != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Type);
      }
      if (Param1.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Param1);
      }
      if (Param2.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(Param2);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (Time != 0) {
        // For example, Time = 300 encodes as the varint bytes AC 02, so ComputeInt32Size returns 2
        // and the field costs 1 + 2 = 3 bytes. A negative int32 is sign-extended and takes 10
        // varint bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Time);
      }
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Param1.Length != 0) {
        // ComputeStringSize counts the UTF-8 bytes plus their length prefix, so "abc" gives 1 + 3
        // = 4, and the tag adds 1 more for a total of 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Param1);
      }
      if (Param2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Param2);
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
            // Scalar fields overwrite, so if the same tag appears twice, the last value wins.
            Time = input.ReadInt32();
            break;
          }
          case 16: {
            Type = input.ReadInt32();
            break;
          }
          case 26: {
            Param1 = input.ReadString();
            break;
          }
          case 34: {
            Param2 = input.ReadString();
            break;
          }
        }
      }
    }
  }
  public sealed class PBGuildLogItemList : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildLogItemList> _parser = new pb::MessageParser<PBGuildLogItemList>(() => new PBGuildLogItemList());
    /// <summary>
    /// Same layout as the guild list: field 1, length-delimited, with each entry parsed by
    /// PBGuildLogItem.Parser.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBGuildLogItem> _repeated_items_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBGuildLogItem.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBGuildLogItem> items_ = new pbc::RepeatedField<global::Protobuf.PBGuildLogItem>();
    public static pb::MessageParser<PBGuildLogItemList> Parser { get { return _parser; } }
    public pbc::RepeatedField<global::Protobuf.PBGuildLogItem> Items {
      get { return items_; }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      items_.WriteTo(output, _repeated_items_codec);
    }
    public int CalculateSize() {
      int size = 0;
      size += items_.CalculateSize(_repeated_items_codec);
      return size;
    }
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Appends each log record in the order it appears in the input.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
        }
      }
    }
  }
  public sealed class PBGuildMember : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildMember> _parser = new pb::MessageParser<PBGuildMember>(() => new PBGuildMember());
    private long playerId_;
    private string name_ = "";
    private int level_;
    private int job_;
    private long contri_;
    private bool online_;
    private int logoutTime_;
    private long battleScore_;
    public static pb::MessageParser<PBGuildMember> Parser { get { return _parser; } }
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }
    public int Job {
      get { return job_; }
      set {
        job_ = value;
      }
    }
    public long Contri {
      get { return contri_; }
      set {
        contri_ = value;
      }
    }
    public bool Online {
      get { return online_; }
      set {
        online_ = value;
      }
    }
    public int LogoutTime {
      get { return logoutTime_; }
      set {
        logoutTime_ = value;
      }
    }
    public long BattleScore {
      get { return battleScore_; }
      set {
        battleScore_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order 1 to 8 (tags 8, 18, 24 through 64). Every tag is
      // below 128 and so fits in one byte, which is why each size term in CalculateSize starts
      // with 1.
      if (PlayerId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Level != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
      if (Job != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Job);
      }
      if (Contri != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(Contri);
      }
      // Only true is written, as tag 48 followed by the single byte 1; false is the default and is
      // left out.
      if (Online != false) {
        output.WriteRawTag(48);
        output.WriteBool(Online);
      }
      if (LogoutTime != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(LogoutTime);
      }
      if (BattleScore != 0L) {
        output.WriteRawTag(64);
        output.WriteInt64(BattleScore);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0L) {
        // Int64 varints take from 1 up to 10 bytes; for example, PlayerId = 1 costs 1 + 1 = 2
        // bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Job != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Job);
      }
      if (Contri != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Contri);
      }
      if (Online != false) {
        // A bool varint is always one byte, so the cost is a fixed 2 bytes (tag plus value) and
        // needs no compute call.
        size += 1 + 1;
      }
      if (LogoutTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogoutTime);
      }
      if (BattleScore != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BattleScore);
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
            PlayerId = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Level = input.ReadInt32();
            break;
          }
          case 32: {
            Job = input.ReadInt32();
            break;
          }
          case 40: {
            Contri = input.ReadInt64();
            break;
          }
          case 48: {
            Online = input.ReadBool();
            break;
          }
          case 56: {
            LogoutTime = input.ReadInt32();
            break;
          }
          case 64: {
            BattleScore = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
