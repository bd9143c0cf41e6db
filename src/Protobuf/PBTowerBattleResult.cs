/*
 * Pairs a PBTowerInfo with a PBCombatData as embedded messages in fields 1 and 2 (tags 10 and 18).
 * Either may be null, and a null child is omitted when writing. On reading, MergeFrom creates a
 * child only when needed and merges into it, so a child set before the parse keeps any fields the
 * input does not mention.
 */
namespace Protobuf {
  public sealed class PBTowerBattleResult : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBTowerBattleResult> _parser = new Google.Protobuf.MessageParser<PBTowerBattleResult>(() => new PBTowerBattleResult());
    public static Google.Protobuf.MessageParser<PBTowerBattleResult> Parser { get { return _parser; } }

    private PBTowerInfo towerInfo_;
    public PBTowerInfo TowerInfo {
      get { return towerInfo_; }
      set {
        towerInfo_ = value;
      }
    }

    private PBCombatData combat_;
    public PBCombatData Combat {
      get { return combat_; }
      set {
        combat_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // The null check reads the backing field, so an unset child costs no bytes. A child that is
      // set but empty still writes its tag and a zero length, 2 bytes in all.
      if (towerInfo_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(TowerInfo);
      }
      if (combat_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Combat);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (towerInfo_ != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(TowerInfo);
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
            if (towerInfo_ == null) {
              towerInfo_ = new global::Protobuf.PBTowerInfo();
            }
            input.ReadMessage(towerInfo_);
            break;
          }
          case 18: {
            if (combat_ == null) {
              combat_ = new global::Protobuf.PBCombatData();
            }
            input.ReadMessage(combat_);
            break;
          }
        }
      }
    }

  }

}
