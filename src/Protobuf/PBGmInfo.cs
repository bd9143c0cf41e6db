/*
 * Defines PBGmInfo, a protobuf message carrying a server id, a player id, two strings and two int
 * state values. WriteTo, CalculateSize and MergeFrom stay in step on the same six tags and the
 * same default-skipping tests.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {
  #region Messages
  public sealed class PBGmInfo : pb::IMessage {
    private static readonly pb::MessageParser<PBGmInfo> _parser = new pb::MessageParser<PBGmInfo>(() => new PBGmInfo());
    public static pb::MessageParser<PBGmInfo> Parser { get { return _parser; } }

    /// <summary>
    /// ServerId is an int32 and PlayerId an int64, and both are plain varints, so a negative value
    /// in either costs ten bytes.
    /// </summary>
    private int serverId_;
    public int ServerId {
      get { return serverId_; }
      set {
        serverId_ = value;
      }
    }

    private long playerId_;
    public long PlayerId {
      get { return playerId_; }
      set {
        playerId_ = value;
      }
    }

    /// <summary>
    /// The string is empty by default and the setter throws on null, so the Length tests in WriteTo
    /// and CalculateSize never see null.
    /// </summary>
    private string mailContent_ = "";
    public string MailContent {
      get { return mailContent_; }
      set {
        mailContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private string mailReward_ = "";
    public string MailReward {
      get { return mailReward_; }
      set {
        mailReward_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    private int fenghaoState_;
    public int FenghaoState {
      get { return fenghaoState_; }
      set {
        fenghaoState_ = value;
      }
    }

    private int jinyanState_;
    public int JinyanState {
      get { return jinyanState_; }
      set {
        jinyanState_ = value;
      }
    }

    /// <summary>
    /// Tags follow (field &lt;&lt; 3) | wire type: 8 and 16 are varints for fields 1 and 2, 26 and
    /// 34 are length-delimited strings for fields 3 and 4, and 40 and 48 are varints for fields 5
    /// and 6. Zero and empty values are left out entirely.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (ServerId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ServerId);
      }
      if (PlayerId != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(PlayerId);
      }
      if (MailContent.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(MailContent);
      }
      if (MailReward.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(MailReward);
      }
      if (FenghaoState != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(FenghaoState);
      }
      if (JinyanState != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(JinyanState);
      }
    }

    /// <summary>
    /// Example: ServerId = 1 with every other field at its default gives 1 tag byte + 1 value byte
    /// = 2 bytes, since the others are skipped.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (ServerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ServerId);
      }
      if (PlayerId != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
      }
      if (MailContent.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MailContent);
      }
      if (MailReward.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MailReward);
      }
      if (FenghaoState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(FenghaoState);
      }
      if (JinyanState != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(JinyanState);
      }
      return size;
    }

    /// <summary>
    /// No field here is repeated, so the last value read wins for each one. A zero tag from ReadTag
    /// ends the loop, and unknown tags are skipped.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            ServerId = input.ReadInt32();
            break;
          }
          case 16: {
            PlayerId = input.ReadInt64();
            break;
          }
          case 26: {
            MailContent = input.ReadString();
            break;
          }
          case 34: {
            MailReward = input.ReadString();
            break;
          }
          case 40: {
            FenghaoState = input.ReadInt32();
            break;
          }
          case 48: {
            JinyanState = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

  #endregion
}
#pragma warning restore 1591, 0612, 3021
