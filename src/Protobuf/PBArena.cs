/*
 * Defines an arena entry message and two list messages that carry it, with PBArenaInfo also
 * holding a Rank and a Score. Each type writes its non-zero fields to a CodedOutputStream in
 * field-number order, counts the same bytes in CalculateSize, and reads them back in MergeFrom by
 * switching on the wire tag. Both lists nest PBArenaItem as field 1 through a message codec, so
 * each entry's bytes come from PBArenaItem's own WriteTo and MergeFrom.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBArenaItem : pb::IMessage {

    public static pb::MessageParser<PBArenaItem> Parser { get { return _parser; } }

    /// <summary>
    /// The factory gives the parser a new instance for each parse, which it then fills through
    /// MergeFrom, so every parse starts from default values.
    /// </summary>
    private static readonly pb::MessageParser<PBArenaItem> _parser = new pb::MessageParser<PBArenaItem>(() => new PBArenaItem());

    private long id_;
    /// <summary>
    /// Starts non-null and the setter rejects null, so the Name.Length checks in WriteTo and
    /// CalculateSize cannot throw.
    /// </summary>
    private string name_ = "";
    private int level_;
    private int battleScore_;
    private int score_;

    public long Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    public string Name {
      get { return name_; }
      set {
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    public int BattleScore {
      get { return battleScore_; }
      set {
        battleScore_ = value;
      }
    }

    public int Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }
    
    /// <summary>
    /// Each field is written as one tag byte (field number × 8 + wire type) followed by its value,
    /// and zero values are skipped, so a default item writes nothing. Tag 18 is field 2 with wire
    /// type 2, a length-prefixed string; tags 8, 24, 32 and 40 are varints.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(Id);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Name);
      }
      if (Level != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Level);
      }
      if (BattleScore != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(BattleScore);
      }
      if (Score != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(Score);
      }
    }

    /// <summary>
    /// Must match WriteTo byte for byte, because the list codecs write this value as each entry's
    /// length prefix. The 1 is the tag byte. Example: Level = 300 is the varint AC 02, so it adds 1
    /// + 2 = 3 bytes, while a negative int32 adds 1 + 10.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (Id != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (BattleScore != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(BattleScore);
      }
      if (Score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
      }
      return size;
    }

    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input and skips unknown tags. A repeated tag
    /// overwrites the earlier value, so the last one wins, and fields absent from the input keep
    /// their current values.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt64();
            break;
          }
          case 18: {
            Name = input.ReadString();
            break;
          }
          case 24: {
            Level = input.ReadInt32();
            break;
          }
          case 32: {
            BattleScore = input.ReadInt32();
            break;
          }
          case 40: {
            Score = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  public sealed class PBArenaInfo : pb::IMessage {  
    public static pb::MessageParser<PBArenaInfo> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBArenaInfo> _parser = new pb::MessageParser<PBArenaInfo>(() => new PBArenaInfo());

    private readonly pbc::RepeatedField<global::Protobuf.PBArenaItem> list_ = new pbc::RepeatedField<global::Protobuf.PBArenaItem>();
    /// <summary>
    /// Tag 10 is field 1, length-delimited: each entry is written as the tag, its byte length, then
    /// its PBArenaItem bytes.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBArenaItem> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBArenaItem.Parser);
    private int rank_;
    private int score_;

    public pbc::RepeatedField<global::Protobuf.PBArenaItem> List {
      get { return list_; }
    }

    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }

    public int Score {
      get { return score_; }
      set {
        score_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
      if (Rank != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(Rank);
      }
      if (Score != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Score);
      }
    }

    public int CalculateSize() {
      var size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      if (Score != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
      }
      return size;
    }

    /// <summary>
    /// Each tag-10 record appends one entry, so merging into a filled instance adds to List instead
    /// of replacing it.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 10: {
            list_.AddEntriesFrom(input, _repeated_list_codec);
            break;
          }
          case 16: {
            Rank = input.ReadInt32();
            break;
          }
          case 24: {
            Score = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

  /// <summary>
  /// Uses the same field-1 encoding as PBArenaInfo.List, so PBArenaList bytes also parse as a
  /// PBArenaInfo whose Rank and Score stay 0.
  /// </summary>
  public sealed class PBArenaList : pb::IMessage {
    public static pb::MessageParser<PBArenaList> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBArenaList> _parser = new pb::MessageParser<PBArenaList>(() => new PBArenaList());

    private readonly pbc::RepeatedField<global::Protobuf.PBArenaItem> list_ = new pbc::RepeatedField<global::Protobuf.PBArenaItem>();
    private static readonly pb::FieldCodec<global::Protobuf.PBArenaItem> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBArenaItem.Parser);

    public pbc::RepeatedField<global::Protobuf.PBArenaItem> List {
      get { return list_; }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      list_.WriteTo(output, _repeated_list_codec);
    }

    public int CalculateSize() {
      var size = 0;
      size += list_.CalculateSize(_repeated_list_codec);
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
            list_.AddEntriesFrom(input, _repeated_list_codec);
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
