/*
 * Hero messages: PBHeroMap carries a flat list of heroes, and PBHero holds one hero's identity,
 * levels, awakening and other counters, plus repeated attribute pairs, id lists and two lists of
 * pair records. WriteTo emits fields in ascending field number, 1 to 14, interleaving the repeated
 * fields with the scalars, and CalculateSize follows the same order and conditions term for term.
 * MergeFrom dispatches on the raw tag. For the two repeated int lists it accepts both the packed
 * and the one-value-per-tag encodings, while WriteTo always produces the packed form.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  public sealed class PBHeroMap : pb::IMessage {
    private static readonly pb::MessageParser<PBHeroMap> _parser = new pb::MessageParser<PBHeroMap>(() => new PBHeroMap());
    /// <summary>
    /// Field 1 is a repeated list, not a keyed map: each hero is a length-delimited record under
    /// tag 10, and nothing here prevents two records for the same hero.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBHero> _repeated_heroMap_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBHero.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBHero> heroMap_ = new pbc::RepeatedField<global::Protobuf.PBHero>();
    public static pb::MessageParser<PBHeroMap> Parser { get { return _parser; } }
    public pbc::RepeatedField<global::Protobuf.PBHero> HeroMap {
      get { return heroMap_; }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      heroMap_.WriteTo(output, _repeated_heroMap_codec);
    }
    public int CalculateSize() {
      int size = 0;
      size += heroMap_.CalculateSize(_repeated_heroMap_codec);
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
            // Appends, so duplicate heroes are kept as separate entries.
            heroMap_.AddEntriesFrom(input, _repeated_heroMap_codec);
            break;
          }
        }
      }
    }
  }
  public sealed class PBHero : pb::IMessage {
    private static readonly pb::MessageParser<PBHero> _parser = new pb::MessageParser<PBHero>(() => new PBHero());
    /// <summary>
    /// Tag 42 is field 5 with wire type 2, so each attribute pair is its own length-delimited
    /// PBPairIntLong record.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_attr_codec = pb::FieldCodec.ForMessage(42, global::Protobuf.PBPairIntLong.Parser);
    /// <summary>
    /// Tag 50 is field 6 with wire type 2, which marks a packed codec: all ids go into one
    /// length-delimited block. For example, ids 3 and 300 give tag 50, length 3, then the bytes 03
    /// AC 02.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_activeIds_codec = pb::FieldCodec.ForInt32(50);
    /// <summary>
    /// Also packed, as field 9: (9 &lt;&lt; 3) | 2 = 74.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_awakeItems_codec = pb::FieldCodec.ForInt32(74);
    /// <summary>
    /// Fields 12 and 13 (tags 98 and 106) share the PBPair parser but are kept as separate lists.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_currTrans_codec = pb::FieldCodec.ForMessage(98, global::Protobuf.PBPair.Parser);
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_totalTrans_codec = pb::FieldCodec.ForMessage(106, global::Protobuf.PBPair.Parser);
    /// <summary>
    /// The repeated fields are created once and never reassigned; they are reached only through
    /// their getters and changed in place.
    /// </summary>
    private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> attr_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
    private readonly pbc::RepeatedField<int> activeIds_ = new pbc::RepeatedField<int>();
    private readonly pbc::RepeatedField<int> awakeItems_ = new pbc::RepeatedField<int>();
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> currTrans_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> totalTrans_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    private long entityId_;
    private int heroId_;
    private int level_;
    private int breakLevel_;
    private int awakeStar_;
    private int awakeLevel_;
    private int tmLevel_;
    private int tmExp_;
    private long battleScore_;
    public static pb::MessageParser<PBHero> Parser { get { return _parser; } }
    public long EntityId {
      get { return entityId_; }
      set {
        entityId_ = value;
      }
    }
    public int HeroId {
      get { return heroId_; }
      set {
        heroId_ = value;
      }
    }
    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }
    public int BreakLevel {
      get { return breakLevel_; }
      set {
        breakLevel_ = value;
      }
    }
    public pbc::RepeatedField<global::Protobuf.PBPairIntLong> Attr {
      get { return attr_; }
    }
    public pbc::RepeatedField<int> ActiveIds {
      get { return activeIds_; }
    }
    public int AwakeStar {
      get { return awakeStar_; }
      set {
        awakeStar_ = value;
      }
    }
    public int AwakeLevel {
      get { return awakeLevel_; }
      set {
        awakeLevel_ = value;
      }
    }
    public pbc::RepeatedField<int> AwakeItems {
      get { return awakeItems_; }
    }
    public int TmLevel {
      get { return tmLevel_; }
      set {
        tmLevel_ = value;
      }
    }
    public int TmExp {
      get { return tmExp_; }
      set {
        tmExp_ = value;
      }
    }
    public pbc::RepeatedField<global::Protobuf.PBPair> CurrTrans {
      get { return currTrans_; }
    }
    public pbc::RepeatedField<global::Protobuf.PBPair> TotalTrans {
      get { return totalTrans_; }
    }
    public long BattleScore {
      get { return battleScore_; }
      set {
        battleScore_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Scalars at 0 are skipped and empty lists write nothing, so a freshly constructed PBHero
      // serialises to zero bytes.
      if (EntityId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(EntityId);
      }
      if (HeroId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(HeroId);
      }
      if (Level != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
      if (BreakLevel != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BreakLevel);
      }
      // A non-empty ActiveIds writes one packed block rather than one tag per id.
      attr_.WriteTo(output, _repeated_attr_codec);
      activeIds_.WriteTo(output, _repeated_activeIds_codec);
      if (AwakeStar != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(AwakeStar);
      }
      if (AwakeLevel != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(AwakeLevel);
      }
      awakeItems_.WriteTo(output, _repeated_awakeItems_codec);
      if (TmLevel != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(TmLevel);
      }
      if (TmExp != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(TmExp);
      }
      currTrans_.WriteTo(output, _repeated_currTrans_codec);
      totalTrans_.WriteTo(output, _repeated_totalTrans_codec);
      if (BattleScore != 0L) {
        // Field 14 gives tag 112, still below 128, so the tag stays one byte and the leading 1 in
        // CalculateSize remains correct.
        output.WriteRawTag(112);
        output.WriteInt64(BattleScore);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (EntityId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EntityId);
      }
      if (HeroId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroId);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (BreakLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BreakLevel);
      }
      size += attr_.CalculateSize(_repeated_attr_codec);
      // For a packed list this covers the tag, the length prefix and the values; an empty list
      // contributes 0.
      size += activeIds_.CalculateSize(_repeated_activeIds_codec);
      if (AwakeStar != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AwakeStar);
      }
      if (AwakeLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AwakeLevel);
      }
      size += awakeItems_.CalculateSize(_repeated_awakeItems_codec);
      if (TmLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TmLevel);
      }
      if (TmExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(TmExp);
      }
      size += currTrans_.CalculateSize(_repeated_currTrans_codec);
      size += totalTrans_.CalculateSize(_repeated_totalTrans_codec);
      if (BattleScore != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BattleScore);
      }
      return size;
    }
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // End of input returns tag 0 and stops the loop; unknown tags are skipped and lost.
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
            HeroId = input.ReadInt32();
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
          case 42: {
            attr_.AddEntriesFrom(input, _repeated_attr_codec);
            break;
          }
          // Tag 48 is field 6 as a single varint, one id per tag, and tag 50 is the packed block.
          // Both land in the same list, so a stream that mixes the two forms simply appends in
          // order.
          case 50:
          case 48: {
            activeIds_.AddEntriesFrom(input, _repeated_activeIds_codec);
            break;
          }
          case 56: {
            AwakeStar = input.ReadInt32();
            break;
          }
          case 64: {
            AwakeLevel = input.ReadInt32();
            break;
          }
          // Field 9 gets the same dual handling: tag 72 is unpacked and tag 74 is packed.
          case 74:
          case 72: {
            awakeItems_.AddEntriesFrom(input, _repeated_awakeItems_codec);
            break;
          }
          case 80: {
            TmLevel = input.ReadInt32();
            break;
          }
          case 88: {
            TmExp = input.ReadInt32();
            break;
          }
          case 98: {
            // Each occurrence appends one PBPair; the current and total lists are kept apart only
            // by their field numbers.
            currTrans_.AddEntriesFrom(input, _repeated_currTrans_codec);
            break;
          }
          case 106: {
            totalTrans_.AddEntriesFrom(input, _repeated_totalTrans_codec);
            break;
          }
          case 112: {
            BattleScore = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
