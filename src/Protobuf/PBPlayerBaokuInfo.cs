/*
 * Holds six 32-bit values as protobuf varint fields 1 to 6, with tags 8, 16, 24, 32, 40 and 48
 * (field number shifted left three bits, wire type 0). WriteTo skips any zero field, and
 * CalculateSize mirrors the same checks to return the exact encoded length. MergeFrom assigns each
 * field it reads, so a later occurrence of a tag overwrites an earlier one.
 */
namespace Protobuf {
  public sealed class PBPlayerBaokuInfo : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBPlayerBaokuInfo> _parser = new Google.Protobuf.MessageParser<PBPlayerBaokuInfo>(() => new PBPlayerBaokuInfo());
    public static Google.Protobuf.MessageParser<PBPlayerBaokuInfo> Parser { get { return _parser; } }

    private int currentIndex_;
    public int CurrentIndex {
      get { return currentIndex_; }
      set {
        currentIndex_ = value;
      }
    }

    private int robTimes_;
    public int RobTimes {
      get { return robTimes_; }
      set {
        robTimes_ = value;
      }
    }

    private int husongTimes_;
    public int HusongTimes {
      get { return husongTimes_; }
      set {
        husongTimes_ = value;
      }
    }

    private int freshTimes_;
    public int FreshTimes {
      get { return freshTimes_; }
      set {
        freshTimes_ = value;
      }
    }

    private int completeTime_;
    public int CompleteTime {
      get { return completeTime_; }
      set {
        completeTime_ = value;
      }
    }

    private int husongBuyTimes_;
    public int HusongBuyTimes {
      get { return husongBuyTimes_; }
      set {
        husongBuyTimes_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Zero is the default, so a zero value never goes on the wire and reads back as zero. The
      // receiver cannot tell zero from absent.
      if (CurrentIndex != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(CurrentIndex);
      }
      if (RobTimes != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RobTimes);
      }
      if (HusongTimes != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(HusongTimes);
      }
      if (FreshTimes != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(FreshTimes);
      }
      if (CompleteTime != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(CompleteTime);
      }
      if (HusongBuyTimes != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(HusongBuyTimes);
      }
    }

    public int CalculateSize() {
      // Each present field costs one tag byte plus its varint: CurrentIndex 5 and RobTimes 200
      // give (1 + 1) + (1 + 2) = 5 bytes. Any branch changed in WriteTo must change here too, or a
      // length prefix written for this message when nested will disagree with its bytes.
      int size = 0;
      if (CurrentIndex != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CurrentIndex);
      }
      if (RobTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RobTimes);
      }
      if (HusongTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HusongTimes);
      }
      if (FreshTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(FreshTimes);
      }
      if (CompleteTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CompleteTime);
      }
      if (HusongBuyTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(HusongBuyTimes);
      }
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A known field number
      // arriving with a different wire type forms a different tag, falls to the default branch and
      // is skipped.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            CurrentIndex = input.ReadInt32();
            break;
          }
          case 16: {
            RobTimes = input.ReadInt32();
            break;
          }
          case 24: {
            HusongTimes = input.ReadInt32();
            break;
          }
          case 32: {
            FreshTimes = input.ReadInt32();
            break;
          }
          case 40: {
            CompleteTime = input.ReadInt32();
            break;
          }
          case 48: {
            HusongBuyTimes = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
