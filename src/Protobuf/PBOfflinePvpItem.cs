/*
 * Holds one entry of six fields, numbered 1 to 6, as a protobuf message; PBOfflinePvpItemList
 * nests these entries through this type's Parser. WriteTo and CalculateSize walk the fields in
 * order with the same zero-skipping test, and MergeFrom sends each tag to the matching setter.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  #region Messages
  public sealed class PBOfflinePvpItem : pb::IMessage {
    public static pb::MessageParser<PBOfflinePvpItem> Parser { get { return _parser; } }

    private static readonly pb::MessageParser<PBOfflinePvpItem> _parser = new pb::MessageParser<PBOfflinePvpItem>(() => new PBOfflinePvpItem());

    private long entityId_;
    private int confId_;
    /// <summary>
    /// BattleScore is a long here and field 3, whereas in PBArenaItem it is an int and field 4, so
    /// the two layouts are not interchangeable even where the names match.
    /// </summary>
    private long battleScore_;
    private int level_;
    private string name_ = "";
    private int rank_;

    public long EntityId {
      get { return entityId_; }
      set {
        entityId_ = value;
      }
    }

    public int ConfId {
      get { return confId_; }
      set {
        confId_ = value;
      }
    }

    public long BattleScore {
      get { return battleScore_; }
      set {
        battleScore_ = value;
      }
    }

    public int Level {
      get { return level_; }
      set {
        level_ = value;
      }
    }

    public string Name {
      get { return name_; }
      set {
        // Null is rejected with ArgumentNullException, so Name.Length in WriteTo and CalculateSize
        // has a string to read.
        name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    public int Rank {
      get { return rank_; }
      set {
        rank_ = value;
      }
    }
    
    /// <summary>
    /// Name is field 5 with wire type 2, which gives tag 42 (5 × 8 + 2). It is written as a length
    /// prefix followed by UTF-8 bytes, and a zero-length Name is omitted just as numeric zeros are.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (EntityId != 0L) {
        output.WriteRawTag(8);
        output.WriteInt64(EntityId);
      }
      if (ConfId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(ConfId);
      }
      if (BattleScore != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(BattleScore);
      }
      if (Level != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(Level);
      }
      if (Name.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(Name);
      }
      if (Rank != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(Rank);
      }
    }

    /// <summary>
    /// Mirrors WriteTo field for field. ComputeStringSize counts the length prefix plus the UTF-8
    /// bytes, so Name = "abc" adds 1 + 1 + 3 = 5.
    /// </summary>
    public int CalculateSize() {
      var size = 0;
      if (EntityId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(EntityId);
      }
      if (ConfId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfId);
      }
      if (BattleScore != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BattleScore);
      }
      if (Level != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
      }
      if (Name.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
      }
      if (Rank != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rank);
      }
      return size;
    }

    /// <summary>
    /// Tag 42 replaces Name entirely. A known field number sent with another wire type yields a
    /// different tag, so it falls to SkipLastField just as unknown fields do.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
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
            ConfId = input.ReadInt32();
            break;
          }
          case 24: {
            BattleScore = input.ReadInt64();
            break;
          }
          case 32: {
            Level = input.ReadInt32();
            break;
          }
          case 42: {
            Name = input.ReadString();
            break;
          }
          case 48: {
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
