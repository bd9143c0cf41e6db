/*
 * Encodes one step record of five numeric fields as a protobuf message: Action, Id, two 64-bit
 * parameters and LifeCycle. WriteTo and CalculateSize apply the same non-zero test to each field
 * in field-number order, and MergeFrom maps each varint tag back to its property.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBBattleStep : pb::IMessage {
    public static pb::MessageParser<PBBattleStep> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBBattleStep> _parser = new pb::MessageParser<PBBattleStep>(() => new PBBattleStep());

    private int action_;
    private int id_;
    /// <summary>
    /// Param1 and Param2 are long and go through WriteInt64, so they keep the full 64-bit range on
    /// the wire, unlike the int fields.
    /// </summary>
    private long param1_;
    private long param2_;
    private int lifeCycle_;

    public int Action {
      get { return action_; }
      set {
        action_ = value;
      }
    }

    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public long Param1 {
      get { return param1_; }
      set {
        param1_ = value;
      }
    }

    public long Param2 {
      get { return param2_; }
      set {
        param2_ = value;
      }
    }

    public int LifeCycle {
      get { return lifeCycle_; }
      set {
        lifeCycle_ = value;
      }
    }

    /// <summary>
    /// Tags 8 to 40 are fields 1 to 5 with wire type 0 (varint), and zero fields are omitted.
    /// Example: a step with only Action = 3 encodes as the two bytes 08 03.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Action != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Action);
      }
      if (Id != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Id);
      }
      if (Param1 != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(Param1);
      }
      if (Param2 != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(Param2);
      }
      if (LifeCycle != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(LifeCycle);
      }
    }

    /// <summary>
    /// The 1 per field is the tag byte. Example: Param1 = -1 costs 1 + 10 bytes because a negative
    /// value is a ten-byte varint, while Param1 = 1 costs 1 + 1.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (Action != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Action);
      }
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Param1 != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Param1);
      }
      if (Param2 != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Param2);
      }
      if (LifeCycle != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(LifeCycle);
      }
      return size;
    }

    /// <summary>
    /// A field that appears twice keeps its last value, and fields the input leaves out keep
    /// whatever the instance already held.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Action = input.ReadInt32();
            break;
          }
          case 16: {
            Id = input.ReadInt32();
            break;
          }
          case 24: {
            Param1 = input.ReadInt64();
            break;
          }
          case 32: {
            Param2 = input.ReadInt64();
            break;
          }
          case 40: {
            LifeCycle = input.ReadInt32();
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
