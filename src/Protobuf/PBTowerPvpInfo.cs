/*
 * Carries a list of TowerPvpItem entries plus two integers, Mylayer and Type, as repeated embedded
 * field 1 and varint fields 2 and 3. Items has no setter: the message owns the list object, and
 * callers add or remove entries on it. WriteTo, CalculateSize and MergeFrom all handle the list
 * through the shared codec built with tag 10.
 */
namespace Protobuf {
  public sealed class PBTowerPvpInfo : Google.Protobuf.IMessage
  {
    private static readonly Google.Protobuf.FieldCodec<global::Protobuf.TowerPvpItem> _repeated_items_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, global::Protobuf.TowerPvpItem.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::Protobuf.TowerPvpItem> items_ = new Google.Protobuf.Collections.RepeatedField<global::Protobuf.TowerPvpItem>();
    public Google.Protobuf.Collections.RepeatedField<global::Protobuf.TowerPvpItem> Items {
      get { return items_; }
    }

    private int mylayer_;
    public int Mylayer {
      get { return mylayer_; }
      set {
        mylayer_ = value;
      }
    }

    private int type_;
    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    private static readonly Google.Protobuf.MessageParser<PBTowerPvpInfo> _parser = new Google.Protobuf.MessageParser<PBTowerPvpInfo>(() => new PBTowerPvpInfo());
    public static Google.Protobuf.MessageParser<PBTowerPvpInfo> Parser { get { return _parser; } }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // The list is written first, one tag, length and body per item in list order; an empty list
      // adds no bytes.
      items_.WriteTo(output, _repeated_items_codec);
      if (Mylayer != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Mylayer);
      }
      if (Type != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Type);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // The codec's size already includes each item's tag byte and length prefix, so nothing is
      // added on top.
      size += items_.CalculateSize(_repeated_items_codec);
      if (Mylayer != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Mylayer);
      }
      if (Type != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Type);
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
            // Each occurrence appends, so repeated parses into the same instance accumulate items.
            items_.AddEntriesFrom(input, _repeated_items_codec);
            break;
          }
          case 16: {
            Mylayer = input.ReadInt32();
            break;
          }
          case 24: {
            Type = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
