/*
 * Defines four protobuf messages: a container with two message lists and two 64-bit id lists, a
 * per-player entry, a recommendation entry and a wrapper holding a list of those recommendations.
 * Every type follows one pattern: WriteTo emits non-default fields in field-number order,
 * CalculateSize counts exactly those bytes, and MergeFrom loops over tags until the input ends.
 * The containers build their elements through the entry types' static Parser properties, which the
 * repeated-field codecs call once per element.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using scg = global::System.Collections.Generic;
namespace Protobuf {
#region Messages
/// <summary>
/// 好友信息
/// </summary>
public sealed class PBFriendInfo : pb::IMessage {
  private static readonly pb::MessageParser<PBFriendInfo> _parser = new pb::MessageParser<PBFriendInfo>(() => new PBFriendInfo());
  /// <summary>
  /// Both message lists use length-delimited tags (10 and 18), and MergeFrom appends to them, so
  /// parsing two buffers into one instance joins their entries.
  /// </summary>
  private readonly pbc::RepeatedField<global::Protobuf.PBFriendItem> friend_ = new pbc::RepeatedField<global::Protobuf.PBFriendItem>();
  private readonly pbc::RepeatedField<global::Protobuf.PBFriendItem> applyFriend_ = new pbc::RepeatedField<global::Protobuf.PBFriendItem>();
  private readonly pbc::RepeatedField<long> sendList_ = new pbc::RepeatedField<long>();
  private readonly pbc::RepeatedField<long> gainList_ = new pbc::RepeatedField<long>();
  private static readonly pb::FieldCodec<global::Protobuf.PBFriendItem> _repeated_friend_codec
      = pb::FieldCodec.ForMessage(10, global::Protobuf.PBFriendItem.Parser);
  private static readonly pb::FieldCodec<global::Protobuf.PBFriendItem> _repeated_applyFriend_codec
      = pb::FieldCodec.ForMessage(18, global::Protobuf.PBFriendItem.Parser);
  /// <summary>
  /// ForInt64 with tag 26 makes this list packed: field 3 is written once as a length-delimited
  /// block of varints instead of one tag per value.
  /// </summary>
  private static readonly pb::FieldCodec<long> _repeated_sendList_codec
      = pb::FieldCodec.ForInt64(26);
  private static readonly pb::FieldCodec<long> _repeated_gainList_codec
      = pb::FieldCodec.ForInt64(34);

  public static pb::MessageParser<PBFriendInfo> Parser { get { return _parser; } }

  /// <summary>
  /// 好友列表
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBFriendItem> Friend {
    get { return friend_; }
  }

  /// <summary>
  /// 好友申请列表
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBFriendItem> ApplyFriend {
    get { return applyFriend_; }
  }

  /// <summary>
  /// 送体力列表
  /// </summary>
  public pbc::RepeatedField<long> SendList {
    get { return sendList_; }
  }

  /// <summary>
  /// 收体力列表
  /// </summary>
  public pbc::RepeatedField<long> GainList {
    get { return gainList_; }
  }

  /// <summary>
  /// An empty list writes nothing; a packed list writes its tag, its byte length and then each
  /// value as a varint, so ids 5 and 7 take 1 + 1 + 1 + 1 = 4 bytes.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    friend_.WriteTo(output, _repeated_friend_codec);
    applyFriend_.WriteTo(output, _repeated_applyFriend_codec);
    sendList_.WriteTo(output, _repeated_sendList_codec);
    gainList_.WriteTo(output, _repeated_gainList_codec);
  }

  /// <summary>
  /// Packed lists count the tag and length prefix only when they are non-empty, which keeps the
  /// result equal to what WriteTo emits.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    size += friend_.CalculateSize(_repeated_friend_codec);
    size += applyFriend_.CalculateSize(_repeated_applyFriend_codec);
    size += sendList_.CalculateSize(_repeated_sendList_codec);
    size += gainList_.CalculateSize(_repeated_gainList_codec);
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
          friend_.AddEntriesFrom(input, _repeated_friend_codec);
          break;
        }
        case 18: {
          applyFriend_.AddEntriesFrom(input, _repeated_applyFriend_codec);
          break;
        }
        // Field 3 is accepted in both forms: 26 for a packed block and 24 for a single unpacked
        // varint; AddEntriesFrom handles either, so input in either encoding parses.
        case 26:
        case 24: {
          sendList_.AddEntriesFrom(input, _repeated_sendList_codec);
          break;
        }
        // The same two forms for field 4: 34 packed and 32 unpacked.
        case 34:
        case 32: {
          gainList_.AddEntriesFrom(input, _repeated_gainList_codec);
          break;
        }
      }
    }
  }

}

/// <summary>
/// 好友信息项
/// </summary>
public sealed class PBFriendItem : pb::IMessage {
  private static readonly pb::MessageParser<PBFriendItem> _parser = new pb::MessageParser<PBFriendItem>(() => new PBFriendItem());
  private long id_;
  /// <summary>
  /// Starts as an empty string and the setter rejects null, so WriteTo and CalculateSize can read
  /// Name.Length without a null check.
  /// </summary>
  private string name_ = "";
  private int level_;
  private int confId_;
  private bool sendGift_;
  private int logoutTime_;
  private bool online_;

  public static pb::MessageParser<PBFriendItem> Parser { get { return _parser; } }

  /// <summary>
  /// 玩家Id
  /// </summary>
  public long Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>
  /// 玩家名字
  /// </summary>
  public string Name {
    get { return name_; }
    set {
      // CheckNotNull throws ArgumentNullException for null, which leaves the empty string as the
      // only unset form of Name.
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// 玩家等级
  /// </summary>
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>
  /// 玩家形象Id
  /// </summary>
  public int ConfId {
    get { return confId_; }
    set {
      confId_ = value;
    }
  }

  /// <summary>
  /// 是否已送体力
  /// </summary>
  public bool SendGift {
    get { return sendGift_; }
    set {
      sendGift_ = value;
    }
  }

  /// <summary>
  /// 登出时间
  /// </summary>
  public int LogoutTime {
    get { return logoutTime_; }
    set {
      logoutTime_ = value;
    }
  }

  /// <summary>
  /// 是否在线
  /// </summary>
  public bool Online {
    get { return online_; }
    set {
      online_ = value;
    }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    // Id is compared with 0L and written as a varint; a negative id takes ten bytes.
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
    if (ConfId != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(ConfId);
    }
    // Booleans are written only when true, as tag 40 followed by one varint byte.
    if (SendGift != false) {
      output.WriteRawTag(40);
      output.WriteBool(SendGift);
    }
    if (LogoutTime != 0) {
      output.WriteRawTag(48);
      output.WriteInt32(LogoutTime);
    }
    if (Online != false) {
      output.WriteRawTag(56);
      output.WriteBool(Online);
    }
  }

  public int CalculateSize() {
    int size = 0;
    if (Id != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Id);
    }
    if (Name.Length != 0) {
      // ComputeStringSize counts the UTF-8 byte length plus its varint length prefix, so "abc"
      // costs 1 + 1 + 3 = 5 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (ConfId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ConfId);
    }
    if (SendGift != false) {
      // One tag byte plus one byte for the encoded true value.
      size += 1 + 1;
    }
    if (LogoutTime != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(LogoutTime);
    }
    if (Online != false) {
      size += 1 + 1;
    }
    return size;
  }

  /// <summary>
  /// Tags with no case are skipped and lost, including a known field number sent with a different
  /// wire type; a scalar tag that appears twice is overwritten by the later value.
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
          // ReadString decodes UTF-8 and assigns through the setter, so the null check runs here
          // too.
          Name = input.ReadString();
          break;
        }
        case 24: {
          Level = input.ReadInt32();
          break;
        }
        case 32: {
          ConfId = input.ReadInt32();
          break;
        }
        case 40: {
          SendGift = input.ReadBool();
          break;
        }
        case 48: {
          LogoutTime = input.ReadInt32();
          break;
        }
        case 56: {
          Online = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// 推荐好友列表
/// </summary>
public sealed class PBRecommendFriend : pb::IMessage {
  private static readonly pb::MessageParser<PBRecommendFriend> _parser = new pb::MessageParser<PBRecommendFriend>(() => new PBRecommendFriend());
  private long playerId_;
  private int level_;
  private string name_ = "";

  public static pb::MessageParser<PBRecommendFriend> Parser { get { return _parser; } }

  /// <summary>
  /// 玩家Id
  /// </summary>
  public long PlayerId {
    get { return playerId_; }
    set {
      playerId_ = value;
    }
  }

  /// <summary>
  /// 玩家等级
  /// </summary>
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>
  /// 玩家名字
  /// </summary>
  public string Name {
    get { return name_; }
    set {
      name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>
  /// Field numbers 1, 2 and 3 map to tags 8 (varint), 16 (varint) and 26 (length-delimited); a zero
  /// id, zero level or empty name is omitted.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (PlayerId != 0L) {
      output.WriteRawTag(8);
      output.WriteInt64(PlayerId);
    }
    if (Level != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (Name.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(Name);
    }
  }

  /// <summary>
  /// Example: PlayerId = 1, Level = 0, Name = "ab" gives (1 + 1) + (1 + 1 + 2) = 6 bytes.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (PlayerId != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (Name.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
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
          PlayerId = input.ReadInt64();
          break;
        }
        case 16: {
          Level = input.ReadInt32();
          break;
        }
        case 26: {
          Name = input.ReadString();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Wraps one repeated message field so a list of recommendation entries travels as a single
/// message; an empty list serializes to zero bytes.
/// </summary>
public sealed class PBRecommendFriendList : pb::IMessage {
  private static readonly pb::MessageParser<PBRecommendFriendList> _parser = new pb::MessageParser<PBRecommendFriendList>(() => new PBRecommendFriendList());
  private readonly pbc::RepeatedField<global::Protobuf.PBRecommendFriend> list_ = new pbc::RepeatedField<global::Protobuf.PBRecommendFriend>();
  private static readonly pb::FieldCodec<global::Protobuf.PBRecommendFriend> _repeated_list_codec
      = pb::FieldCodec.ForMessage(10, global::Protobuf.PBRecommendFriend.Parser);

  public static pb::MessageParser<PBRecommendFriendList> Parser { get { return _parser; } }

  /// <summary>
  /// 好友列表
  /// </summary>
  public pbc::RepeatedField<global::Protobuf.PBRecommendFriend> List {
    get { return list_; }
  }

  public void WriteTo(pb::CodedOutputStream output) {
    list_.WriteTo(output, _repeated_list_codec);
  }

  public int CalculateSize() {
    int size = 0;
    size += list_.CalculateSize(_repeated_list_codec);
    return size;
  }

  /// <summary>
  /// Each tag-10 occurrence appends one element parsed by PBRecommendFriend.Parser; parsing two
  /// buffers into one instance joins their lists.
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
      }
    }
  }

}

#endregion
}


#endregion Designer generated code
