/*
 * Wraps a list of PBBaokuItem messages as field 1 of a single message. WriteTo, CalculateSize and
 * MergeFrom each hand the work to the RepeatedField with a message codec, so every element's
 * encoding comes from PBBaokuItem itself.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBBaokuInfo : pb::IMessage {
    public static pb::MessageParser<PBBaokuInfo> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBBaokuInfo> _parser = new pb::MessageParser<PBBaokuInfo>(() => new PBBaokuInfo());

    private readonly pbc::RepeatedField<global::Protobuf.PBBaokuItem> item_ = new pbc::RepeatedField<global::Protobuf.PBBaokuItem>();
    /// <summary>
    /// Tag 10 marks field 1 as length-delimited, and each element gets its own tag and byte length.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBBaokuItem> _repeated_item_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBBaokuItem.Parser);

    public pbc::RepeatedField<global::Protobuf.PBBaokuItem> Item {
      get { return item_; }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      item_.WriteTo(output, _repeated_item_codec);
    }

    public int CalculateSize() {
      var size = 0;
      size += item_.CalculateSize(_repeated_item_codec);
      return size;
    }

    /// <summary>
    /// Entries are appended in input order, so parsing into a non-empty instance keeps earlier
    /// entries; any other tag is skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            item_.AddEntriesFrom(input, _repeated_item_codec);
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
