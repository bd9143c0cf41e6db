/*
 * Pairs a PBTowerInfo with a PBGainLose as embedded messages in fields 1 and 2 (tags 10 and 18),
 * each written only when not null. MergeFrom creates a child the first time it sees that child's
 * tag. Each later occurrence merges into the same object, so split encodings of a child combine
 * rather than replace one another.
 */
namespace Protobuf {
  public sealed class PBTowerRushResult : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBTowerRushResult> _parser = new Google.Protobuf.MessageParser<PBTowerRushResult>(() => new PBTowerRushResult());
    public static Google.Protobuf.MessageParser<PBTowerRushResult> Parser { get { return _parser; } }

    private PBTowerInfo towerInfo_;
    public PBTowerInfo TowerInfo {
      get { return towerInfo_; }
      set {
        towerInfo_ = value;
      }
    }

    private PBGainLose gainLose_;
    public PBGainLose GainLose {
      get { return gainLose_; }
      set {
        gainLose_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (towerInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(TowerInfo);
      }
      if (gainLose_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(GainLose);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (towerInfo_ != null) {
        // Each present child adds one tag byte to ComputeMessageSize, which already includes the
        // child's length prefix and the result of its own CalculateSize.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TowerInfo);
      }
      if (gainLose_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(GainLose);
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
            if (towerInfo_ == null) {
              towerInfo_ = new global::Protobuf.PBTowerInfo();
            }
            input.ReadMessage(towerInfo_);
            break;
          }
          case 18: {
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

}
