/*
 * Holds a drawing-research state record and converts it to and from the protobuf wire format.
 * Three repeated int lists use packed encoding. Two repeated lists hold PBPair and PBTriple
 * messages. Three int counters are left off the wire when zero. CalculateSize, WriteTo and
 * MergeFrom visit the fields in the same field-number order, and the size and write steps must
 * test the same conditions.
 */
namespace Protobuf {
  public sealed class PBDianjiInfo : Google.Protobuf.IMessage {
    private static readonly Google.Protobuf.MessageParser<PBDianjiInfo> _parser = new Google.Protobuf.MessageParser<PBDianjiInfo>(() => new PBDianjiInfo());
    public static Google.Protobuf.MessageParser<PBDianjiInfo> Parser {
      get { return _parser; }
    }

    /// <summary>
    /// Tag 10 is field 1 with wire type 2, so the codec writes the whole list as one packed block:
    /// a byte length followed by the varints back to back. For ids 3 and 200 that is 1 tag byte, 1
    /// length byte, then 1 + 2 value bytes, 5 bytes in all. An empty list writes nothing.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<int> _repeated_shouluIds_codec
        = Google.Protobuf.FieldCodec.ForInt32(10);
    private readonly Google.Protobuf.Collections.RepeatedField<int> shouluIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
    /// <summary>
    /// 已收录图纸ID列表
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<int> ShouluIds {
      get { return shouluIds_; }
    }

    private static readonly Google.Protobuf.FieldCodec<int> _repeated_studyedIds_codec
        = Google.Protobuf.FieldCodec.ForInt32(18);
    private readonly Google.Protobuf.Collections.RepeatedField<int> studyedIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
    /// <summary>
    /// 已参研图纸ID
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<int> StudyedIds {
      get { return studyedIds_; }
    }

    private static readonly Google.Protobuf.FieldCodec<int> _repeated_studyingIds_codec
        = Google.Protobuf.FieldCodec.ForInt32(26);
    private readonly Google.Protobuf.Collections.RepeatedField<int> studyingIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
    /// <summary>
    /// 正在参研图纸ID
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<int> StudyingIds {
      get { return studyingIds_; }
    }

    /// <summary>
    /// Unlike the int lists, message entries cannot be packed. Each PBPair is written as a separate
    /// entry under tag 34 (field 4, length-delimited).
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<PBPair> _repeated_studyTime_codec
        = Google.Protobuf.FieldCodec.ForMessage(34, PBPair.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<PBPair> studyTime_ = new Google.Protobuf.Collections.RepeatedField<PBPair>();
    /// <summary>
    /// 正在参研物件剩余时间
    /// k是piece表Id，v是时间戳
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<PBPair> StudyTime {
      get { return studyTime_; }
    }

    private int buyQueueNum_;
    /// <summary>
    /// 一天内购买参研队列个数，包含免费的
    /// </summary>
    public int BuyQueueNum {
      get { return buyQueueNum_; }
      set {
        buyQueueNum_ = value;
      }
    }

    /// <summary>
    /// Tag 50 is field 6, length-delimited, and each entry is a PBTriple message.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<PBTriple> _repeated_zhushu_codec
        = Google.Protobuf.FieldCodec.ForMessage(50, PBTriple.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<PBTriple> zhushu_ = new Google.Protobuf.Collections.RepeatedField<PBTriple>();
    /// <summary>
    /// 正在推演的洪荒虚影(item_id, zhushu, left_time)
    /// </summary>
    public Google.Protobuf.Collections.RepeatedField<PBTriple> Zhushu {
      get { return zhushu_; }
    }

    private int yanduSpeedTimes_;
    /// <summary>
    /// 今日进度加速次数
    /// </summary>
    public int YanduSpeedTimes {
      get { return yanduSpeedTimes_; }
      set {
        yanduSpeedTimes_ = value;
      }
    }

    private int yanduCompleteTimes_;
    /// <summary>
    /// 今日进度完成次数
    /// </summary>
    public int YanduCompleteTimes {
      get { return yanduCompleteTimes_; }
      set {
        yanduCompleteTimes_ = value;
      }
    }

    /// <summary>
    /// Repeated fields are written without a check because an empty list produces no bytes. Scalars
    /// need an explicit zero check.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      shouluIds_.WriteTo(output, _repeated_shouluIds_codec);
      studyedIds_.WriteTo(output, _repeated_studyedIds_codec);
      studyingIds_.WriteTo(output, _repeated_studyingIds_codec);
      studyTime_.WriteTo(output, _repeated_studyTime_codec);
      if (BuyQueueNum != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(BuyQueueNum);
      }
      zhushu_.WriteTo(output, _repeated_zhushu_codec);
      if (YanduSpeedTimes != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(YanduSpeedTimes);
      }
      if (YanduCompleteTimes != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(YanduCompleteTimes);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += shouluIds_.CalculateSize(_repeated_shouluIds_codec);
      size += studyedIds_.CalculateSize(_repeated_studyedIds_codec);
      size += studyingIds_.CalculateSize(_repeated_studyingIds_codec);
      size += studyTime_.CalculateSize(_repeated_studyTime_codec);
      if (BuyQueueNum != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BuyQueueNum);
      }
      size += zhushu_.CalculateSize(_repeated_zhushu_codec);
      if (YanduSpeedTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(YanduSpeedTimes);
      }
      if (YanduCompleteTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(YanduCompleteTimes);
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
          // Both wire forms of each packed int list are accepted. Tag 10 is the packed block, and
          // tag 8 is the same field 1 sent one varint at a time. AddEntriesFrom handles either
          // form and appends, so values from several blocks or single entries accumulate in
          // arrival order.
          case 10:
          case 8: {
            shouluIds_.AddEntriesFrom(input, _repeated_shouluIds_codec);
            break;
          }
          case 18:
          case 16: {
            studyedIds_.AddEntriesFrom(input, _repeated_studyedIds_codec);
            break;
          }
          case 26:
          case 24: {
            studyingIds_.AddEntriesFrom(input, _repeated_studyingIds_codec);
            break;
          }
          // Message lists have only the one tag form. Each occurrence appends one parsed PBPair.
          case 34: {
            studyTime_.AddEntriesFrom(input, _repeated_studyTime_codec);
            break;
          }
          // Field 5 is a plain varint scalar, so a later occurrence overwrites an earlier one.
          case 40: {
            BuyQueueNum = input.ReadInt32();
            break;
          }
          case 50: {
            zhushu_.AddEntriesFrom(input, _repeated_zhushu_codec);
            break;
          }
          case 56: {
            YanduSpeedTimes = input.ReadInt32();
            break;
          }
          case 64: {
            YanduCompleteTimes = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}
