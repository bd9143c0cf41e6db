/*
 * Defines message types for boss encounters and converts them to and from the protobuf binary wire
 * format. Each class has three methods that must stay in step. CalculateSize predicts the byte
 * count. WriteTo emits each non-default field as a one-byte tag followed by its value. MergeFrom
 * reads tags until the input ends and routes each one to its field. PBBossRewardRecord holds a
 * list of PBBossRewardItem, and PBBossBeHurt and PBBattleBoss each embed a PBBossInfo next to one
 * other nested message. Each class exposes a static Parser that the library uses to get an empty
 * instance to fill.
 */
namespace Protobuf {
  /// <summary>
  /// A flat record of nine numeric counters. Every field is a scalar, so a field holding the
  /// default zero is left off the wire and reads back as zero.
  /// </summary>
  public sealed class PBBossInfo : Google.Protobuf.IMessage {
    /// <summary>
    /// One parser is shared by all callers. Its factory lambda hands the library a fresh empty
    /// instance to merge each parsed message into.
    /// </summary>
    private static readonly Google.Protobuf.MessageParser<PBBossInfo> _parser = new Google.Protobuf.MessageParser<PBBossInfo>(() => new PBBossInfo());
    public static Google.Protobuf.MessageParser<PBBossInfo> Parser {
      get { return _parser; }
    }

    private int level_;
    /// <summary>
    /// 等级
    /// </summary>
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int hpPercent_;
    /// <summary>
    /// 血量百分比
    /// </summary>
    public int HpPercent {
      get { return hpPercent_; }
      set {
        hpPercent_ = value;
      }
    }

    private long ry_;
    /// <summary>
    /// 总入伤
    /// </summary>
    public long Ry {
      get { return ry_; }
      set {
        ry_ = value;
      }
    }

    private int ryRank_;
    /// <summary>
    /// 总入伤排名
    /// </summary>
    public int RyRank {
      get { return ryRank_; }
      set {
        ryRank_ = value;
      }
    }

    private long hurt_;
    /// <summary>
    /// 副本总伤害
    /// </summary>
    public long Hurt {
      get { return hurt_; }
      set {
        hurt_ = value;
      }
    }

    private int hurtRank_;
    /// <summary>
    /// 伤害排名
    /// </summary>
    public int HurtRank {
      get { return hurtRank_; }
      set {
        hurtRank_ = value;
      }
    }

    private int guildRank_;
    /// <summary>
    /// 门派排名
    /// </summary>
    public int GuildRank {
      get { return guildRank_; }
      set {
        guildRank_ = value;
      }
    }

    private int rebornTime_;
    /// <summary>
    /// boss复活时间
    /// </summary>
    public int RebornTime {
      get { return rebornTime_; }
      set {
        rebornTime_ = value;
      }
    }

    private long guildHurt_;
    /// <summary>
    /// 门派伤害
    /// </summary>
    public long GuildHurt {
      get { return guildHurt_; }
      set {
        guildHurt_ = value;
      }
    }

