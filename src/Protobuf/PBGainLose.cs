/*
 * Defines PBGainLose, which holds four repeated message lists and a packed list of 64-bit
 * equipment ids, plus three wrappers that pair a PBGainLose with keys: a 64-bit id, an int key and
 * value, or three ints. Each wrapper stores its PBGainLose as an optional nested message that is
 * omitted while null and created on demand while parsing. Every type uses the same WriteTo,
 * CalculateSize and MergeFrom pattern, and the three methods must keep identical tags and
 * conditions for the encoding to read back the same values.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;
namespace Protobuf {
#region Messages
public sealed class PBLongGainLose : pb::IMessage {
  private static readonly pb::MessageParser<PBLongGainLose> _parser = new pb::MessageParser<PBLongGainLose>(() => new PBLongGainLose());
  private long id_;
  /// <summary>
  /// Null until it is set or until MergeFrom meets tag 18; while null nothing is written, whereas
  /// an empty instance is still written as tag plus zero length, 2 bytes.
  /// </summary>
  private global::Protobuf.PBGainLose gainLose_;

  public static pb::MessageParser<PBLongGainLose> Parser { get { return _parser; } }
  /// <summary>
  /// 唯一Id
  /// </summary>
  public long Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>
  /// The getter can return null, so callers need a null check before they touch the nested lists.
  /// </summary>
  public global::Protobuf.PBGainLose GainLose {
    get { return gainLose_; }
    set {
      gainLose_ = value;
    }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (Id != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(Id);
    }
    if (gainLose_ != null) {
      output.WriteRawTag(18);
      output.WriteMessage(GainLose);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
    }
    if (gainLose_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GainLose);
    }
    return size;
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Id = input.ReadInt64();
          break;
        }
        case 18: {
          // Creating the instance on demand and then merging means that two tag-18 entries combine
          // their lists in one PBGainLose instead of the second replacing the first.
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

/// <summary>
/// Key = key, Value = value
/// </summary>
public sealed class PBPairGainLose : pb::IMessage {
  private static readonly pb::MessageParser<PBPairGainLose> _parser = new pb::MessageParser<PBPairGainLose>(() => new PBPairGainLose());
  private int key_;
  private int value_;
  private global::Protobuf.PBGainLose gainLose_;

  public static pb::MessageParser<PBPairGainLose> Parser { get { return _parser; } }
  /// <summary>
  /// key
  /// </summary>
  public int Key {
    get { return key_; }
    set {
      key_ = value;
    }
  }

  public int Value {
    get { return value_; }
    set {
      value_ = value;
    }
  }

  public global::Protobuf.PBGainLose GainLose {
    get { return gainLose_; }
    set {
      gainLose_ = value;
    }
  }

  /// <summary>
  /// Key and Value are varints on tags 8 and 16; a zero in either is dropped, so a reader cannot
  /// tell zero from unset.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (Key != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Key);
    }
    if (Value != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Value);
    }
    if (gainLose_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(GainLose);
    }
  }

  /// <summary>
  /// Example: Key = 5, Value = 0 and a null GainLose give 1 + 1 = 2 bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (Key != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Key);
    }
    if (Value != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
    }
    if (gainLose_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GainLose);
    }
    return size;
  }

  /// <summary>
  /// The nested message on tag 26 is merged into any existing instance, while Key and Value follow
  /// last-value-wins.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Key = input.ReadInt32();
          break;
        }
        case 16: {
          Value = input.ReadInt32();
          break;
        }
        case 26: {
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

/// <summary>
/// A = a, B = b, C = c
/// </summary>
public sealed class PBTripleGainLose : pb::IMessage {
  private static readonly pb::MessageParser<PBTripleGainLose> _parser = new pb::MessageParser<PBTripleGainLose>(() => new PBTripleGainLose());
  private int a_;
  private int b_;
  private int c_;
  private global::Protobuf.PBGainLose gainLose_;

  public static pb::MessageParser<PBTripleGainLose> Parser { get { return _parser; } }
  public int A {
    get { return a_; }
    set {
      a_ = value;
    }
  }

  public int B {
    get { return b_; }
    set {
      b_ = value;
    }
  }

  public int C {
    get { return c_; }
    set {
      c_ = value;
    }
  }

  public global::Protobuf.PBGainLose GainLose {
    get { return gainLose_; }
    set {
      gainLose_ = value;
    }
  }

  /// <summary>
  /// Field order on the wire is A, B, C, then the nested message on tag 34 (field 4, wire type 2).
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (A != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(A);
    }
    if (B != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(B);
    }
    if (C != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(C);
    }
    if (gainLose_ != null) {
      output.WriteRawTag(34);
      output.WriteMessage(GainLose);
    }
  }

  /// <summary>
  /// Example: A = 1, B = 0, C = 200 with a non-null empty GainLose gives 2 + 0 + 3 + 2 = 7 bytes,
  /// since 200 needs a two-byte varint.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (A != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(A);
    }
    if (B != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(B);
    }
    if (C != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(C);
    }
    if (gainLose_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GainLose);
    }
    return size;
  }

  /// <summary>
  /// Each case assigns on its own, so fields may arrive in any order and parsing does not depend on
  /// the order WriteTo uses.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          A = input.ReadInt32();
          break;
        }
        case 16: {
          B = input.ReadInt32();
          break;
        }
        case 24: {
          C = input.ReadInt32();
          break;
        }
        case 34: {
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

/// <summary>
/// Key = res type, value = change num
/// </summary>
public sealed class PBGainLose : pb::IMessage {
  private static readonly pb::MessageParser<PBGainLose> _parser = new pb::MessageParser<PBGainLose>(() => new PBGainLose());
  /// <summary>
  /// MergeFrom appends to every list, so merging two encodings into one instance joins their
  /// entries rather than replacing them.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> resChange_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
  private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> itemChange_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
  private readonly pbc::RepeatedField<global::Protobuf.PBEquip> equipChange_ = new pbc::RepeatedField<global::Protobuf.PBEquip>();
  private readonly pbc::RepeatedField<long> equipLose_ = new pbc::RepeatedField<long>();
  private readonly pbc::RepeatedField<global::Protobuf.PBWugong> wugognChange_ = new pbc::RepeatedField<global::Protobuf.PBWugong>();
  private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_resChange_codec
      = pb::FieldCodec.ForMessage(10, global::Protobuf.PBPairIntLong.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_itemChange_codec
      = pb::FieldCodec.ForMessage(18, global::Protobuf.PBPairIntLong.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBEquip> _repeated_equipChange_codec
      = pb::FieldCodec.ForMessage(26, global::Protobuf.PBEquip.Parser);
  /// <summary>
  /// Field 4 uses a packed codec; an empty EquipLose writes nothing, while ids 1 and 2 write tag
  /// 34, length 2, then 1 and 2 as one-byte varints, 4 bytes in all.
  /// </summary>
  private static readonly pb::FieldCodec<long> _repeated_equipLose_codec
      = pb::FieldCodec.ForInt64(34);
  private static readonly pb::FieldCodec<global::Protobuf.PBWugong> _repeated_wugognChange_codec
      = pb::FieldCodec.ForMessage(42, global::Protobuf.PBWugong.Parser);

  public static pb::MessageParser<PBGainLose> Parser { get { return _parser; } }
  /// <summary>
  /// 资源
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBPairIntLong> ResChange {
    get { return resChange_; }
  }

  /// <summary>
  /// 道具(PropItem)
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBPairIntLong> ItemChange {
    get { return itemChange_; }
  }

  /// <summary>
  /// 装备添加或者修改
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBEquip> EquipChange {
    get { return equipChange_; }
  }

  /// <summary>
  /// 装备丢失
  /// </summary>
  public pbc::RepeatedField<long> EquipLose {
    get { return equipLose_; }
  }

  /// <summary>
  /// 武功变更
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBWugong> WugognChange {
    get { return wugognChange_; }
  }

  /// <summary>
  /// Lists are written in field order 1 through 5 and nothing else is written, so an instance whose
  /// lists are all empty serializes to zero bytes.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    resChange_.WriteTo(output, _repeated_resChange_codec);
    itemChange_.WriteTo(output, _repeated_itemChange_codec);
    equipChange_.WriteTo(output, _repeated_equipChange_codec);
    equipLose_.WriteTo(output, _repeated_equipLose_codec);
    wugognChange_.WriteTo(output, _repeated_wugognChange_codec);
  }

  /// <summary>
  /// Each list's CalculateSize returns 0 when the list is empty, matching WriteTo skipping it.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += resChange_.CalculateSize(_repeated_resChange_codec);
    size += itemChange_.CalculateSize(_repeated_itemChange_codec);
    size += equipChange_.CalculateSize(_repeated_equipChange_codec);
    size += equipLose_.CalculateSize(_repeated_equipLose_codec);
    size += wugognChange_.CalculateSize(_repeated_wugognChange_codec);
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
          resChange_.AddEntriesFrom(input, _repeated_resChange_codec);
          break;
        }
        case 18: {
          itemChange_.AddEntriesFrom(input, _repeated_itemChange_codec);
          break;
        }
        case 26: {
          equipChange_.AddEntriesFrom(input, _repeated_equipChange_codec);
          break;
        }
        // Tag 34 carries the packed block and 32 a single varint; both append to equipLose_, so
        // input in either encoding parses.
        case 34:
        case 32: {
          equipLose_.AddEntriesFrom(input, _repeated_equipLose_codec);
          break;
        }
        // Tag 42 is field 5 with wire type 2; each occurrence appends one element built by
        // PBWugong.Parser.
        case 42: {
          wugognChange_.AddEntriesFrom(input, _repeated_wugognChange_codec);
          break;
        }
      }
    }
  }

}

#endregion
}


#endregion Designer generated code
