/*
 * Holds one dungeon-state message and converts it to and from the protobuf wire format. It has six
 * int32 scalars, one repeated list of PBPair messages and four repeated int32 lists. WriteTo and
 * CalculateSize walk the fields in the same field-number order and skip the same zero-valued
 * scalars, so the reported size matches the bytes written. MergeFrom reads tags until the input
 * ends, overwriting scalars and appending to lists, so merging into a non-empty instance adds to
 * its list entries.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  /// <summary>
  ///副本中的数据
  /// </summary>
  public sealed class PBDungeonInfo : pb::IMessage {
    /// <summary>
    /// Shared parser whose factory gives each parse a new PBDungeonInfo, so every parsed message
    /// has its own list storage.
    /// </summary>
    private static readonly pb::MessageParser<PBDungeonInfo> _parser = new pb::MessageParser<PBDungeonInfo>(() => new PBDungeonInfo());

    /// <summary>
    /// Tag 18 is field 2 with wire type 2 (length-delimited), so each PBPair is written as its own
    /// length-prefixed entry rather than packed.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_hallItem_codec
        = pb::FieldCodec.ForMessage(18, global::Protobuf.PBPair.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBPair> hallItem_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
    /// <summary>
    /// Tag 34 is field 4 with wire type 2, so the ints are written packed into one length-delimited
    /// block; MergeFrom also accepts the unpacked tag 32.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_dailyTimes_codec
        = pb::FieldCodec.ForInt32(34);
    private readonly pbc::RepeatedField<int> dailyTimes_ = new pbc::RepeatedField<int>();
    private static readonly pb::FieldCodec<int> _repeated_dailyBuyTimes_codec
        = pb::FieldCodec.ForInt32(42);
    private readonly pbc::RepeatedField<int> dailyBuyTimes_ = new pbc::RepeatedField<int>();
    private static readonly pb::FieldCodec<int> _repeated_wgDungeons_codec
        = pb::FieldCodec.ForInt32(66);
    private readonly pbc::RepeatedField<int> wgDungeons_ = new pbc::RepeatedField<int>();
    private static readonly pb::FieldCodec<int> _repeated_bossGainRewards_codec
        = pb::FieldCodec.ForInt32(74);
    private readonly pbc::RepeatedField<int> bossGainRewards_ = new pbc::RepeatedField<int>();

    public static pb::MessageParser<PBDungeonInfo> Parser { get { return _parser; } }
    private int mainId_;
    public int MainId {
      get {
        return mainId_;
      }
      set {
        mainId_ = value;
      }
    }

    /// <summary>
    /// Has no setter, so callers change the list's contents in place; the list object itself cannot
    /// be replaced.
    /// </summary>
    public pbc::RepeatedField<global::Protobuf.PBPair> HallItem {
      get {
        return hallItem_;
      }
    }
    private int rewardId_;
    public int RewardId {
      get {
        return rewardId_;
      }
      set {
        rewardId_ = value;
      }
    }

    public pbc::RepeatedField<int> DailyTimes {
      get {
        return dailyTimes_;
      }
    }
    public pbc::RepeatedField<int> DailyBuyTimes {
      get {
        return dailyBuyTimes_;
      }
    }

    private int wgDungeonTimes_;
    public int WgDungeonTimes {
      get {
        return wgDungeonTimes_;
      }
      set {
        wgDungeonTimes_ = value;
      }
    }

    private int wgDungeonBuyTimes_;
    public int WgDungeonBuyTimes {
      get {
        return wgDungeonBuyTimes_;
      }
      set {
        wgDungeonBuyTimes_ = value;
      }
    }

    /// <summary>
    /// 扫荡副本
    /// </summary>
    public pbc::RepeatedField<int> WgDungeons {
      get {
        return wgDungeons_;
      }
    }
    /// <summary>
    /// boss副本领取宝箱记录
    /// </summary>
    public pbc::RepeatedField<int> BossGainRewards {
      get {
        return bossGainRewards_;
      }
    }

    private int hsLevel_;
    public int HsLevel {
      get {
        return hsLevel_;
      }
      set {
        hsLevel_ = value;
      }
    }

    private int hsExp_;
    public int HsExp {
      get {
        return hsExp_;
      }
      set {
        hsExp_ = value;
      }
    }

    /// <summary>
    /// Fields are written in ascending field-number order. A scalar equal to 0 is left out, and a
    /// reader treats a missing field as 0, so zero and unset look the same on the wire. Empty lists
    /// write nothing.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (MainId != 0) {
        // 8 is field 1 shifted left by 3, combined with wire type 0 (varint).
        output.WriteRawTag(8);
        output.WriteInt32(MainId);
      }
      hallItem_.WriteTo(output, _repeated_hallItem_codec);
      if (RewardId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(RewardId);
      }
      dailyTimes_.WriteTo(output, _repeated_dailyTimes_codec);
      dailyBuyTimes_.WriteTo(output, _repeated_dailyBuyTimes_codec);
      if (WgDungeonTimes != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(WgDungeonTimes);
      }
      if (WgDungeonBuyTimes != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(WgDungeonBuyTimes);
      }
      wgDungeons_.WriteTo(output, _repeated_wgDungeons_codec);
      bossGainRewards_.WriteTo(output, _repeated_bossGainRewards_codec);
      if (HsLevel != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(HsLevel);
      }
      if (HsExp != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(HsExp);
      }
    }

    /// <summary>
    /// This method must mirror WriteTo field for field, or a length prefix computed from it would
    /// be wrong. Every tag here fits in one byte because all field numbers are below 16, hence the
    /// 1 +. For example, MainId 300 is a two-byte varint, so it adds 3, while a negative int32
    /// takes ten varint bytes and adds 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (MainId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MainId);
      }
      size += hallItem_.CalculateSize(_repeated_hallItem_codec);
      if (RewardId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(RewardId);
      }
      size += dailyTimes_.CalculateSize(_repeated_dailyTimes_codec);
      size += dailyBuyTimes_.CalculateSize(_repeated_dailyBuyTimes_codec);
      if (WgDungeonTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WgDungeonTimes);
      }
      if (WgDungeonBuyTimes != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(WgDungeonBuyTimes);
      }
      size += wgDungeons_.CalculateSize(_repeated_wgDungeons_codec);
      size += bossGainRewards_.CalculateSize(_repeated_bossGainRewards_codec);
      if (HsLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HsLevel);
      }
      if (HsExp != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(HsExp);
      }
      return size;
    }

    /// <summary>
    /// ReadTag returns 0 at the end of input, which ends the loop. Unknown tags are skipped and
    /// discarded, so writing the message again drops them. If a field appears more than once,
    /// scalars keep the last value read and lists append each occurrence.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            MainId = input.ReadInt32();
            break;
          }
          case 18: {
            hallItem_.AddEntriesFrom(input, _repeated_hallItem_codec);
            break;
          }
          case 24: {
            RewardId = input.ReadInt32();
            break;
          }
          // 32 is field 4 sent as one unpacked varint and 34 is the packed block; AddEntriesFrom
          // with this codec handles both, so either encoding appends to dailyTimes_.
          case 34:
          case 32: {
            dailyTimes_.AddEntriesFrom(input, _repeated_dailyTimes_codec);
            break;
          }
          case 42:
          case 40: {
            dailyBuyTimes_.AddEntriesFrom(input, _repeated_dailyBuyTimes_codec);
            break;
          }
          case 48: {
            WgDungeonTimes = input.ReadInt32();
            break;
          }
          case 56: {
            WgDungeonBuyTimes = input.ReadInt32();
            break;
          }
          // Field 8 gets the same dual handling (64 unpacked, 66 packed), as does field 9 in the
          // next case (72 and 74).
          case 66:
          case 64: {
            wgDungeons_.AddEntriesFrom(input, _repeated_wgDungeons_codec);
            break;
          }
          case 74:
          case 72: {
            bossGainRewards_.AddEntriesFrom(input, _repeated_bossGainRewards_codec);
            break;
          }
          case 80: {
            HsLevel = input.ReadInt32();
            break;
          }
          case 88: {
            HsExp = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#pragma warning restore 1591, 0612, 3021
#endregion
