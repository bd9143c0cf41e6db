/*
 * Response message carrying a list of formation entries and one nested PBHero record. Because the
 * hero is a message-typed field, null rather than an empty instance marks it as absent: WriteTo
 * and CalculateSize include it only when it is set, and MergeFrom creates it only when tag 18 is
 * read.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  public sealed class PBHeroEquipRes : pb::IMessage {
    private static readonly pb::MessageParser<PBHeroEquipRes> _parser = new pb::MessageParser<PBHeroEquipRes>(() => new PBHeroEquipRes());
    private static readonly pb::FieldCodec<global::Protobuf.PBFormationItem> _repeated_formations_codec = pb::FieldCodec.ForMessage(10, global::Protobuf.PBFormationItem.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBFormationItem> formations_ = new pbc::RepeatedField<global::Protobuf.PBFormationItem>();
    /// <summary>
    /// Null until it is assigned or parsed; the setter accepts null, which clears the field.
    /// </summary>
    private global::Protobuf.PBHero hero_;
    public static pb::MessageParser<PBHeroEquipRes> Parser { get { return _parser; } }
    public pbc::RepeatedField<global::Protobuf.PBFormationItem> Formations {
      get { return formations_; }
    }
    public global::Protobuf.PBHero Hero {
      get { return hero_; }
      set {
        hero_ = value;
      }
    }
    public void WriteTo(pb::CodedOutputStream output) {
      formations_.WriteTo(output, _repeated_formations_codec);
      if (hero_ != null) {
        output.WriteRawTag(18);
        output.WriteMessage(Hero);
      }
    }
    public int CalculateSize() {
      int size = 0;
      size += formations_.CalculateSize(_repeated_formations_codec);
      if (hero_ != null) {
        // The hero costs 1 tag byte plus ComputeMessageSize, which covers the length prefix and
        // the hero's own CalculateSize.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Hero);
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
            formations_.AddEntriesFrom(input, _repeated_formations_codec);
            break;
          }
          case 18: {
            // An existing hero is merged into rather than replaced, so a second tag-18 record
            // overwrites its scalars and appends to its lists.
            if (hero_ == null) {
              hero_ = new global::Protobuf.PBHero();
            }
            input.ReadMessage(hero_);
            break;
          }
        }
      }
    }
  }
}
