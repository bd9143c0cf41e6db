/*
 * Defines three protocol buffer messages with hand-written serialization. PBWugong holds one
 * martial-art record: five scalar fields plus a repeated int list. PBWugongMap and PBWugongList
 * each wrap a repeated PBWugong under field 1. In each class, WriteTo and CalculateSize must agree
 * byte for byte, and MergeFrom reads tags until the input ends. The outer messages parse their
 * nested entries through PBWugong.Parser.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
#region Messages
/// <summary>
///武功信息表
/// </summary>
public sealed class PBWugongMap : pb::IMessage {
  private static readonly pb::MessageParser<PBWugongMap> _parser = new pb::MessageParser<PBWugongMap>(() => new PBWugongMap());
  public static pb::MessageParser<PBWugongMap> Parser { get { return _parser; } }
  public PBWugongMap() {
  }
  /// <summary>
  /// Tag 10 is field number 1 with wire type 2 (length-delimited), since (1 &lt;&lt; 3) | 2 = 10,
  /// so each PBWugong is written as a length-prefixed nested message.
  /// </summary>
  private static readonly pb::FieldCodec<PBWugong> _repeated_heroMap_codec
      = pb::FieldCodec.ForMessage(10, PBWugong.Parser);
  private readonly pbc::RepeatedField<PBWugong> heroMap_ = new pbc::RepeatedField<PBWugong>();
  public pbc::RepeatedField<PBWugong> HeroMap {
    get { return heroMap_; }
  }
  /// <summary>
  /// An empty HeroMap writes nothing, so an empty map serializes to zero bytes.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    heroMap_.WriteTo(output, _repeated_heroMap_codec);
  }
  public int CalculateSize() {
    int size = 0;
    size += heroMap_.CalculateSize(_repeated_heroMap_codec);
    return size;
  }
  /// <summary>
  /// ReadTag returns 0 at end of input, which ends the loop; tags not matched by a case are
  /// skipped, so input carrying other fields still parses.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        // AddEntriesFrom appends, so merging into an instance that already has entries accumulates
        // them rather than replacing them.
        case 10: {
          heroMap_.AddEntriesFrom(input, _repeated_heroMap_codec);
          break;
        }
      }
    }
  }
}
/// <summary>
///武功  各武功的基本信息，包含所属英雄相关信息、武功基本信息
/// </summary>
public sealed class PBWugong : pb::IMessage {
  private static readonly pb::MessageParser<PBWugong> _parser = new pb::MessageParser<PBWugong>(() => new PBWugong());
  public static pb::MessageParser<PBWugong> Parser { get { return _parser; } }
  public PBWugong() {
  }
  private long entityId_;
  public long EntityId {
    get { return entityId_; }
    set {
      entityId_ = value;
    }
  }
  private int confId_;
  public int ConfId {
    get { return confId_; }
    set {
      confId_ = value;
    }
  }
  private int level_;
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }
  private int breakLevel_;
  public int BreakLevel {
    get { return breakLevel_; }
    set {
      breakLevel_ = value;
    }
  }
  private int jingjie_;
  public int Jingjie {
    get { return jingjie_; }
    set {
      jingjie_ = value;
    }
  }
  /// <summary>
  /// Tag 50 is field 6 with wire type 2, so on write the ints are packed into one length-prefixed
  /// block.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_zsLevel_codec
      = pb::FieldCodec.ForInt32(50);
  private readonly pbc::RepeatedField<int> zsLevel_ = new pbc::RepeatedField<int>();
  public pbc::RepeatedField<int> ZsLevel {
    get { return zsLevel_; }
  }
  /// <summary>
  /// Scalars equal to 0 are omitted, and a reader sees a missing field as 0, so the value survives
  /// a round trip. Tags 8, 16, 24, 32 and 40 are fields 1 to 5 with wire type 0 (varint).
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (EntityId != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(EntityId);
    }
    if (ConfId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(ConfId);
    }
    if (Level != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Level);
    }
    if (BreakLevel != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(BreakLevel);
    }
    if (Jingjie != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(Jingjie);
    }
    zsLevel_.WriteTo(output, _repeated_zsLevel_codec);
  }
  /// <summary>
  /// Must match WriteTo exactly; the 1 is the one-byte tag of fields 1 to 5. Example: ConfId 300
  /// needs a 2-byte varint, adding 3; a negative Int32 takes 10 varint bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (EntityId != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(EntityId);
    }
    if (ConfId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfId);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (BreakLevel != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BreakLevel);
    }
    if (Jingjie != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Jingjie);
    }
    size += zsLevel_.CalculateSize(_repeated_zsLevel_codec);
    return size;
  }
  /// <summary>
  /// Scalar cases overwrite, so if a field repeats in the input, its last value wins.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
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
        case 16: {
          ConfId = input.ReadInt32();
          break;
        }
        case 24: {
          Level = input.ReadInt32();
          break;
        }
        case 32: {
          BreakLevel = input.ReadInt32();
          break;
        }
        case 40: {
          Jingjie = input.ReadInt32();
          break;
        }
        // Accepts both the packed form (tag 50) and the unpacked varint form (tag 48, field 6 wire
        // type 0); AddEntriesFrom reads either one.
        case 50:
        case 48: {
          zsLevel_.AddEntriesFrom(input, _repeated_zsLevel_codec);
          break;
        }
      }
    }
  }
}
/// <summary>
///武功列表
/// </summary>
public sealed class PBWugongList : pb::IMessage {
  private static readonly pb::MessageParser<PBWugongList> _parser = new pb::MessageParser<PBWugongList>(() => new PBWugongList());
  public static pb::MessageParser<PBWugongList> Parser { get { return _parser; } }
  public PBWugongList() {
  }
  /// <summary>
  /// Same layout as PBWugongMap: field 1, length-delimited, parsed with PBWugong.Parser.
  /// </summary>
  private static readonly pb::FieldCodec<PBWugong> _repeated_list_codec
      = pb::FieldCodec.ForMessage(10, PBWugong.Parser);
  private readonly pbc::RepeatedField<PBWugong> list_ = new pbc::RepeatedField<PBWugong>();
  public pbc::RepeatedField<PBWugong> List {
    get { return list_; }
  }
  public void WriteTo(pb::CodedOutputStream output) {
    list_.WriteTo(output, _repeated_list_codec);
  }
  public int CalculateSize() {
    int size = 0;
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
#endregion
}
