/*
 * Holds three 32-bit integers, Current, Max and ResetTimes, as protobuf varint fields 1, 2 and 3.
 * Nothing here ties Current to Max; the message only carries the values that are set, and omits
 * zeros when written.
 */
namespace Protobuf {
  public sealed class PBTowerInfo : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBTowerInfo> _parser = new Google.Protobuf.MessageParser<PBTowerInfo>(() => new PBTowerInfo());
    public static Google.Protobuf.MessageParser<PBTowerInfo> Parser { get { return _parser; } }

    private int current_;
    public int Current {
      get { return current_; }
      set {
        current_ = value;
      }
    }

    private int max_;
    public int Max {
      get { return max_; }
      set {
        max_ = value;
      }
    }

    private int resetTimes_;
    public int ResetTimes {
      get { return resetTimes_; }
      set {
        resetTimes_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Fields are emitted in field-number order, each only if nonzero, so an instance with all
      // three at zero encodes to an empty message.
      if (Current != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Current);
      }
      if (Max != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Max);
      }
      if (ResetTimes != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ResetTimes);
      }
    }

    public int CalculateSize() {
      // Current 12, Max 150 and ResetTimes 0 give (1 + 1) + (1 + 2) = 5 bytes, with ResetTimes
      // adding nothing.
      int size = 0;
      if (Current != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Current);
      }
      if (Max != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Max);
      }
      if (ResetTimes != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(ResetTimes);
      }
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any other tag is skipped, including one that uses these field numbers with a different
          // wire type.
          default:
            input.SkipLastField();
            break;
          case 8: {
            Current = input.ReadInt32();
            break;
          }
          case 16: {
            Max = input.ReadInt32();
            break;
          }
          case 24: {
            ResetTimes = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
