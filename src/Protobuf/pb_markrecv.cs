/*
 * Defines two protobuf message classes that encode themselves to and decode themselves from a wire
 * stream by hand. PBGuildContriRes carries five int32 fields and two nested messages, and
 * PBApplyList carries one repeated list of PBGuildMember. In each class, WriteTo, CalculateSize
 * and MergeFrom test fields with the same conditions and use the same tag numbers. Each class
 * exposes a static Parser that builds an empty instance, which MergeFrom then fills.
 */
namespace Protobuf {
    /// <summary>
    /// Zero integers and null nested messages are treated as absent and are not written, so
    /// decoding a stream that omits a field leaves that field at 0 or null.
    /// </summary>
    public sealed class PBGuildContriRes : Google.Protobuf.IMessage {
        private int level_;
        private int exp_;
        private int selfContri_;
        private PBGainLose gainLose_;
        private PBGuildLogItem item_;
        private int tongbiContriTimes_;
        private int yuanbaoContriTimes_;

        public static Google.Protobuf.MessageParser<PBGuildContriRes> Parser {
            get { return _parser; }
        }
        public int Level {
            get { return level_; }
            set { level_ = value; }
        }
        public int Exp {
            get { return exp_; }
            set { exp_ = value; }
        }
        public int SelfContri {
            get { return selfContri_; }
            set { selfContri_ = value; }
        }
        public PBGainLose GainLose {
            get { return gainLose_; }
            set { gainLose_ = value; }
        }
        public PBGuildLogItem Item {
            get { return item_; }
            set { item_ = value; }
        }
        public int TongbiContriTimes {
            get { return tongbiContriTimes_; }
            set { tongbiContriTimes_ = value; }
        }
        public int YuanbaoContriTimes {
            get { return yuanbaoContriTimes_; }
            set { yuanbaoContriTimes_ = value; }
        }

        /// <summary>
        /// Fields are written in ascending field-number order. Each tag byte is the field number
        /// shifted left by three, ORed with the wire type: 8 is field 1 as a varint, and 34 is
        /// field 4 as a length-delimited message.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            if (Level != 0) {
                output.WriteRawTag(8);
                output.WriteInt32(Level);
            }
            if (Exp != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Exp);
            }
            if (SelfContri != 0) {
                output.WriteRawTag(24);
                output.WriteInt32(SelfContri);
            }
            // The check reads the backing field because null here means the nested message is
            // absent.
            if (gainLose_ != null) {
                output.WriteRawTag(34);
                output.WriteMessage(GainLose);
            }
            if (item_ != null) {
                output.WriteRawTag(42);
                output.WriteMessage(Item);
            }
            if (TongbiContriTimes != 0) {
                output.WriteRawTag(48);
                output.WriteInt32(TongbiContriTimes);
            }
            if (YuanbaoContriTimes != 0) {
                output.WriteRawTag(56);
                output.WriteInt32(YuanbaoContriTimes);
            }
        }

        /// <summary>
        /// Every check here must match WriteTo, or the computed size will differ from the bytes
        /// written. Each field adds 1 for its tag, because every tag used is below 128 and fits in
        /// one varint byte.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (Level != 0) {
                // For example, Level = 300 needs two varint bytes, so this adds 3. A negative
                // int32 is sign-extended and always takes ten bytes.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Level);
            }
            if (Exp != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Exp);
            }
            if (SelfContri != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(SelfContri);
            }
            if (gainLose_ != null) {
                // ComputeMessageSize counts the nested message's length prefix as well as its
                // body.
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(GainLose);
            }
            if (item_ != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Item);
            }
            if (TongbiContriTimes != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TongbiContriTimes);
            }
            if (YuanbaoContriTimes != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(YuanbaoContriTimes);
            }
            return size;
        }

        /// <summary>
        /// The loop reads tags until ReadTag returns 0 at the end of input, and skips unknown tags.
        /// If a scalar field appears more than once, the last value wins.
        /// </summary>
        public void MergeFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        Level = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        Exp = input.ReadInt32();
                        break;
                    }
                    case 24: {
                        SelfContri = input.ReadInt32();
                        break;
                    }
                    case 34: {
                        // An existing nested instance is reused and merged into rather than
                        // replaced. A second occurrence of field 4 therefore combines with the
                        // first, and fields already set before the merge survive unless the input
                        // overrides them.
                        if (gainLose_ == null) {
                            gainLose_ = new PBGainLose();
                        }
                        input.ReadMessage(gainLose_);
                        break;
                    }
                    case 42: {
                        if (item_ == null) {
                            item_ = new PBGuildLogItem();
                        }
                        input.ReadMessage(item_);
                        break;
                    }
                    case 48: {
                        TongbiContriTimes = input.ReadInt32();
                        break;
                    }
                    case 56: {
                        YuanbaoContriTimes = input.ReadInt32();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The factory gives MergeFrom a fresh, all-default instance to populate.
        /// </summary>
        private static readonly Google.Protobuf.MessageParser<PBGuildContriRes> _parser = new Google.Protobuf.MessageParser<PBGuildContriRes>(() => new PBGuildContriRes());
    }
    /// <summary>
    /// Holds a single repeated field 1 of PBGuildMember messages. The codec declared below drives
    /// writing, sizing and reading this field.
    /// </summary>
    public sealed class PBApplyList : Google.Protobuf.IMessage {
        private readonly Google.Protobuf.Collections.RepeatedField<PBGuildMember> members_ = new Google.Protobuf.Collections.RepeatedField<PBGuildMember>();

        public static Google.Protobuf.MessageParser<PBApplyList> Parser {
            get { return _parser; }
        }
        public Google.Protobuf.Collections.RepeatedField<PBGuildMember> Members {
            get { return members_; }
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            // Each element is written as tag 10, then its length, then its bytes. An empty list
            // writes nothing.
            members_.WriteTo(output, _repeated_members_codec);
        }

        public int CalculateSize() {
            int size = 0;
            size += members_.CalculateSize(_repeated_members_codec);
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
                        // AddEntriesFrom appends to the list, so merging two streams accumulates
                        // members instead of replacing them.
                        members_.AddEntriesFrom(input, _repeated_members_codec);
                        break;
                    }
                }
            }
        }

        private static readonly Google.Protobuf.MessageParser<PBApplyList> _parser = new Google.Protobuf.MessageParser<PBApplyList>(() => new PBApplyList());
        /// <summary>
        /// Tag 10 is field 1 with wire type 2. It must stay equal to the case label in MergeFrom.
        /// </summary>
        private static readonly Google.Protobuf.FieldCodec<PBGuildMember> _repeated_members_codec
            = Google.Protobuf.FieldCodec.ForMessage(10, PBGuildMember.Parser);
    }
}
