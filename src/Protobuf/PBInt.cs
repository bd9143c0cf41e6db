/*
 * Wraps one 32-bit integer as a protobuf message: WriteTo and CalculateSize emit it as field 1
 * only when it is nonzero, and MergeFrom reads it back, so zero travels as an absent field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
#region Messages
public sealed partial class PBInt : pb::IMessage
{
  private static readonly pb::MessageParser<PBInt> _parser = new pb::MessageParser<PBInt>(() => new PBInt());
  public static pb::MessageParser<PBInt> Parser { get { return _parser; } }

  private int value_;
  public int Value {
    get { return value_; }
    set {
      value_ = value;
    }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    if (Value != 0) {
      // Tag 8 is field number 1 shifted left three bits, combined with varint wire type 0.
      output.WriteRawTag(8);
      output.WriteInt32(Value);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Value != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Value);
    }
    return size;
  }

  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag yields 0 at end of input, which ends the loop; unrecognised tags are skipped.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          input.SkipLastField();
          break;
        case 8: {
          Value = input.ReadInt32();
          break;
        }
      }
    }
  }

}
#endregion
}
#endregion
