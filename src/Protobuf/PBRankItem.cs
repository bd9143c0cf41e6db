/*
 * Describes one ranking entry as protobuf fields 1 to 5: a 64-bit id, a name, a 64-bit value, a
 * second string and a 32-bit level. Fields 2 and 4 are strings with the length-delimited tags 18
 * and 34, and the rest are varints. Default values are left off the wire, and MergeFrom overwrites
 * whatever it reads.
 */
namespace Protobuf {
  public sealed class PBRankItem : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<PBRankItem> _parser = new Google.Protobuf.MessageParser<PBRankItem>(() => new PBRankItem());
    public static Google.Protobuf.MessageParser<PBRankItem> Parser { get { return _parser; } }

    private long playerId_;
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>
    /// Both string fields start empty, and their setters reject null with CheckNotNull. This keeps
    /// the Length checks in WriteTo and CalculateSize from ever dereferencing null.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private long value_;
    public long Value {
      get { return value_; }
      set {
        value_ = value;
      }
    }

    private string guildName_ = "";
    public string GuildName {
      get { return guildName_; }
      set {
        guildName_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int level_;
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (PlayerId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(PlayerId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      // Value is a signed 64-bit field written as a plain varint, not zigzag encoded, so a
      // negative value costs 10 bytes.
      if (Value != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Value);
      }
      if (GuildName.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(GuildName);
      }
      if (Level != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Level);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (PlayerId != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (Name.Length != 0) {
        // ComputeStringSize counts the UTF-8 byte length plus its length prefix, not the character
        // count. A name of 3 ASCII characters sizes to 1 + (1 + 3) = 5.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
      }
      if (Value != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(Value);
      }
      if (GuildName.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(GuildName);
      }
      if (Level != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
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
          case 8: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Value = input.ReadInt64();
            break;
          }
          case 34: {
            GuildName = input.ReadString();
            break;
          }
          case 40: {
            Level = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
