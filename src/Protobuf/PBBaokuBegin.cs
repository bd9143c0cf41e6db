/*
 * Carries one nested PBBaokuItem plus two integers, Level and Exp, as a protobuf message: field 1
 * is an embedded message and fields 2 and 3 are varint int32 values. WriteTo emits only fields
 * that differ from their defaults, and CalculateSize must predict exactly those bytes. MergeFrom
 * reads tags until the input ends, overwriting the scalars and merging into the existing item.
 */
namespace Protobuf {
  public sealed class PBBaokuBegin : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBBaokuBegin> _parser = new Google.Protobuf.MessageParser<PBBaokuBegin>(() => new PBBaokuBegin());
    public static Google.Protobuf.MessageParser<PBBaokuBegin> Parser { get { return _parser; } }

    private PBBaokuItem item_;
    public PBBaokuItem Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int exp_;
    public int Exp {
      get { return exp_; }
      set {
        exp_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // A null item is left out entirely. Tag 10 is field 1 with wire type 2, so WriteMessage
      // follows it with a length prefix and then the nested bytes.
      if (item_ != null) {
        output.WriteRawTag(10);
        output.WriteMessage(Item);
      }
      if (Level != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Level);
      }
      if (Exp != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Exp);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (item_ != null) {
        // The leading 1 is the single tag byte; ComputeMessageSize already counts the nested
        // length prefix.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Item);
      }
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Exp != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Exp);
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
            // Reusing an existing item means a repeated field 1 merges into it rather than
            // replacing it.
            if (item_ == null) {
              item_ = new global::Protobuf.PBBaokuItem();
            }
            input.ReadMessage(item_);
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
        }
      }
    }

  }

}
