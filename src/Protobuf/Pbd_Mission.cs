/*
 * Defines two protobuf messages: PBMissionList, which only wraps a repeated list of PBMission, and
 * PBMission, which has an int32 Id, an int64 Process and an int32 Status. PBMissionList writes,
 * sizes and reads each entry through a codec built on PBMission.Parser, so per-mission work is
 * handled by PBMission's own methods. Zero scalars are not written, and merging appends list
 * entries rather than replacing them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Protobuf {

  /// <summary>
  ///任务列表
  /// </summary>
  public sealed class PBMissionList : pb::IMessage {
    private static readonly pb::MessageParser<PBMissionList> _parser = new pb::MessageParser<PBMissionList>(() => new PBMissionList());

    /// <summary>
    /// Tag 10 is field 1, length-delimited, so each mission becomes one length-prefixed entry and
    /// the tag appears once per mission.
    /// </summary>
    private static readonly pb::FieldCodec<global::Protobuf.PBMission> _repeated_list_codec
        = pb::FieldCodec.ForMessage(10, global::Protobuf.PBMission.Parser);
    private readonly pbc::RepeatedField<global::Protobuf.PBMission> list_ = new pbc::RepeatedField<global::Protobuf.PBMission>();

    public static pb::MessageParser<PBMissionList> Parser { get { return _parser; } }
    public pbc::RepeatedField<global::Protobuf.PBMission> List {
      get {
        return list_;
      }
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
    /// Each tag-10 entry adds one mission parsed by PBMission.Parser, and other tags are skipped
    /// and lost. Merging into a list that already holds missions keeps those missions.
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

  /// <summary>
  ///任务
  /// </summary>
  public sealed class PBMission : pb::IMessage {
    private static readonly pb::MessageParser<PBMission> _parser = new pb::MessageParser<PBMission>(() => new PBMission());

    public static pb::MessageParser<PBMission> Parser { get { return _parser; } }
    private int id_;
    public int Id {
      get {
        return id_;
      }
      set {
        id_ = value;
      }
    }

    /// <summary>
    /// Process is an int64 written under tag 16 (field 2, varint), so values above int.MaxValue
    /// round-trip through WriteInt64 and ReadInt64.
    /// </summary>
    private long process_;
    public long Process {
      get {
        return process_;
      }
      set {
        process_ = value;
      }
    }

    private int status_;
    public int Status {
      get {
        return status_;
      }
      set {
        status_ = value;
      }
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (Process != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(Process);
      }
      if (Status != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(Status);
      }
    }

    /// <summary>
    /// Each field that is present costs one tag byte plus its varint length. For example, Id 5,
    /// Process 0 and Status 1 give 2 + 0 + 2 = 4 bytes, the same count WriteTo emits.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (Process != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(Process);
      }
      if (Status != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Status);
      }
      return size;
    }

    /// <summary>
    /// Field 2 is read with ReadInt64 to match WriteInt64. If a scalar field appears more than once
    /// in the input, the last value read is kept.
    /// </summary>
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            input.SkipLastField();
            break;
          case 8: {
            Id = input.ReadInt32();
            break;
          }
          case 16: {
            Process = input.ReadInt64();
            break;
          }
          case 24: {
            Status = input.ReadInt32();
            break;
          }
        }
      }
    }
  }

}

#pragma warning restore 1591, 0612, 3021
#endregion
