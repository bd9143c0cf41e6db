/*
 * Describes one entry of the list in PBTowerPvpInfo as protobuf fields 1 to 5: a 64-bit id, a
 * name, a 32-bit layer, a flag and a 32-bit level. Zero, empty and false values are left off the
 * wire. MergeFrom overwrites each field whose tag it finds and skips unknown tags.
 */
namespace Protobuf {
  public sealed class TowerPvpItem : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.MessageParser<TowerPvpItem> _parser = new Google.Protobuf.MessageParser<TowerPvpItem>(() => new TowerPvpItem());
    public static Google.Protobuf.MessageParser<TowerPvpItem> Parser { get { return _parser; } }

    private long entityId_;
    public long EntityId {
      get { return entityId_; }
      set {
        entityId_ = value;
      }
    }

    /// <summary>
    /// Defaults to empty and rejects null through CheckNotNull, which throws, so Name.Length can be
    /// read without a null check.
    /// </summary>
    private string name_ = "";
    public string Name {
      get { return name_; }
      set {
        name_ = Google.Protobuf.ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int layer_;
    public int Layer {
      get { return layer_; }
      set {
        layer_ = value;
      }
    }

    private bool isMonster_;
    public bool IsMonster {
      get { return isMonster_; }
      set {
        isMonster_ = value;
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
      if (EntityId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(EntityId);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Layer != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Layer);
      }
      // The bool is written only when true, under tag 32 (field 4, varint). A false value is
      // simply absent and reads back as false.
      if (IsMonster != false) {
        output.WriteRawTag(32);
        output.WriteBool(IsMonster);
      }
      if (Level != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Level);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (EntityId != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(EntityId);
      }
      if (Name.Length != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(Name);
      }
      if (Layer != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Layer);
      }
      if (IsMonster != false) {
        // A bool always encodes as one value byte, so the size is the tag byte plus 1, with no
        // size call needed.
        size += 1 + 1;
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
            EntityId = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Layer = input.ReadInt32();
            break;
          }
          case 32: {
            IsMonster = input.ReadBool();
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
