/*
 * Carries a list of PBRankItem entries together with the caller's own value and position. These
 * are encoded as repeated field 1 (tag 10), int64 field 2 and int32 field 3. The list has no
 * setter, so callers fill it by adding to Rank. Writing and sizing go through the shared codec, so
 * each entry gets its own tag and length prefix.
 */
namespace Protobuf {
  public sealed class PBRankInfo : Google.Protobuf.IMessage
  {
    /// <summary>
    /// The codec bundles tag 10 with the item parser, and WriteTo, CalculateSize and MergeFrom all
    /// use it, which keeps the three consistent.
    /// </summary>
    private static readonly Google.Protobuf.FieldCodec<global::Protobuf.PBRankItem> _repeated_rank_codec
        = Google.Protobuf.FieldCodec.ForMessage(10, global::Protobuf.PBRankItem.Parser);
    private readonly Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBRankItem> rank_ = new Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBRankItem>();
    public Google.Protobuf.Collections.RepeatedField<global::Protobuf.PBRankItem> Rank {
      get { return rank_; }
    }

    private long selfValue_;
    public long SelfValue {
      get { return selfValue_; }
      set {
        selfValue_ = value;
      }
    }

    private int selfRank_;
    public int SelfRank {
      get { return selfRank_; }
      set {
        selfRank_ = value;
      }
    }

    private static readonly Google.Protobuf.MessageParser<PBRankInfo> _parser = new Google.Protobuf.MessageParser<PBRankInfo>(() => new PBRankInfo());
    public static Google.Protobuf.MessageParser<PBRankInfo> Parser { get { return _parser; } }

    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // An empty list writes nothing; otherwise each item is written as its own tag, length and
      // body, in list order.
      rank_.WriteTo(output, _repeated_rank_codec);
      if (SelfValue != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(SelfValue);
      }
      if (SelfRank != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(SelfRank);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += rank_.CalculateSize(_repeated_rank_codec);
      if (SelfValue != 0L) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt64Size(SelfValue);
      }
      if (SelfRank != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SelfRank);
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
            // Entries are appended, so merging two encoded messages joins their lists instead of
            // replacing one.
            rank_.AddEntriesFrom(input, _repeated_rank_codec);
            break;
          }
          case 16: {
            SelfValue = input.ReadInt64();
            break;
          }
          case 24: {
            SelfRank = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

}
