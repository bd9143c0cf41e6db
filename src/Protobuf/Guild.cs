/*
 * Defines two protobuf messages for guild data: PBGuild holds the guild's scalar fields, its
 * announcement text and a repeated list of PBGuildMember entries, and PBGuildCreateInfo wraps an
 * optional PBGuild with an optional PBGuildInfo. Each class writes itself through WriteTo,
 * predicts its encoded byte count through CalculateSize and reads itself back through MergeFrom.
 * All three methods must use the same tag numbers and the same skip-when-default tests. The static
 * parser builds an empty instance and fills it through MergeFrom, so parsing and merging share one
 * path.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  #region Messages
  public sealed class PBGuild : pb::IMessage {
    private static readonly pb::MessageParser<PBGuild> _parser = new pb::MessageParser<PBGuild>(() => new PBGuild());
    /// <summary>
    /// Tag 82 is field 10 with wire type 2 (10 &lt;&lt; 3 | 2), so each member is written as its
    /// own length-prefixed record rather than packed into one run.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBGuildMember> _repeated_members_codec
        = pb::FieldCodec.ForMessage(82, global::Protobuf.PBGuildMember.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBGuildMember> members_ = new pbc::RepeatedField<global::Protobuf.PBGuildMember>();
    public static pb::MessageParser<PBGuild> Parser { get { return _parser; } }

    private long guildId_;
    public long GuildId {
      get { return guildId_; }
      set {
        guildId_ = value;
      }
    }

    /// <summary>
    /// Strings start as empty rather than null, so WriteTo and CalculateSize can read Length with
    /// no null check; the setter's CheckNotNull keeps that true by throwing on null.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string createName_ = "";
    public string CreateName {
      get { return createName_; }
      set {
        createName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private long createId_;
    public long CreateId {
      get { return createId_; }
      set {
        createId_ = value;
      }
    }

    private long createTime_;
    public long CreateTime {
      get { return createTime_; }
      set {
        createTime_ = value;
      }
    }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private long contri_;
    public long Contri {
      get { return contri_; }
      set {
        contri_ = value;
      }
    }

    private int currNum_;
    public int CurrNum {
      get { return currNum_; }
      set {
        currNum_ = value;
      }
    }

    private int totalNum_;
    public int TotalNum {
      get { return totalNum_; }
      set {
        totalNum_ = value;
      }
    }

    public pbc::RepeatedField<global::Protobuf.PBGuildMember> Members {
      get { return members_; }
    }

    private bool apply_;
    public bool Apply {
      get { return apply_; }
      set {
        apply_ = value;
      }
    }

    private string announce_ = "";
    public string Announce {
      get { return announce_; }
      set {
        announce_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Writes fields in field-number order and skips any field still at its default (zero, empty
    /// string, false), so a new PBGuild writes zero bytes. Each raw tag is (field number &lt;&lt;
    /// 3) | wire type; for example, 8 is field 1 as a varint and 18 is field 2 as length-delimited.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (GuildId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(GuildId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (CreateName.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(CreateName);
      }
      if (CreateId != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(CreateId);
      }
      if (CreateTime != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(CreateTime);
      }
      if (Level != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Level);
      }
      if (Contri != 0L) {
        output.WriteRawTag(56);
        output.WriteInt64(Contri);
      }
      if (CurrNum != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(CurrNum);
      }
      if (TotalNum != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(TotalNum);
      }
      // An empty list writes nothing; otherwise one tag-82 record per member, placed between
      // TotalNum and Apply to keep field-number order.
      members_.WriteTo(output, _repeated_members_codec);
      if (Apply != false) {
        output.WriteRawTag(88);
        output.WriteBool(Apply);
      }
      if (Announce.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(Announce);
      }
    }

    /// <summary>
    /// Must mirror WriteTo test for test, because nested writers size their length prefixes from
    /// it. Every tag here costs one byte since all field numbers are below 16. Example: GuildId =
    /// 300 adds 1 + 2 = 3 bytes, and Name = "abc" adds 1 + (1 length byte + 3) = 5.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (GuildId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (CreateName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreateName);
      }
      if (CreateId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CreateId);
      }
      if (CreateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(CreateTime);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Contri != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Contri);
      }
      if (CurrNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(CurrNum);
      }
      if (TotalNum != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TotalNum);
      }
      size += members_.CalculateSize(_repeated_members_codec);
      if (Apply != false) {
        // A bool is always a one-byte varint, so the cost is the tag byte plus one value byte.
        size += 1 + 1;
      }
      if (Announce.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Announce);
      }
      return size;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input. Scalars and strings are overwritten, so
    /// the last occurrence wins. Members are appended to the existing list instead of replacing it.
    /// Unrecognized tags are skipped, so input with extra fields still reads.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            GuildId = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 26: {
            CreateName = input.ReadString();
            break;
          }
          case 32: {
            CreateId = input.ReadInt64();
            break;
          }
          case 40: {
            CreateTime = input.ReadInt64();
            break;
          }
          case 48: {
            Level = input.ReadInt32();
            break;
          }
          case 56: {
            Contri = input.ReadInt64();
            break;
          }
          case 64: {
            CurrNum = input.ReadInt32();
            break;
          }
          case 72: {
            TotalNum = input.ReadInt32();
            break;
          }
          case 82: {
            members_.AddEntriesFrom(input, _repeated_members_codec);
            break;
          }
          case 88: {
            Apply = input.ReadBool();
            break;
          }
          case 98: {
            Announce = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Holds an optional PBGuild as field 1 and an optional PBGuildInfo as field 2; a null property
  /// means the field is absent and is neither written nor counted.
  /// </summary>
  public sealed class PBGuildCreateInfo : pb::IMessage {
    private static readonly pb::MessageParser<PBGuildCreateInfo> _parser = new pb::MessageParser<PBGuildCreateInfo>(() => new PBGuildCreateInfo());
    public static pb::MessageParser<PBGuildCreateInfo> Parser { get { return _parser; } }

    private global::Protobuf.PBGuild guild_;
    public global::Protobuf.PBGuild Guild {
      get { return guild_; }
      set {
        guild_ = value;
      }
    }

    private global::Protobuf.PBGuildInfo guildInfo_;
    public global::Protobuf.PBGuildInfo GuildInfo {
      get { return guildInfo_; }
      set {
        guildInfo_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Message fields are tested against null rather than a default value, so an empty but
      // non-null sub-message is still written as its tag plus a zero length.
      if (guild_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Guild);
      }
      if (guildInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(GuildInfo);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (guild_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Guild);
      }
      if (guildInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(GuildInfo);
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
          case 10: {
            // Creates the sub-message only when it is absent. A repeated tag-10 record therefore
            // merges into the existing PBGuild, overwriting its scalars and appending its members.
            if (guild_ == null) {
              guild_ = new global::Protobuf.PBGuild();
            }
            input.ReadMessage(guild_);
            break;
          }
          case 18: {
            if (guildInfo_ == null) {
              guildInfo_ = new global::Protobuf.PBGuildInfo();
            }
            input.ReadMessage(guildInfo_);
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
