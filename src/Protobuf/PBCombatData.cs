#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;
namespace Protobuf {
#region Messages
/// <summary>
/// 战斗
/// </summary>
public sealed class PBCombatData : pb::IMessage {
  /// <summary>
  /// One shared parser for the type; its factory builds an empty instance for each parse, and
  /// parent messages reach it through the Parser property.
  /// </summary>
  private static readonly pb::MessageParser<PBCombatData> _parser = new pb::MessageParser<PBCombatData>(() => new PBCombatData());
  /// <summary>
  /// Repeated fields are readonly and have no setters, so callers add, remove or clear entries in
  /// place; MergeFrom appends to these lists rather than replacing them.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protobuf.PBBattleRound> rounds_ = new pbc::RepeatedField<global::Protobuf.PBBattleRound>();
  private global::Protobuf.PBBattleEntity srcGroup_;
  private global::Protobuf.PBBattleEntity targetGroup_;
  private int result_;
  private int battleType_;
  private readonly pbc::RepeatedField<global::Protobuf.PBPair> drop_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
  private global::Protobuf.PBGainLose gainLose_;
  private int id_;
  private readonly pbc::RepeatedField<global::Protobuf.PBPair> wgInfo_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
  private readonly pbc::RepeatedField<global::Protobuf.PBPair> wgInfo2_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
  /// <summary>
  /// Each codec holds the full wire tag, computed as (field &lt;&lt; 3) | wire type: 10 is field 1
  /// with wire type 2 (length-delimited), and 50, 74 and 82 are fields 6, 9 and 10 in the same way.
  /// </summary>
  private static readonly pb::FieldCodec<global::Protobuf.PBBattleRound> _repeated_rounds_codec
      = pb::FieldCodec.ForMessage(10, global::Protobuf.PBBattleRound.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_drop_codec
      = pb::FieldCodec.ForMessage(50, global::Protobuf.PBPair.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_wgInfo_codec
      = pb::FieldCodec.ForMessage(74, global::Protobuf.PBPair.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_wgInfo2_codec
      = pb::FieldCodec.ForMessage(82, global::Protobuf.PBPair.Parser);

  public static pb::MessageParser<PBCombatData> Parser { get { return _parser; } }
  /// <summary>
  /// 回合列表
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBBattleRound> Rounds {
    get { return rounds_; }
  }

  /// <summary>
  /// 发起战斗一方
  /// </summary>
  public global::Protobuf.PBBattleEntity SrcGroup {
    get { return srcGroup_; }
    set {
      srcGroup_ = value;
    }
  }

  /// <summary>
  /// 被战斗方
  /// </summary>
  public global::Protobuf.PBBattleEntity TargetGroup {
    get { return targetGroup_; }
    set {
      targetGroup_ = value;
    }
  }

  /// <summary>
  /// 结果
  /// </summary>
  public int Result {
    get { return result_; }
    set {
      result_ = value;
    }
  }

  /// <summary>
  /// 战斗类型(BattleType)
  /// </summary>
  public int BattleType {
    get { return battleType_; }
    set {
      battleType_ = value;
    }
  }

  /// <summary>
  /// 掉落物品
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBPair> Drop {
    get { return drop_; }
  }

  /// <summary>
  /// 引发另一个变化事件
  /// </summary>
  public global::Protobuf.PBGainLose GainLose {
    get { return gainLose_; }
    set {
      gainLose_ = value;
    }
  }

  /// <summary>
  /// 自增Id
  /// </summary>
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>
  /// 武功信息
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBPair> WgInfo {
    get { return wgInfo_; }
  }

  /// <summary>
  /// 武功信息
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBPair> WgInfo2 {
    get { return wgInfo2_; }
  }

  /// <summary>
  /// Fields holding their default value (zero, or a null message) are left out, so a reader treats
  /// them as unset and gets the same default back.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    rounds_.WriteTo(output, _repeated_rounds_codec);
    if (srcGroup_ != null) {
      // Tag 18 is field 2 with wire type 2; WriteMessage puts the nested message's byte length in
      // front of its body.
      output.WriteRawTag(18);
      output.WriteMessage(SrcGroup);
    }
    if (targetGroup_ != null) {
      output.WriteRawTag(26);
      output.WriteMessage(TargetGroup);
    }
    // A negative Result is written as a ten-byte varint, because int32 values are sign-extended to
    // 64 bits on the wire.
    if (Result != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(Result);
    }
    if (BattleType != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(BattleType);
    }
    drop_.WriteTo(output, _repeated_drop_codec);
    if (gainLose_ != null) {
      output.WriteRawTag(58);
      output.WriteMessage(GainLose);
    }
    if (Id != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Id);
    }
    wgInfo_.WriteTo(output, _repeated_wgInfo_codec);
    wgInfo2_.WriteTo(output, _repeated_wgInfo2_codec);
  }

  /// <summary>
  /// Must match WriteTo condition for condition; a mismatch corrupts the length prefix written
  /// around this message when it is nested in another.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += rounds_.CalculateSize(_repeated_rounds_codec);
    if (srcGroup_ != null) {
      // The leading 1 is the tag byte; every tag in this type is below 128, so each one fits in a
      // single varint byte.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(SrcGroup);
    }
    if (targetGroup_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(TargetGroup);
    }
    if (Result != 0) {
      // Example: Result = 300 gives 1 + 2 = 3 bytes, and Result = -1 gives 1 + 10 = 11 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Result);
    }
    if (BattleType != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleType);
    }
    size += drop_.CalculateSize(_repeated_drop_codec);
    if (gainLose_ != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(GainLose);
    }
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    size += wgInfo_.CalculateSize(_repeated_wgInfo_codec);
    size += wgInfo2_.CalculateSize(_repeated_wgInfo2_codec);
    return size;
  }

  /// <summary>
  /// ReadTag returns 0 at the end of the input, which ends the loop; tags with no case go to
  /// SkipLastField, and their data is dropped rather than kept.
  /// </summary>
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 10: {
          rounds_.AddEntriesFrom(input, _repeated_rounds_codec);
          break;
        }
        case 18: {
          // When a message field appears twice, the second occurrence is merged into the existing
          // instance instead of replacing it, so their subfields combine.
          if (srcGroup_ == null) {
            srcGroup_ = new global::Protobuf.PBBattleEntity();
          }
          input.ReadMessage(srcGroup_);
          break;
        }
        case 26: {
          if (targetGroup_ == null) {
            targetGroup_ = new global::Protobuf.PBBattleEntity();
          }
          input.ReadMessage(targetGroup_);
          break;
        }
        case 32: {
          // Scalars are simply overwritten, so if tag 32 appears twice the last value wins.
          Result = input.ReadInt32();
          break;
        }
        case 40: {
          BattleType = input.ReadInt32();
          break;
        }
        case 50: {
          drop_.AddEntriesFrom(input, _repeated_drop_codec);
          break;
        }
        case 58: {
          if (gainLose_ == null) {
            gainLose_ = new global::Protobuf.PBGainLose();
          }
          input.ReadMessage(gainLose_);
          break;
        }
        case 64: {
          Id = input.ReadInt32();
          break;
        }
        case 74: {
          wgInfo_.AddEntriesFrom(input, _repeated_wgInfo_codec);
          break;
        }
        case 82: {
          wgInfo2_.AddEntriesFrom(input, _repeated_wgInfo2_codec);
          break;
        }
      }
    }
  }

}

#endregion
}


#endregion Designer generated code
