/*
 * Formation messages: PBFormation groups two lists of 64-bit ids, a list of formation entries and
 * two single ids, and each PBFormationItem ties one hero entity id to a list of equipment ids and
 * two further ids. Both classes write fields in ascending field-number order and skip zero scalars
 * and empty lists, so an all-default message serialises to zero bytes; CalculateSize mirrors
 * WriteTo step for step. Parsing accepts the repeated int64 lists in packed or unpacked form and
 * appends to them, while scalars take the last value seen.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  public sealed class PBFormation : pb::IMessage {
    private static readonly pb::MessageParser<PBFormation> _parser = new pb::MessageParser<PBFormation>(() => new PBFormation());
    /// <summary>
    /// Field 1, packed: tag 10 is (1 &lt;&lt; 3) | 2. BattleFormation follows as field 2 at tag 18.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_partners_codec = pb::FieldCodec.ForInt64(10);
    private static readonly pb::FieldCodec<long> _repeated_battleFormation_codec = pb::FieldCodec.ForInt64(18);
    /// <summary>
    /// Field 3 holds nested PBFormationItem records, each length-delimited under tag 26.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBFormationItem> _repeated_formations_codec = pb::FieldCodec.ForMessage(26, global::Protobuf.PBFormationItem.Parser);
    private readonly pbc::RepeatedField<long> partners_ = new pbc::RepeatedField<long>();
    private readonly pbc::RepeatedField<long> battleFormation_ = new pbc::RepeatedField<long>();
    private readonly pbc::RepeatedField<global::Protobuf.PBFormationItem> formations_ = new pbc::RepeatedField<global::Protobuf.PBFormationItem>();
    private long wingId_;
    private long fasionId_;
    public static pb::MessageParser<PBFormation> Parser { get { return _parser; } }
    public pbc::RepeatedField<long> Partners {
      get { return partners_; }
    }
    public pbc::RepeatedField<long> BattleFormation {
      get { return battleFormation_; }
    }
    public pbc::RepeatedField<global::Protobuf.PBFormationItem> Formations {
      get { return formations_; }
    }
    public long WingId {
      get { return wingId_; }
      set {
        wingId_ = value;
      }
    }
    public long FasionId {
      get { return fasionId_; }
      set {
        fasionId_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Partners, BattleFormation and Formations are written first as fields 1 to 3, then WingId
      // and FasionId as fields 4 and 5.
      partners_.WriteTo(output, _repeated_partners_codec);
      battleFormation_.WriteTo(output, _repeated_battleFormation_codec);
      formations_.WriteTo(output, _repeated_formations_codec);
      if (WingId != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(WingId);
      }
      if (FasionId != 0L) {
        output.WriteRawTag(40);
        output.WriteInt64(FasionId);
      }
    }
    public int CalculateSize() {
      int size = 0;
      size += partners_.CalculateSize(_repeated_partners_codec);
      size += battleFormation_.CalculateSize(_repeated_battleFormation_codec);
      size += formations_.CalculateSize(_repeated_formations_codec);
      if (WingId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(WingId);
      }
      if (FasionId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(FasionId);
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
          // Tag 10 is the packed block and tag 8 a single unpacked varint; both append to
          // Partners.
          case 10:
          case 8: {
            partners_.AddEntriesFrom(input, _repeated_partners_codec);
            break;
          }
          case 18:
          case 16: {
            battleFormation_.AddEntriesFrom(input, _repeated_battleFormation_codec);
            break;
          }
          case 26: {
            formations_.AddEntriesFrom(input, _repeated_formations_codec);
            break;
          }
          case 32: {
            // A repeated tag 32 overwrites, so the last WingId in the stream wins.
            WingId = input.ReadInt64();
            break;
          }
          case 40: {
            FasionId = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
  public sealed class PBFormationItem : pb::IMessage {
    private static readonly pb::MessageParser<PBFormationItem> _parser = new pb::MessageParser<PBFormationItem>(() => new PBFormationItem());
    /// <summary>
    /// EquipId is field 2 and packed: one block whose length prefix counts all the varint bytes.
    /// For example, ids 1 and 128 take 1 + 2 = 3 bytes, plus the tag and the length.
    /// </summary>
    private static readonly pb::FieldCodec<long> _repeated_equipId_codec = pb::FieldCodec.ForInt64(18);
    private readonly pbc::RepeatedField<long> equipId_ = new pbc::RepeatedField<long>();
    private long heroEntityId_;
    private long horseId_;
    private long petId_;
    public static pb::MessageParser<PBFormationItem> Parser { get { return _parser; } }
    public long HeroEntityId {
      get { return heroEntityId_; }
      set {
        heroEntityId_ = value;
      }
    }
    public pbc::RepeatedField<long> EquipId {
      get { return equipId_; }
    }
    public long HorseId {
      get { return horseId_; }
      set {
        horseId_ = value;
      }
    }
    public long PetId {
      get { return petId_; }
      set {
        petId_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      if (HeroEntityId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(HeroEntityId);
      }
      // Written between HeroEntityId (field 1) and HorseId (field 3) to keep field-number order.
      equipId_.WriteTo(output, _repeated_equipId_codec);
      if (HorseId != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(HorseId);
      }
      if (PetId != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(PetId);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (HeroEntityId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(HeroEntityId);
      }
      // Zero ids inside the list are still counted and written; only scalar fields are dropped
      // when they are 0.
      size += equipId_.CalculateSize(_repeated_equipId_codec);
      if (HorseId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(HorseId);
      }
      if (PetId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PetId);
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
            HeroEntityId = input.ReadInt64();
            break;
          }
          // Both encodings of field 2 are accepted: tag 18 is packed and tag 16 is unpacked.
          case 18:
          case 16: {
            equipId_.AddEntriesFrom(input, _repeated_equipId_codec);
            break;
          }
          case 24: {
            HorseId = input.ReadInt64();
            break;
          }
          case 32: {
            PetId = input.ReadInt64();
            break;
          }
        }
      }
    }
  }
}
