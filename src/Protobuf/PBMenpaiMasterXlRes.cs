/*
 * Carries a disciple's type, level, experience, bonus and discount counters, plus a nested
 * PBGainLose record, in protobuf binary form. Seven int fields use varint tags 8 through 56 and
 * are omitted when zero. Field 8 holds the nested message, which is written only when it is not
 * null. The size, write and read methods walk the same eight fields in the same order.
 */
namespace Protobuf {
  public sealed class PBMenpaiMasterXlRes : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBMenpaiMasterXlRes> _parser = new Google.Protobuf.MessageParser<PBMenpaiMasterXlRes>(() => new PBMenpaiMasterXlRes());
    public static Google.Protobuf.MessageParser<PBMenpaiMasterXlRes> Parser {
      get { return _parser; }
    }

    private int type_;
    /// <summary>
    /// 闲徒的类型，见discipline.slk类型说明
    /// </summary>
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    private int level_;
    /// <summary>
    /// 闲徒的等级
    /// </summary>
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int exp_;
    /// <summary>
    /// 闲徒的当前经验  经验满之后经验不增加，等级不再提升，需点击一键领悟
    /// </summary>
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    private int bonus_;
    /// <summary>
    /// 当前可领取的doContribution值  领取后变为0
    /// </summary>
    public int Bonus {
      get { return bonus_; }
      set {
        bonus_ = value;
      }
    }

    private int discountTimes_;
    /// <summary>
    /// 已使用优惠传功次数
    /// </summary>
    public int DiscountTimes {
      get { return discountTimes_; }
      set {
        discountTimes_ = value;
      }
    }

    private int discountTime_;
    /// <summary>
    /// 优惠传功的剩余时间
    /// </summary>
    public int DiscountTime {
      get { return discountTime_; }
      set {
        discountTime_ = value;
      }
    }

    private int freeTimes_;
    /// <summary>
    /// 优惠传功次数
    /// </summary>
    public int FreeTimes {
      get { return freeTimes_; }
      set {
        freeTimes_ = value;
      }
    }

    private PBGainLose gainLose_;
    /// <summary>
    /// 传功增加的经验
    /// </summary>
    public PBGainLose GainLose {
      get { return gainLose_; }
      set {
        gainLose_ = value;
      }
    }

    /// <summary>
    /// Zero is the default for every int here. A Bonus cleared to 0, for example, sends no bytes
    /// for that field and reads back as 0.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      if (Level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Level);
      }
      if (Exp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Exp);
      }
      if (Bonus != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Bonus);
      }
      if (DiscountTimes != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(DiscountTimes);
      }
      if (DiscountTime != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(DiscountTime);
      }
      if (FreeTimes != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(FreeTimes);
      }
      // Tag 66 is field 8 with wire type 2. The nested message is preceded by its own length,
      // taken from PBGainLose's CalculateSize.
      if (gainLose_ != null) {
        output.WriteRawTag(66);
        output.WriteMessage(GainLose);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (Type != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Type);
      }
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Exp != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Exp);
      }
      if (Bonus != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Bonus);
      }
      if (DiscountTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DiscountTimes);
      }
      if (DiscountTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DiscountTime);
      }
      if (FreeTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(FreeTimes);
      }
      // The nested cost is one tag byte plus the length prefix and the body. A present but empty
      // PBGainLose still costs 1 + 1 = 2 bytes.
      if (gainLose_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(GainLose);
      }
      return size;
    }

    /// <summary>
    /// A later occurrence of a scalar overwrites an earlier one, and unrecognised tags are skipped
    /// instead of causing an error.
    /// </summary>
    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 16: {
            Level = input.ReadInt32();
            break;
          }
          case 24: {
            Exp = input.ReadInt32();
            break;
          }
          case 32: {
            Bonus = input.ReadInt32();
            break;
          }
          case 40: {
            DiscountTimes = input.ReadInt32();
            break;
          }
          case 48: {
            DiscountTime = input.ReadInt32();
            break;
          }
          case 56: {
            FreeTimes = input.ReadInt32();
            break;
          }
          case 66: {
            // Merges into the existing GainLose when one is already set. Any fields of that object
            // that the input does not carry keep their current values.
            if (gainLose_ == null) {
              gainLose_ = new PBGainLose();
            }
            input.ReadMessage(gainLose_);
            break;
          }
        }
      }
    }
  }

}
