/*
 * Defines a shop message (a Type plus a list of goods), a list of shops, and a goods entry of
 * eight int fields. Encoding nests three levels: PBShopList writes each PBShop through a field-1
 * message codec, and each PBShop writes its goods through a field-2 codec built on
 * PBShopGoods.Parser. Sizes from the inner CalculateSize become the length prefixes at the outer
 * level, so each type's WriteTo and CalculateSize must stay in step.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBShop : pb::IMessage {
    public static pb::MessageParser<PBShop> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBShop> _parser = new pb::MessageParser<PBShop>(() => new PBShop());

    private int type_;
    private readonly pbc::RepeatedField<global::Protobuf.PBShopGoods> goods_ = new pbc::RepeatedField<global::Protobuf.PBShopGoods>();
    /// <summary>
    /// Goods are field 2, so the codec tag is 18 (2 × 8 + 2), not 10. If this tag and the case
    /// label in MergeFrom disagreed, written goods would land in the default branch and be skipped.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBShopGoods> _repeated_goods_codec
        = pb::FieldCodec.ForMessage(18, global::Protobuf.PBShopGoods.Parser);

    public int Type {
      get { return type_; }
      set {
        type_ = value;
      }
    }

    public pbc::RepeatedField<global::Protobuf.PBShopGoods> Goods {
      get { return goods_; }
    }

    /// <summary>
    /// Type (tag 8) is written before the goods. A shop with Type = 0 and no goods encodes to zero
    /// bytes, yet PBShopList still writes it as tag 10 plus length 0, so it comes back as an empty
    /// list element.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Type != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Type);
      }
      goods_.WriteTo(output, _repeated_goods_codec);
    }

    public int CalculateSize() {
      var size = 0;
      if (Type != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Type);
      }
      size += goods_.CalculateSize(_repeated_goods_codec);
      return size;
    }

    /// <summary>
    /// Each tag-18 record appends a good and tag 8 overwrites Type; other tags are skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Type = input.ReadInt32();
            break;
          }
          case 18: {
            goods_.AddEntriesFrom(input, _repeated_goods_codec);
            break;
          }
        }
      }
    }
  }

  public sealed class PBShopList : pb::IMessage {
    public static pb::MessageParser<PBShopList> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBShopList> _parser = new pb::MessageParser<PBShopList>(() => new PBShopList());

    private readonly pbc::RepeatedField<global::Protobuf.PBShop> list_ = new pbc::RepeatedField<global::Protobuf.PBShop>();
    /// <summary>
    /// Field 1 carries whole PBShop messages, so each length prefix covers the shop together with
    /// all its nested goods.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBShop> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBShop.Parser);

    public pbc::RepeatedField<global::Protobuf.PBShop> List {
      get { return list_; }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    /// <summary>
    /// Each shop adds a tag byte, a varint length and its own CalculateSize, which already counts
    /// the goods' tags and lengths. Example: a shop holding only Type = 2 is 2 bytes, so it adds 1
    /// + 1 + 2 = 4.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
      return size;
    }

    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Eight int fields, numbered 1 to 8 in declaration order and all varint-encoded; PBShop's codec
  /// parses each element with this Parser.
  /// </summary>
  public sealed class PBShopGoods : pb::IMessage {
    public static pb::MessageParser<PBShopGoods> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBShopGoods> _parser = new pb::MessageParser<PBShopGoods>(() => new PBShopGoods());

    private int index_;
    private int itemId_;
    private int itemCount_;
    private int priceType_;
    private int priceCount_;
    private int subType_;
    private int remain_;
    private int discount_;
    
    public int Index {
      get { return index_; }
      set {
        index_ = value;
      }
    }

    public int ItemId {
      get { return itemId_; }
      set {
        itemId_ = value;
      }
    }

    public int ItemCount {
      get { return itemCount_; }
      set {
        itemCount_ = value;
      }
    }

    public int PriceType {
      get { return priceType_; }
      set {
        priceType_ = value;
      }
    }

    public int PriceCount {
      get { return priceCount_; }
      set {
        priceCount_ = value;
      }
    }

    public int SubType {
      get { return subType_; }
      set {
        subType_ = value;
      }
    }

    public int Remain {
      get { return remain_; }
      set {
        remain_ = value;
      }
    }

    public int Discount {
      get { return discount_; }
      set {
        discount_ = value;
      }
    }
    
    /// <summary>
    /// Tags run 8, 16 through 64, which is field n × 8 with wire type 0, so each tag fits in one
    /// byte. A Remain or Discount of 0 is not written, and a reader cannot tell it from an absent
    /// field.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Index != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Index);
      }
      if (ItemId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ItemId);
      }
      if (ItemCount != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(ItemCount);
      }
      if (PriceType != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(PriceType);
      }
      if (PriceCount != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(PriceCount);
      }
      if (SubType != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(SubType);
      }
      if (Remain != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Remain);
      }
      if (Discount != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(Discount);
      }
    }

    /// <summary>
    /// Each present field costs one tag byte plus a varint of 1 to 5 bytes for non-negative values,
    /// or 10 bytes for negative ones. Example: ItemId = 1001 and ItemCount = 5 give (1 + 2) + (1 +
    /// 1) = 5.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (Index != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
      }
      if (ItemId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemId);
      }
      if (ItemCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemCount);
      }
      if (PriceType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceType);
      }
      if (PriceCount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PriceCount);
      }
      if (SubType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(SubType);
      }
      if (Remain != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Remain);
      }
      if (Discount != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Discount);
      }
      return size;
    }

    /// <summary>
    /// Because zero fields are never written, parsing into a reused instance leaves earlier values
    /// in place. A fresh instance, as Parser uses, reads them as 0.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Index = input.ReadInt32();
            break;
          }
          case 16: {
            ItemId = input.ReadInt32();
            break;
          }
          case 24: {
            ItemCount = input.ReadInt32();
            break;
          }
          case 32: {
            PriceType = input.ReadInt32();
            break;
          }
          case 40: {
            PriceCount = input.ReadInt32();
            break;
          }
          case 48: {
            SubType = input.ReadInt32();
            break;
          }
          case 56: {
            Remain = input.ReadInt32();
            break;
          }
          case 64: {
            Discount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#pragma warning restore 1591, 0612, 3021
#endregion Designer generated code
