/*
 * Defines two protobuf messages for battle data: an entity with a flag, level, name, config id and
 * a list of int-long pairs, and a round with a list of steps and a frame number. Each message
 * writes itself with WriteTo, counts its encoded bytes with CalculateSize, and reads with
 * MergeFrom, which loops over wire tags and fills the fields. Fields left at their default (false,
 * 0 or empty string) are not written, so they read back as defaults.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

#region Messages
public sealed class PBBattleEntity : pb::IMessage {
  private static readonly pb::MessageParser<PBBattleEntity> _parser = new pb::MessageParser<PBBattleEntity>(() => new PBBattleEntity());
  public static pb::MessageParser<PBBattleEntity> Parser { get { return _parser; } }

  public PBBattleEntity() {
  }

  private bool player_;
  public bool Player {
    get { return player_; }
    set {
      player_ = value;
    }
  }

  private int level_;
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  private string name_ = "";
  public string Name {
    get { return name_; }
    set {
      // Null is rejected here, which is why WriteTo and CalculateSize can read Name.Length without
      // a null check.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  private int confId_;
  public int ConfId {
    get { return confId_; }
    set {
      confId_ = value;
    }
  }

  /// <summary>
  /// Tag 42 is field 5 with wire type 2 (5 &lt;&lt; 3 | 2), so each pair is written as its own
  /// length-delimited entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_attrs_codec
      = pb::FieldCodec.ForMessage(42, global::Protobuf.PBPairIntLong.Parser);
  /// <summary>
  /// The list is readonly, so callers change its contents but cannot replace it.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> attrs_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
  public pbc::RepeatedField<global::Protobuf.PBPairIntLong> Attrs {
    get { return attrs_; }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (Player != false) {
      output.WriteRawTag(8);
      output.WriteBool(Player);
    }
    if (Level != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (Name.Length != 0) {
      // Tag 26 is field 3 with wire type 2 (3 << 3 | 2), the length-prefixed string form.
      output.WriteRawTag(26);
      output.WriteString(Name);
    }
    if (ConfId != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(ConfId);
    }
    attrs_.WriteTo(output, _repeated_attrs_codec);
  }

  public int CalculateSize() {
    int size = 0;
    if (Player != false) {
      // One tag byte plus one varint byte, because a true bool always encodes as a single byte.
      size += 1 + 1;
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (ConfId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfId);
    }
    size += attrs_.CalculateSize(_repeated_attrs_codec);
    return size;
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags not handled below are skipped and not stored, so writing the message again drops
          // them.
          input.SkipLastField();
          break;
        case 8: {
          Player = input.ReadBool();
          break;
        }
        case 16: {
          Level = input.ReadInt32();
          break;
        }
        case 26: {
          Name = input.ReadString();
          break;
        }
        case 32: {
          ConfId = input.ReadInt32();
          break;
        }
        case 42: {
          // Entries are appended, so merging the same data twice doubles the list, while scalar
          // fields keep the last value read.
          attrs_.AddEntriesFrom(input, _repeated_attrs_codec);
          break;
        }
      }
    }
  }

}

public sealed class PBBattleRound : pb::IMessage {
  private static readonly pb::MessageParser<PBBattleRound> _parser = new pb::MessageParser<PBBattleRound>(() => new PBBattleRound());
  public static pb::MessageParser<PBBattleRound> Parser { get { return _parser; } }

  public PBBattleRound() {
  }

  /// <summary>
  /// Tag 10 is field 1 with wire type 2 (1 &lt;&lt; 3 | 2), one length-delimited entry per step.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protobuf.PBBattleStep> _repeated_steps_codec
      = pb::FieldCodec.ForMessage(10, global::Protobuf.PBBattleStep.Parser);
  private readonly pbc::RepeatedField<global::Protobuf.PBBattleStep> steps_ = new pbc::RepeatedField<global::Protobuf.PBBattleStep>();
  public pbc::RepeatedField<global::Protobuf.PBBattleStep> Steps {
    get { return steps_; }
  }

  private int frame_;
  public int Frame {
    get { return frame_; }
    set {
      frame_ = value;
    }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Steps are written before Frame, following field-number order (field 1, then field 2).
    steps_.WriteTo(output, _repeated_steps_codec);
    if (Frame != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Frame);
    }
  }

  public int CalculateSize() {
    int size = 0;
    size += steps_.CalculateSize(_repeated_steps_codec);
    if (Frame != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Frame);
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
        case 10: {
          // Appends to the existing steps rather than replacing them.
          steps_.AddEntriesFrom(input, _repeated_steps_codec);
          break;
        }
        case 16: {
          Frame = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

}

#endregion Designer generated code