    /// <summary>
    /// Writes fields in ascending field-number order. A tag byte is the field number shifted left
    /// three bits, ORed with wire type 0 (varint). So 8 is field 1, 16 is field 2, and 32 jumps to
    /// field 4, because no field 3 is written.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Level != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Level);
      }
      if (HpPercent != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(HpPercent);
      }
      if (Ry != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Ry);
      }
      if (RyRank != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(RyRank);
      }
      if (Hurt != 0L) {
        output.WriteRawTag(48);
        output.WriteInt64(Hurt);
      }
      if (HurtRank != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(HurtRank);
      }
      if (GuildRank != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(GuildRank);
      }
      if (RebornTime != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(RebornTime);
      }
      if (GuildHurt != 0L) {
        output.WriteRawTag(80);
        output.WriteInt64(GuildHurt);
      }
    }

    /// <summary>
    /// Must test exactly the same conditions as WriteTo, because an enclosing message writes this
    /// total as the length prefix in front of the bytes. Each present field costs one tag byte plus
    /// its varint length. Level = 300 gives 1 + 2 = 3 bytes. A negative int32 is sign-extended to
    /// ten varint bytes, giving 1 + 10 = 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
      }
      if (HpPercent != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HpPercent);
      }
      // Ry, Hurt and GuildHurt are int64 and are sized with ComputeInt64Size. The tag still takes
      // one byte, because every field number here is below 16.
      if (Ry != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Ry);
      }
      if (RyRank != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RyRank);
      }
      if (Hurt != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Hurt);
      }
      if (HurtRank != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HurtRank);
      }
      if (GuildRank != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(GuildRank);
      }
      if (RebornTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RebornTime);
      }
      if (GuildHurt != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(GuildHurt);
      }
      return size;
    }

    /// <summary>
    /// Loops until ReadTag returns 0, which happens at the end of the input or at the limit set by
    /// an enclosing message. Scalars are overwritten, so when a field appears twice the last value
    /// wins. Fields absent from the input keep their current values rather than being reset.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unknown tags are skipped rather than rejected. This covers tag 24 (field 3) and a
          // known field number sent with another wire type, so extra fields from a sender do not
          // stop parsing.
          default:
            input.SkipLastField();
            break;
          case 8: {
            Level = input.ReadInt32();
            break;
          }
          case 16: {
            HpPercent = input.ReadInt32();
            break;
          }
          case 32: {
            Ry = input.ReadInt64();
            break;
          }
          case 40: {
            RyRank = input.ReadInt32();
            break;
          }
          case 48: {
            Hurt = input.ReadInt64();
            break;
          }
          case 56: {
            HurtRank = input.ReadInt32();
            break;
          }
          case 64: {
            GuildRank = input.ReadInt32();
            break;
          }
          case 72: {
            RebornTime = input.ReadInt32();
            break;
          }
          case 80: {
            GuildHurt = input.ReadInt64();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// One reward entry with a time, a name, a type and a list of PBPair rewards.
  /// </summary>
  public sealed class PBBossRewardItem : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBBossRewardItem> _parser = new Google.Protobuf.MessageParser<PBBossRewardItem>(() => new PBBossRewardItem());
    public static Google.Protobuf.MessageParser<PBBossRewardItem> Parser {
      get { return _parser; }
    }

    private int time_;
    /// <summary>
    /// 时间
    /// </summary>
    public int Time {
      get { return time_; }
      set {
        time_ = value;
      }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so WriteTo and CalculateSize can read
    /// Name.Length without a null check.
    /// </summary>
    private string name_ = "";
    /// <summary>
    /// 名称
    /// </summary>
    public string Name {
      get { return name_; }
      set {
        // Rejects null with an exception, which keeps the non-null rule that those Length checks
        // rely on.
        name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int type_;
    /// <summary>
    /// 类型
    /// </summary>
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    /// <summary>
    /// Tag 34 is field 4 with wire type 2 (length-delimited). Each PBPair is written as its own
    /// tagged, length-prefixed entry.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<PBPair> _repeated_reward_codec
        = Google.Protobuf.FieldCodec.ForMessage(34, PBPair.Parser);
    /// <summary>
    /// Read-only with no setter: callers add to or clear this list instead of replacing it.
    /// </summary>
    private readonly Google.Protobuf.Collections.RepeatedField<PBPair> reward_ = new Google.Protobuf.Collections.RepeatedField<PBPair>();
    /// <summary>
    /// 奖励
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<PBPair> Reward {
      get { return reward_; }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Time != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Time);
      }
      // An empty name counts as the default and is omitted. Tag 18 is field 2, length-delimited,
      // and the string is written as UTF-8 behind its byte length.
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Type != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Type);
      }
      // Writes nothing when the list is empty, so no presence check is needed here.
      reward_.WriteTo(output, _repeated_reward_codec);
    }

    public int CalculateSize() {
      int size = 0;
      if (Time != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Time);
      }
      if (Name.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
      }
      if (Type != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Type);
      }
      size += reward_.CalculateSize(_repeated_reward_codec);
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Time = input.ReadInt32();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Type = input.ReadInt32();
            break;
          }
          case 34: {
            // Appends the entries, so merging two encodings of the same item concatenates their
            // reward lists.
            reward_.AddEntriesFrom(input, _repeated_reward_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Wraps a single repeated field of reward items. An empty record encodes to zero bytes.
  /// </summary>
  public sealed class PBBossRewardRecord : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBBossRewardRecord> _parser = new Google.Protobuf.MessageParser<PBBossRewardRecord>(() => new PBBossRewardRecord());
    public static Google.Protobuf.MessageParser<PBBossRewardRecord> Parser {
      get { return _parser; }
    }

    private static readonly Google.Protobuf.FieldCodec<PBBossRewardItem> _repeated_record_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, PBBossRewardItem.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<PBBossRewardItem> record_ = new Google.Protobuf.Collections.RepeatedField<PBBossRewardItem>();
    /// <summary>
    /// 击杀boss记录
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<PBBossRewardItem> Record {
      get { return record_; }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      record_.WriteTo(output, _repeated_record_codec);
    }

    public int CalculateSize() {
      int size = 0;
      size += record_.CalculateSize(_repeated_record_codec);
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // Each occurrence of tag 10 parses one PBBossRewardItem through that type's Parser and
            // appends it.
            record_.AddEntriesFrom(input, _repeated_record_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Carries two optional nested messages. Null means absent, and only the non-null ones are
  /// written.
  /// </summary>
  public sealed class PBBossBeHurt : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBBossBeHurt> _parser = new Google.Protobuf.MessageParser<PBBossBeHurt>(() => new PBBossBeHurt());
    public static Google.Protobuf.MessageParser<PBBossBeHurt> Parser {
      get { return _parser; }
    }

    private PBBossInfo bossInfo_;
    /// <summary>
    /// 当前副本boss信息
    /// </summary>
    public PBBossInfo BossInfo {
      get { return bossInfo_; }
      set {
        bossInfo_ = value;
      }
    }

    private PBPairIntString hurtInfo_;
    /// <summary>
    /// 结算信息--当前伤害值 传闻描述
    /// </summary>
    public PBPairIntString HurtInfo {
      get { return hurtInfo_; }
      set {
        hurtInfo_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Presence is tested on the backing field, not on a zero value. A set message whose fields
      // are all defaults is therefore still written, as a tag plus a zero length.
      if (bossInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(BossInfo);
      }
      if (hurtInfo_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(HurtInfo);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (bossInfo_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BossInfo);
      }
      if (hurtInfo_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(HurtInfo);
      }
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            // When the field is already set, the incoming bytes are merged into the existing
            // instance rather than replacing it. A repeated tag 10 therefore combines both
            // encodings field by field.
            if (bossInfo_ == null) {
              bossInfo_ = new PBBossInfo();
            }
            input.ReadMessage(bossInfo_);
            break;
          }
          case 18: {
            if (hurtInfo_ == null) {
              hurtInfo_ = new PBPairIntString();
            }
            input.ReadMessage(hurtInfo_);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Same layout as PBBossBeHurt, except that the second nested field holds a PBCombatData. Tags 10
  /// and 18 are fields 1 and 2, both length-delimited.
  /// </summary>
  public sealed class PBBattleBoss : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBBattleBoss> _parser = new Google.Protobuf.MessageParser<PBBattleBoss>(() => new PBBattleBoss());
    public static Google.Protobuf.MessageParser<PBBattleBoss> Parser {
      get { return _parser; }
    }

    private PBBossInfo bossInfo_;
    /// <summary>
    /// 副本信息信息
    /// </summary>
    public PBBossInfo BossInfo {
      get { return bossInfo_; }
      set {
        bossInfo_ = value;
      }
    }

    private PBCombatData combat_;
    /// <summary>
    /// 战斗日志
    /// </summary>
    public PBCombatData Combat {
      get { return combat_; }
      set {
        combat_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (bossInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(BossInfo);
      }
      if (combat_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Combat);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (bossInfo_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(BossInfo);
      }
      if (combat_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Combat);
      }
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            if (bossInfo_ == null) {
              bossInfo_ = new PBBossInfo();
            }
            input.ReadMessage(bossInfo_);
            break;
          }
          case 18: {
            // Created only on first read, so Combat stays null after parsing an input that lacks
            // field 2.
            if (combat_ == null) {
              combat_ = new PBCombatData();
            }
            input.ReadMessage(combat_);
            break;
          }
        }
      }
    }
  }

}
