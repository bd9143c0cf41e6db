/*
 * Carries a list of PBOfflinePvpItem entries plus a Rank, encoded as fields 1 and 2 of one
 * message. The entries use a message codec built on PBOfflinePvpItem.Parser, so each element's
 * bytes are produced and read by that type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBOfflinePvpItemList : pb::IMessage {
    public static pb::MessageParser<PBOfflinePvpItemList> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBOfflinePvpItemList> _parser = new pb::MessageParser<PBOfflinePvpItemList>(() => new PBOfflinePvpItemList());

    private readonly pbc::RepeatedField<global::Protobuf.PBOfflinePvpItem> item_ = new pbc::RepeatedField<global::Protobuf.PBOfflinePvpItem>();
    private static readonly pb::FieldCodec<global::Protobuf.PBOfflinePvpItem> _repeated_item_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBOfflinePvpItem.Parser);
    /// <summary>
    /// This is separate from each entry's own Rank: this list-level value is field 2 of this
    /// message, with tag 16.
    /// </summary>
    private int rank_;

    public pbc::RepeatedField<global::Protobuf.PBOfflinePvpItem> Item {
      get { return item_; }
    }

    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    /// <summary>
    /// Entries are written before Rank, but MergeFrom accepts the two fields in any order, even
    /// interleaved.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      item_.WriteTo(output, _repeated_item_codec);
      if (Rank != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Rank);
      }
    }

    public int CalculateSize() {
      var size = 0;
      size += item_.CalculateSize(_repeated_item_codec);
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      return size;
    }

    /// <summary>
    /// Tag 10 appends one entry each time it appears and tag 16 overwrites Rank. Two encoded lists
    /// joined end to end therefore parse as one list holding all entries, with the last non-zero
    /// Rank.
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
          case 16: {
            Rank = input.ReadInt32();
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
