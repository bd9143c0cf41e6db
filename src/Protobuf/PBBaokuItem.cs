/*
 * Encodes one entry of seven scalar fields as protobuf fields 1 to 7, in declaration order: a
 * 64-bit id, a string and five 32-bit integers. Each field is written only when it differs from
 * its default of zero or the empty string, so a newly constructed instance serializes to zero
 * bytes. MergeFrom overwrites each field it meets and leaves absent ones unchanged.
 */
namespace Protobuf {
  public sealed class PBBaokuItem : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBBaokuItem> _parser = new Google.Protobuf.MessageParser<PBBaokuItem>(() => new PBBaokuItem());
    public static Google.Protobuf.MessageParser<PBBaokuItem> Parser { get { return _parser; } }

    private long playerId_;
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    private int remainTime_;
    public int RemainTime {
      get { return remainTime_; }
      set {
        remainTime_ = value;
      }
    }

    /// <summary>
    /// Starts as empty rather than null so WriteTo and CalculateSize can read Name.Length without a
    /// null check. The setter keeps that rule by passing value through CheckNotNull, which throws
    /// on null.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int index_;
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    private int height_;
    public int Height {
      get { return height_; }
      set {
        height_ = value;
      }
    }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    private int robTime_;
    public int RobTime {
      get { return robTime_; }
      set {
        robTime_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (PlayerId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (RemainTime != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(RemainTime);
      }
      // Tag 26 is field 3 with wire type 2 (3 << 3 | 2), the length-delimited form that strings
      // use. Every other tag in this message uses wire type 0.
      if (Name.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Name);
      }
      if (Index != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Index);
      }
      if (Height != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Height);
      }
      if (Level != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Level);
      }
      if (RobTime != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(RobTime);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0L) {
        // Varint size depends on the value: a PlayerId of 300 needs 2 bytes, giving 1 + 2 = 3. A
        // negative value takes 10 bytes, for Int64 fields and for sign-extended Int32 fields
        // alike.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (RemainTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RemainTime);
      }
      if (Name.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
      }
      if (Index != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Index);
      }
      if (Height != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Height);
      }
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
      }
      if (RobTime != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(RobTime);
      }
      return size;
    }

    public void MergeFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Tags not listed below are skipped, so input carrying extra fields still parses.
          default:
            input.SkipLastField();
            break;
          case 8: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 16: {
            RemainTime = input.ReadInt32();
            break;
          }
          case 26: {
            Name = input.ReadString();
            break;
          }
          case 32: {
            Index = input.ReadInt32();
            break;
          }
          case 40: {
            Height = input.ReadInt32();
            break;
          }
          case 48: {
            Level = input.ReadInt32();
            break;
          }
          case 56: {
            RobTime = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
