/*
 * Holds a player's guild counters and a list of skill pairs, and reads and writes them in protobuf
 * binary form. The six int fields are varints that are omitted when zero. The skill list is
 * written as a series of length-delimited PBPair entries under field 2. Fields are written in
 * field-number order, so the skill list sits between the first counter and the rest.
 */
namespace Protobuf {
  public sealed class PBGuildInfo : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBGuildInfo> _parser = new Google.Protobuf.MessageParser<PBGuildInfo>(() => new PBGuildInfo());
    public static Google.Protobuf.MessageParser<PBGuildInfo> Parser {
      get { return _parser; }
    }

    private int contriTimes_;
    /// <summary>
    /// 门客贡献次数
    /// </summary>
    public int ContriTimes {
      get { return contriTimes_; }
      set {
        contriTimes_ = value;
      }
    }

    /// <summary>
    /// Tag 18 means field 2 with wire type 2. Each pair is its own tagged, length-prefixed entry
    /// rather than part of a packed block.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<PBPair> _repeated_skill_codec
        = Google.Protobuf.FieldCodec.ForMessage(18, PBPair.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<PBPair> skill_ = new Google.Protobuf.Collections.RepeatedField<PBPair>();
    /// <summary>
    /// 已获得门派技能 (门派等级，贡献度)
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<PBPair> Skill {
      get { return skill_; }
    }

    private int level_;
    /// <summary>
    /// 门派等级
    /// </summary>
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int missionRemainTime_;
    /// <summary>
    /// 门派任务剩余时间
    /// </summary>
    public int MissionRemainTime {
      get { return missionRemainTime_; }
      set {
        missionRemainTime_ = value;
      }
    }

    private int tongbiContriTimes_;
    /// <summary>
    /// 捐赠钱币次数
    /// </summary>
    public int TongbiContriTimes {
      get { return tongbiContriTimes_; }
      set {
        tongbiContriTimes_ = value;
      }
    }

    private int yuanbaoContriTimes_;
    /// <summary>
    /// 元宝捐赠次数
    /// </summary>
    public int YuanbaoContriTimes {
      get { return yuanbaoContriTimes_; }
      set {
        yuanbaoContriTimes_ = value;
      }
    }

    private int bossTimes_;
    /// <summary>
    /// 门派boss次数
    /// </summary>
    public int BossTimes {
      get { return bossTimes_; }
      set {
        bossTimes_ = value;
      }
    }

    /// <summary>
    /// Writing follows field numbers 1 through 7, so the skills are emitted between ContriTimes and
    /// Level. Reading does not depend on this order, because MergeFrom dispatches on each tag.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (ContriTimes != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ContriTimes);
      }
      skill_.WriteTo(output, _repeated_skill_codec);
      if (Level != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
      if (MissionRemainTime != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(MissionRemainTime);
      }
      if (TongbiContriTimes != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(TongbiContriTimes);
      }
      if (YuanbaoContriTimes != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(YuanbaoContriTimes);
      }
      if (BossTimes != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(BossTimes);
      }
    }

    /// <summary>
    /// Example: ContriTimes = 3 and BossTimes = 1, with no skills and all other counters zero. Each
    /// present field costs one tag byte and one value byte, so the total is 2 + 2 = 4 bytes.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ContriTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ContriTimes);
      }
      size += skill_.CalculateSize(_repeated_skill_codec);
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
      }
      if (MissionRemainTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(MissionRemainTime);
      }
      if (TongbiContriTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TongbiContriTimes);
      }
      if (YuanbaoContriTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(YuanbaoContriTimes);
      }
      if (BossTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BossTimes);
      }
      return size;
    }

    /// <summary>
    /// Only the exact tags below are matched. For example, field 2 sent with the varint wire type
    /// (tag 16) falls to the default branch and is skipped.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ContriTimes = input.ReadInt32();
            break;
          }
          case 18: {
            // Skills are appended, so calling MergeFrom twice on the same instance duplicates any
            // pairs present in both inputs.
            skill_.AddEntriesFrom(input, _repeated_skill_codec);
            break;
          }
          case 24: {
            Level = input.ReadInt32();
            break;
          }
          case 32: {
            MissionRemainTime = input.ReadInt32();
            break;
          }
          case 40: {
            TongbiContriTimes = input.ReadInt32();
            break;
          }
          case 48: {
            YuanbaoContriTimes = input.ReadInt32();
            break;
          }
          case 56: {
            BossTimes = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
