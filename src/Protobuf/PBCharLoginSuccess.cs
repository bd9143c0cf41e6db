/*
 * Holds one login-success message in protocol buffer form and converts it to and from the protobuf
 * wire format. Each field sits in a private backing field behind a property. WriteTo emits the
 * fields that are set, in ascending field-number order. CalculateSize predicts exactly how many
 * bytes WriteTo will produce. MergeFrom reads tags from a stream and routes each one to its field.
 * The static FieldCodec instances carry the full wire tag of each repeated field and are used by
 * all three methods, so a tag change must be made in the codec and in the matching MergeFrom case
 * together.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace Protobuf {
    /// <summary>
    /// Implements pb::IMessage through WriteTo, CalculateSize and MergeFrom. The class has no store
    /// for unknown fields, so tags it does not recognise are dropped on reading and never written
    /// back out.
    /// </summary>
    public sealed class PBCharLoginSuccess : pb::IMessage {
        /// <summary>
        /// Field 1, varint. False is the default and is not written, so a reader cannot tell false
        /// from absent.
        /// </summary>
        private bool isAdmin_;
        public bool IsAdmin {
            get { return isAdmin_; }
            set {
                isAdmin_ = value;
            }
        }

        /// <summary>
        /// Field 2, int64 varint. Zero counts as unset in both WriteTo and CalculateSize, so a
        /// player id of 0 never reaches the wire.
        /// </summary>
        private long playerId_;
        public long PlayerId {
            get { return playerId_; }
            set {
                playerId_ = value;
            }
        }

        /// <summary>
        /// Starts as the empty string rather than null, so Name.Length in WriteTo and CalculateSize
        /// never meets a null reference. The setter keeps this true by passing the value through
        /// CheckNotNull, which throws ArgumentNullException on null.
        /// </summary>
        private string name_ = "";
        public string Name {
            get { return name_; }
            set {
                name_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>
        /// Repeated fields are readonly and have no setter, so callers change the list in place
        /// with Add, Clear and similar calls. MergeFrom appends to the existing list instead of
        /// replacing it.
        /// </summary>
        private readonly pbc::RepeatedField<global::Protobuf.PBWugong> wugongs_ = new pbc::RepeatedField<global::Protobuf.PBWugong>();
        public pbc::RepeatedField<global::Protobuf.PBWugong> Wugongs {
            get { return wugongs_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBEquip> equips_ = new pbc::RepeatedField<global::Protobuf.PBEquip>();
        public pbc::RepeatedField<global::Protobuf.PBEquip> Equips {
            get { return equips_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> bagItems_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
        public pbc::RepeatedField<global::Protobuf.PBPairIntLong> BagItems {
            get { return bagItems_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> currency_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
        public pbc::RepeatedField<global::Protobuf.PBPairIntLong> Currency {
            get { return currency_; }
        }

        private long guildId_;
        public long GuildId {
            get { return guildId_; }
            set {
                guildId_ = value;
            }
        }

        /// <summary>
        /// Message-typed fields start null, and null means absent: WriteTo and CalculateSize skip
        /// them. MergeFrom creates an instance only when the field's tag first arrives. The setter
        /// accepts null, which clears the field.
        /// </summary>
        private global::Protobuf.PBFriendInfo friendInfo_;
        public global::Protobuf.PBFriendInfo FriendInfo {
            get { return friendInfo_; }
            set {
                friendInfo_ = value;
            }
        }

        private readonly pbc::RepeatedField<global::Protobuf.PBMailEntity> mails_ = new pbc::RepeatedField<global::Protobuf.PBMailEntity>();
        public pbc::RepeatedField<global::Protobuf.PBMailEntity> Mails {
            get { return mails_; }
        }
        /// <summary>
        /// Tag 82 is field 10 with wire type 2 (10 &lt;&lt; 3 | 2 = 82), so each mail is written as
        /// its own length-delimited entry carrying this tag.
        /// </summary>
        private static readonly pb::FieldCodec<global::Protobuf.PBMailEntity> _repeated_mails_codec
            = pb::FieldCodec.ForMessage(82, global::Protobuf.PBMailEntity.Parser);
        private global::Protobuf.PBMissionList mission_;
        public global::Protobuf.PBMissionList Mission {
            get { return mission_; }
            set {
                mission_ = value;
            }
        }

        private global::Protobuf.PBTowerInfo towerInfo_;
        public global::Protobuf.PBTowerInfo TowerInfo {
            get { return towerInfo_; }
            set {
                towerInfo_ = value;
            }
        }

        private global::Protobuf.PBDungeonInfo dungeonInfo_;
        public global::Protobuf.PBDungeonInfo DungeonInfo {
            get { return dungeonInfo_; }
            set {
                dungeonInfo_ = value;
            }
        }

        private global::Protobuf.PBGuildInfo guildInfo_;
        public global::Protobuf.PBGuildInfo GuildInfo {
            get { return guildInfo_; }
            set {
                guildInfo_ = value;
            }
        }

        /// <summary>
        /// Field 15 is the last field number whose tag fits in one byte (15 &lt;&lt; 3 = 120).
        /// Fields 16 and above need two tag bytes, which is why CalculateSize switches from 1 + to
        /// 2 + right after this field.
        /// </summary>
        private int level_;
        public int Level {
            get { return level_; }
            set {
                level_ = value;
            }
        }

        /// <summary>
        /// Field 16, tag 128. It is the first field written with a two-byte tag, the pair 128, 1.
        /// </summary>
        private int menpaiLevel_;
        public int MenpaiLevel {
            get { return menpaiLevel_; }
            set {
                menpaiLevel_ = value;
            }
        }

        private int menpai_;
        public int Menpai {
            get { return menpai_; }
            set {
                menpai_ = value;
            }
        }

        /// <summary>
        /// Repeated int64 list. Its codec tag 146 is field 18 with wire type 2, so WriteTo emits
        /// the whole list as one packed block. MergeFrom also accepts the unpacked form under tag
        /// 144.
        /// </summary>
        private readonly pbc::RepeatedField<long> useWgs_ = new pbc::RepeatedField<long>();
        public pbc::RepeatedField<long> UseWgs {
            get { return useWgs_; }
        }
        private readonly pbc::RepeatedField<long> wearEquips_ = new pbc::RepeatedField<long>();
        public pbc::RepeatedField<long> WearEquips {
            get { return wearEquips_; }
        }
        /// <summary>
        /// List of PBPair messages, field 20. Message lists have no packed form, so this one is
        /// read only under tag 162.
        /// </summary>
        private readonly pbc::RepeatedField<global::Protobuf.PBPair> menpaiMaster_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
        public pbc::RepeatedField<global::Protobuf.PBPair> MenpaiMaster {
            get { return menpaiMaster_; }
        }

        private int mpMasterDiscountTimes_;
        public int MpMasterDiscountTimes {
            get { return mpMasterDiscountTimes_; }
            set {
                mpMasterDiscountTimes_ = value;
            }
        }

        private int mpMasterRecoveryTime_;
        public int MpMasterRecoveryTime {
            get { return mpMasterRecoveryTime_; }
            set {
                mpMasterRecoveryTime_ = value;
            }
        }

        private global::Protobuf.PBDianjiInfo dianjiInfo_;
        public global::Protobuf.PBDianjiInfo DianjiInfo {
            get { return dianjiInfo_; }
            set {
                dianjiInfo_ = value;
            }
        }

        private readonly pbc::RepeatedField<global::Protobuf.PBPair> qzInfo_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
        public pbc::RepeatedField<global::Protobuf.PBPair> QzInfo {
            get { return qzInfo_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBPairIntLong> attrs_ = new pbc::RepeatedField<global::Protobuf.PBPairIntLong>();
        public pbc::RepeatedField<global::Protobuf.PBPairIntLong> Attrs {
            get { return attrs_; }
        }
        private global::Protobuf.PBPlayerBaokuInfo bkInfo_;
        public global::Protobuf.PBPlayerBaokuInfo BkInfo {
            get { return bkInfo_; }
            set {
                bkInfo_ = value;
            }
        }

        /// <summary>
        /// An int32 like the other counters here. A negative value is sign-extended to a ten-byte
        /// varint, so CalculateSize counts 2 + 10 bytes for it.
        /// </summary>
        private int serverTime_;
        public int ServerTime {
            get { return serverTime_; }
            set {
                serverTime_ = value;
            }
        }

        /// <summary>
        /// A true boolean takes exactly one payload byte, which CalculateSize adds as a fixed 1
        /// instead of calling a size helper.
        /// </summary>
        private bool highFree_;
        public bool HighFree {
            get { return highFree_; }
            set {
                highFree_ = value;
            }
        }

        private bool normalFree_;
        public bool NormalFree {
            get { return normalFree_; }
            set {
                normalFree_ = value;
            }
        }

        private int wgIndex_;
        public int WgIndex {
            get { return wgIndex_; }
            set {
                wgIndex_ = value;
            }
        }

        private int mpMasterFreeTimes_;
        public int MpMasterFreeTimes {
            get { return mpMasterFreeTimes_; }
            set {
                mpMasterFreeTimes_ = value;
            }
        }

        private int husongLevel_;
        public int HusongLevel {
            get { return husongLevel_; }
            set {
                husongLevel_ = value;
            }
        }

        private int husongExp_;
        public int HusongExp {
            get { return husongExp_; }
            set {
                husongExp_ = value;
            }
        }

        /// <summary>
        /// Packed int32 list, field 34. Its codec tag is 274 (34 &lt;&lt; 3 | 2), and MergeFrom
        /// also accepts the unpacked tag 272.
        /// </summary>
        private readonly pbc::RepeatedField<int> gainDaily_ = new pbc::RepeatedField<int>();
        public pbc::RepeatedField<int> GainDaily {
            get { return gainDaily_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBTitleItem> titles_ = new pbc::RepeatedField<global::Protobuf.PBTitleItem>();
        public pbc::RepeatedField<global::Protobuf.PBTitleItem> Titles {
            get { return titles_; }
        }

        private int currentTitle_;
        public int CurrentTitle {
            get { return currentTitle_; }
            set {
                currentTitle_ = value;
            }
        }

        private readonly pbc::RepeatedField<global::Protobuf.PBSevenDayItem> sevenDays_ = new pbc::RepeatedField<global::Protobuf.PBSevenDayItem>();
        public pbc::RepeatedField<global::Protobuf.PBSevenDayItem> SevenDays {
            get { return sevenDays_; }
        }
        /// <summary>
        /// Field 38. Its tag 306 is above 127, so it is written as the two varint bytes 178, 2: the
        /// low seven bits give 178 - 128 = 50, and 50 + 2 * 128 = 306.
        /// </summary>
        private global::Protobuf.PBVipInfo vipInfo_;
        public global::Protobuf.PBVipInfo VipInfo {
            get { return vipInfo_; }
            set {
                vipInfo_ = value;
            }
        }

        private int kezhanGain1_;
        public int KezhanGain1 {
            get { return kezhanGain1_; }
            set {
                kezhanGain1_ = value;
            }
        }

        private int kezhanGain2_;
        public int KezhanGain2 {
            get { return kezhanGain2_; }
            set {
                kezhanGain2_ = value;
            }
        }

        /// <summary>
        /// Packed int32 list, field 41. It is written under tag 330 and also read under the
        /// unpacked tag 328.
        /// </summary>
        private readonly pbc::RepeatedField<int> activeIds_ = new pbc::RepeatedField<int>();
        public pbc::RepeatedField<int> ActiveIds {
            get { return activeIds_; }
        }
        private global::Protobuf.PBHuodongInfo huodongInfo_;
        public global::Protobuf.PBHuodongInfo HuodongInfo {
            get { return huodongInfo_; }
            set {
                huodongInfo_ = value;
            }
        }

        private int bagMaxCount_;
        public int BagMaxCount {
            get { return bagMaxCount_; }
            set {
                bagMaxCount_ = value;
            }
        }

        private int offlinePvpTimes_;
        public int OfflinePvpTimes {
            get { return offlinePvpTimes_; }
            set {
                offlinePvpTimes_ = value;
            }
        }

        private int offlineBuyPvpTimes_;
        public int OfflineBuyPvpTimes {
            get { return offlineBuyPvpTimes_; }
            set {
                offlineBuyPvpTimes_ = value;
            }
        }

        private int bossBattleTimes_;
        public int BossBattleTimes {
            get { return bossBattleTimes_; }
            set {
                bossBattleTimes_ = value;
            }
        }

        private int bossBuyTimes_;
        public int BossBuyTimes {
            get { return bossBuyTimes_; }
            set {
                bossBuyTimes_ = value;
            }
        }

        private readonly pbc::RepeatedField<global::Protobuf.PBPair> shopFresh_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
        public pbc::RepeatedField<global::Protobuf.PBPair> ShopFresh {
            get { return shopFresh_; }
        }
        private readonly pbc::RepeatedField<int> buySevenHalf_ = new pbc::RepeatedField<int>();
        public pbc::RepeatedField<int> BuySevenHalf {
            get { return buySevenHalf_; }
        }
        private int tongbiBuyTimes_;
        public int TongbiBuyTimes {
            get { return tongbiBuyTimes_; }
            set {
                tongbiBuyTimes_ = value;
            }
        }

        private int xuexiBuyTimes_;
        public int XuexiBuyTimes {
            get { return xuexiBuyTimes_; }
            set {
                xuexiBuyTimes_ = value;
            }
        }

        private int arenaChallgeTimes_;
        public int ArenaChallgeTimes {
            get { return arenaChallgeTimes_; }
            set {
                arenaChallgeTimes_ = value;
            }
        }

        private int arenaBuyTimes_;
        public int ArenaBuyTimes {
            get { return arenaBuyTimes_; }
            set {
                arenaBuyTimes_ = value;
            }
        }

        private int battleScore_;
        public int BattleScore {
            get { return battleScore_; }
            set {
                battleScore_ = value;
            }
        }

        private int fastBattleTimes_;
        public int FastBattleTimes {
            get { return fastBattleTimes_; }
            set {
                fastBattleTimes_ = value;
            }
        }

        private int bagBuyTimes_;
        public int BagBuyTimes {
            get { return bagBuyTimes_; }
            set {
                bagBuyTimes_ = value;
            }
        }

        private int adTimes_;
        public int AdTimes {
            get { return adTimes_; }
            set {
                adTimes_ = value;
            }
        }

        private int adCdTime_;
        public int AdCdTime {
            get { return adCdTime_; }
            set {
                adCdTime_ = value;
            }
        }

        /// <summary>
        /// Packed int32 list, field 59, with codec tag 474. The unpacked tag 472 is accepted on
        /// reading as well.
        /// </summary>
        private readonly pbc::RepeatedField<int> adProcess_ = new pbc::RepeatedField<int>();
        public pbc::RepeatedField<int> AdProcess {
            get { return adProcess_; }
        }
        private readonly pbc::RepeatedField<global::Protobuf.PBPair> adRecord_ = new pbc::RepeatedField<global::Protobuf.PBPair>();
        public pbc::RepeatedField<global::Protobuf.PBPair> AdRecord {
            get { return adRecord_; }
        }
        /// <summary>
        /// Field 61, the highest field number in this message and the last one WriteTo emits.
        /// </summary>
        private int accountType_;
        public int AccountType {
            get { return accountType_; }
            set {
                accountType_ = value;
            }
        }
        /// <summary>
        /// Each codec binds a repeated field to its full wire tag. For message elements, ForMessage
        /// also takes the element type's Parser, which builds a new element for every entry read.
        /// Tag 34 is field 4 with wire type 2.
        /// </summary>
        private static readonly pb::FieldCodec<global::Protobuf.PBWugong> _repeated_wugongs_codec
            = pb::FieldCodec.ForMessage(34, global::Protobuf.PBWugong.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBEquip> _repeated_equips_codec
            = pb::FieldCodec.ForMessage(42, global::Protobuf.PBEquip.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_bagItems_codec
            = pb::FieldCodec.ForMessage(50, global::Protobuf.PBPairIntLong.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_currency_codec
            = pb::FieldCodec.ForMessage(58, global::Protobuf.PBPairIntLong.Parser);
        /// <summary>
        /// Giving a primitive codec a tag with wire type 2 makes the list be written packed: one
        /// tag, one length, then the varints back to back. For the values 1 and 300 that is the tag
        /// bytes 0x92, 0x01, the length 3, then 0x01, 0xAC, 0x02, six bytes in all.
        /// </summary>
        private static readonly pb::FieldCodec<long> _repeated_useWgs_codec
            = pb::FieldCodec.ForInt64(146);
        private static readonly pb::FieldCodec<long> _repeated_wearEquips_codec
            = pb::FieldCodec.ForInt64(154);
        private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_menpaiMaster_codec
            = pb::FieldCodec.ForMessage(162, global::Protobuf.PBPair.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_qzInfo_codec
            = pb::FieldCodec.ForMessage(194, global::Protobuf.PBPair.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBPairIntLong> _repeated_attrs_codec
            = pb::FieldCodec.ForMessage(202, global::Protobuf.PBPairIntLong.Parser);
        /// <summary>
        /// Field 34, packed for the same reason as the int64 lists above. The codecs for
        /// activeIds_, buySevenHalf_ and adProcess_ follow the same pattern.
        /// </summary>
        private static readonly pb::FieldCodec<int> _repeated_gainDaily_codec
            = pb::FieldCodec.ForInt32(274);
        private static readonly pb::FieldCodec<global::Protobuf.PBTitleItem> _repeated_titles_codec
            = pb::FieldCodec.ForMessage(282, global::Protobuf.PBTitleItem.Parser);
        private static readonly pb::FieldCodec<global::Protobuf.PBSevenDayItem> _repeated_sevenDays_codec
            = pb::FieldCodec.ForMessage(298, global::Protobuf.PBSevenDayItem.Parser);
        private static readonly pb::FieldCodec<int> _repeated_activeIds_codec
            = pb::FieldCodec.ForInt32(330);
        private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_shopFresh_codec
            = pb::FieldCodec.ForMessage(386, global::Protobuf.PBPair.Parser);
        private static readonly pb::FieldCodec<int> _repeated_buySevenHalf_codec
            = pb::FieldCodec.ForInt32(394);
        private static readonly pb::FieldCodec<int> _repeated_adProcess_codec
            = pb::FieldCodec.ForInt32(474);
        private static readonly pb::FieldCodec<global::Protobuf.PBPair> _repeated_adRecord_codec
            = pb::FieldCodec.ForMessage(482, global::Protobuf.PBPair.Parser);
        /// <summary>
        /// The factory lambda gives every parse a fresh instance for MergeFrom to fill, so parsed
        /// messages never share state through the parser.
        /// </summary>
        private static readonly pb::MessageParser<PBCharLoginSuccess> _parser = new pb::MessageParser<PBCharLoginSuccess>(() => new PBCharLoginSuccess());
        public static pb::MessageParser<PBCharLoginSuccess> Parser { get { return _parser; } }

        /// <summary>
        /// Writes each set field as a tag followed by its value, in ascending field-number order.
        /// It leaves out scalars equal to their default, null message fields and empty lists. The
        /// bytes it writes must add up to exactly what CalculateSize returns.
        /// </summary>
        public void WriteTo(pb::CodedOutputStream output) {
            if (IsAdmin != false) {
                // Tag 8 is field 1 with wire type 0 (1 << 3 | 0). WriteBool then writes a single
                // byte, 1 for true.
                output.WriteRawTag(8);
                output.WriteBool(IsAdmin);
            }
            if (PlayerId != 0L) {
                // Tag 16 is field 2, varint. A PlayerId of 300 becomes the two bytes 0xAC, 0x02.
                output.WriteRawTag(16);
                output.WriteInt64(PlayerId);
            }
            // Name can never be null, so the empty string is the only way to leave this field out.
            if (Name.Length != 0) {
                // Tag 26 is field 3 with wire type 2. WriteString writes the UTF-8 byte length
                // first and then the bytes.
                output.WriteRawTag(26);
                output.WriteString(Name);
            }
            // A repeated field writes nothing when empty. Otherwise the codec gives each message
            // element its own tag and length prefix.
            wugongs_.WriteTo(output, _repeated_wugongs_codec);
            equips_.WriteTo(output, _repeated_equips_codec);
            bagItems_.WriteTo(output, _repeated_bagItems_codec);
            currency_.WriteTo(output, _repeated_currency_codec);
            if (GuildId != 0L) {
                output.WriteRawTag(64);
                output.WriteInt64(GuildId);
            }
            if (friendInfo_ != null) {
                // WriteMessage writes the nested message's size before its bytes, so that
                // message's own CalculateSize and WriteTo must agree as well.
                output.WriteRawTag(74);
                output.WriteMessage(FriendInfo);
            }
            // Mails are field 10, so they are written between field 9 and field 11 to keep the
            // output in ascending field-number order.
            mails_.WriteTo(output, _repeated_mails_codec);
            if (mission_ != null) {
                output.WriteRawTag(90);
                output.WriteMessage(Mission);
            }
            if (towerInfo_ != null) {
                output.WriteRawTag(98);
                output.WriteMessage(TowerInfo);
            }
            if (dungeonInfo_ != null) {
                output.WriteRawTag(106);
                output.WriteMessage(DungeonInfo);
            }
            if (guildInfo_ != null) {
                output.WriteRawTag(114);
                output.WriteMessage(GuildInfo);
            }
            if (Level != 0) {
                output.WriteRawTag(120);
                output.WriteInt32(Level);
            }
            if (MenpaiLevel != 0) {
                // Field 16 has tag 128, which needs two varint bytes. The first byte, 128, has the
                // continuation bit set and low bits 0; the second byte, 1, adds 1 * 128, giving
                // 128.
                output.WriteRawTag(128, 1);
                output.WriteInt32(MenpaiLevel);
            }
            if (Menpai != 0) {
                output.WriteRawTag(136, 1);
                output.WriteInt32(Menpai);
            }
            // These two lists use codec tags with wire type 2, so each non-empty list goes out as
            // a single packed block rather than one tag per value.
            useWgs_.WriteTo(output, _repeated_useWgs_codec);
            wearEquips_.WriteTo(output, _repeated_wearEquips_codec);
            menpaiMaster_.WriteTo(output, _repeated_menpaiMaster_codec);
            if (MpMasterDiscountTimes != 0) {
                output.WriteRawTag(168, 1);
                output.WriteInt32(MpMasterDiscountTimes);
            }
            if (MpMasterRecoveryTime != 0) {
                output.WriteRawTag(176, 1);
                output.WriteInt32(MpMasterRecoveryTime);
            }
            if (dianjiInfo_ != null) {
                // The bytes 186, 1 decode to 58 + 128 = 186, which is field 23 with wire type 2.
                output.WriteRawTag(186, 1);
                output.WriteMessage(DianjiInfo);
            }
            qzInfo_.WriteTo(output, _repeated_qzInfo_codec);
            attrs_.WriteTo(output, _repeated_attrs_codec);
            if (bkInfo_ != null) {
                output.WriteRawTag(210, 1);
                output.WriteMessage(BkInfo);
            }
            if (ServerTime != 0) {
                output.WriteRawTag(216, 1);
                output.WriteInt32(ServerTime);
            }
            if (HighFree != false) {
                output.WriteRawTag(224, 1);
                output.WriteBool(HighFree);
            }
            if (NormalFree != false) {
                output.WriteRawTag(232, 1);
                output.WriteBool(NormalFree);
            }
            if (WgIndex != 0) {
                output.WriteRawTag(240, 1);
                output.WriteInt32(WgIndex);
            }
            if (MpMasterFreeTimes != 0) {
                output.WriteRawTag(248, 1);
                output.WriteInt32(MpMasterFreeTimes);
            }
            if (HusongLevel != 0) {
                // The bytes 128, 2 decode to 0 + 2 * 128 = 256, which is field 32. Field numbers
                // 32 to 47 all share the second byte 2.
                output.WriteRawTag(128, 2);
                output.WriteInt32(HusongLevel);
            }
            if (HusongExp != 0) {
                output.WriteRawTag(136, 2);
                output.WriteInt32(HusongExp);
            }
            // Written under tag 274, field 34 packed. It sits between HusongExp (field 33) and
            // titles (field 35).
            gainDaily_.WriteTo(output, _repeated_gainDaily_codec);
            titles_.WriteTo(output, _repeated_titles_codec);
            if (CurrentTitle != 0) {
                output.WriteRawTag(160, 2);
                output.WriteInt32(CurrentTitle);
            }
            sevenDays_.WriteTo(output, _repeated_sevenDays_codec);
            if (vipInfo_ != null) {
                output.WriteRawTag(178, 2);
                output.WriteMessage(VipInfo);
            }
            if (KezhanGain1 != 0) {
                output.WriteRawTag(184, 2);
                output.WriteInt32(KezhanGain1);
            }
            if (KezhanGain2 != 0) {
                output.WriteRawTag(192, 2);
                output.WriteInt32(KezhanGain2);
            }
            activeIds_.WriteTo(output, _repeated_activeIds_codec);
            if (huodongInfo_ != null) {
                output.WriteRawTag(210, 2);
                output.WriteMessage(HuodongInfo);
            }
            if (BagMaxCount != 0) {
                output.WriteRawTag(216, 2);
                output.WriteInt32(BagMaxCount);
            }
            if (OfflinePvpTimes != 0) {
                output.WriteRawTag(224, 2);
                output.WriteInt32(OfflinePvpTimes);
            }
            if (OfflineBuyPvpTimes != 0) {
                output.WriteRawTag(232, 2);
                output.WriteInt32(OfflineBuyPvpTimes);
            }
            if (BossBattleTimes != 0) {
                output.WriteRawTag(240, 2);
                output.WriteInt32(BossBattleTimes);
            }
            if (BossBuyTimes != 0) {
                output.WriteRawTag(248, 2);
                output.WriteInt32(BossBuyTimes);
            }
            shopFresh_.WriteTo(output, _repeated_shopFresh_codec);
            buySevenHalf_.WriteTo(output, _repeated_buySevenHalf_codec);
            if (TongbiBuyTimes != 0) {
                // The bytes 144, 3 decode to 16 + 3 * 128 = 400, which is field 50 with wire type
                // 0.
                output.WriteRawTag(144, 3);
                output.WriteInt32(TongbiBuyTimes);
            }
            if (XuexiBuyTimes != 0) {
                output.WriteRawTag(152, 3);
                output.WriteInt32(XuexiBuyTimes);
            }
            if (ArenaChallgeTimes != 0) {
                output.WriteRawTag(160, 3);
                output.WriteInt32(ArenaChallgeTimes);
            }
            if (ArenaBuyTimes != 0) {
                output.WriteRawTag(168, 3);
                output.WriteInt32(ArenaBuyTimes);
            }
            if (BattleScore != 0) {
                output.WriteRawTag(176, 3);
                output.WriteInt32(BattleScore);
            }
            if (FastBattleTimes != 0) {
                output.WriteRawTag(184, 3);
                output.WriteInt32(FastBattleTimes);
            }
            if (BagBuyTimes != 0) {
                output.WriteRawTag(192, 3);
                output.WriteInt32(BagBuyTimes);
            }
            if (AdTimes != 0) {
                output.WriteRawTag(200, 3);
                output.WriteInt32(AdTimes);
            }
            if (AdCdTime != 0) {
                output.WriteRawTag(208, 3);
                output.WriteInt32(AdCdTime);
            }
            adProcess_.WriteTo(output, _repeated_adProcess_codec);
            adRecord_.WriteTo(output, _repeated_adRecord_codec);
            if (AccountType != 0) {
                // The bytes 232, 3 decode to 104 + 384 = 488, which is field 61 and the value
                // MergeFrom matches in its last case.
                output.WriteRawTag(232, 3);
                output.WriteInt32(AccountType);
            }
        }

        /// <summary>
        /// Adds the tag bytes and payload bytes of every field that WriteTo would write, under the
        /// same conditions, so the two methods must be edited together. If they disagree, a length
        /// prefix or a buffer sized from this result will not match the bytes written.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (IsAdmin != false) {
                // One tag byte plus one byte for the true value.
                size += 1 + 1;
            }
            if (PlayerId != 0L) {
                // A PlayerId of 300 gives 1 + 2 = 3 bytes.
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(PlayerId);
            }
            if (Name.Length != 0) {
                // ComputeStringSize counts the length prefix and the UTF-8 bytes, so a Name of abc
                // gives 1 + (1 + 3) = 5 bytes.
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Name);
            }
            // A repeated field's size comes from its codec. It already includes every element's
            // tag, or for a packed list the single tag and length prefix.
            size += wugongs_.CalculateSize(_repeated_wugongs_codec);
            size += equips_.CalculateSize(_repeated_equips_codec);
            size += bagItems_.CalculateSize(_repeated_bagItems_codec);
            size += currency_.CalculateSize(_repeated_currency_codec);
            if (GuildId != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(GuildId);
            }
            if (friendInfo_ != null) {
                // ComputeMessageSize includes the nested message's length prefix as well as its
                // body.
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(FriendInfo);
            }
            size += mails_.CalculateSize(_repeated_mails_codec);
            if (mission_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(Mission);
            }
            if (towerInfo_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TowerInfo);
            }
            if (dungeonInfo_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(DungeonInfo);
            }
            if (guildInfo_ != null) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(GuildInfo);
            }
            if (Level != 0) {
                // A Level of 5 costs 1 + 1 = 2 bytes. A Level of -1 costs 1 + 10 = 11 bytes,
                // because negative int32 values are sign-extended to a ten-byte varint.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
            }
            if (MenpaiLevel != 0) {
                // From field 16 on the tag takes two bytes, hence the 2 + here and for every later
                // field.
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(MenpaiLevel);
            }
            if (Menpai != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(Menpai);
            }
            // For useWgs_ holding 1 and 300, this returns 2 tag bytes + 1 length byte + 3 payload
            // bytes = 6, matching the packed layout WriteTo emits.
            size += useWgs_.CalculateSize(_repeated_useWgs_codec);
            size += wearEquips_.CalculateSize(_repeated_wearEquips_codec);
            size += menpaiMaster_.CalculateSize(_repeated_menpaiMaster_codec);
            if (MpMasterDiscountTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(MpMasterDiscountTimes);
            }
            if (MpMasterRecoveryTime != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(MpMasterRecoveryTime);
            }
            if (dianjiInfo_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(DianjiInfo);
            }
            size += qzInfo_.CalculateSize(_repeated_qzInfo_codec);
            size += attrs_.CalculateSize(_repeated_attrs_codec);
            if (bkInfo_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(BkInfo);
            }
            if (ServerTime != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(ServerTime);
            }
            if (HighFree != false) {
                // A boolean on a two-byte tag: 2 + 1 = 3 bytes.
                size += 2 + 1;
            }
            if (NormalFree != false) {
                size += 2 + 1;
            }
            if (WgIndex != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(WgIndex);
            }
            if (MpMasterFreeTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(MpMasterFreeTimes);
            }
            if (HusongLevel != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(HusongLevel);
            }
            if (HusongExp != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(HusongExp);
            }
            size += gainDaily_.CalculateSize(_repeated_gainDaily_codec);
            size += titles_.CalculateSize(_repeated_titles_codec);
            if (CurrentTitle != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurrentTitle);
            }
            size += sevenDays_.CalculateSize(_repeated_sevenDays_codec);
            if (vipInfo_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(VipInfo);
            }
            if (KezhanGain1 != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(KezhanGain1);
            }
            if (KezhanGain2 != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(KezhanGain2);
            }
            size += activeIds_.CalculateSize(_repeated_activeIds_codec);
            if (huodongInfo_ != null) {
                size += 2 + pb::CodedOutputStream.ComputeMessageSize(HuodongInfo);
            }
            if (BagMaxCount != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(BagMaxCount);
            }
            if (OfflinePvpTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(OfflinePvpTimes);
            }
            if (OfflineBuyPvpTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(OfflineBuyPvpTimes);
            }
            if (BossBattleTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(BossBattleTimes);
            }
            if (BossBuyTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(BossBuyTimes);
            }
            size += shopFresh_.CalculateSize(_repeated_shopFresh_codec);
            size += buySevenHalf_.CalculateSize(_repeated_buySevenHalf_codec);
            if (TongbiBuyTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(TongbiBuyTimes);
            }
            if (XuexiBuyTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(XuexiBuyTimes);
            }
            if (ArenaChallgeTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(ArenaChallgeTimes);
            }
            if (ArenaBuyTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(ArenaBuyTimes);
            }
            if (BattleScore != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(BattleScore);
            }
            if (FastBattleTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(FastBattleTimes);
            }
            if (BagBuyTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(BagBuyTimes);
            }
            if (AdTimes != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdTimes);
            }
            if (AdCdTime != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(AdCdTime);
            }
            size += adProcess_.CalculateSize(_repeated_adProcess_codec);
            size += adRecord_.CalculateSize(_repeated_adRecord_codec);
            if (AccountType != 0) {
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(AccountType);
            }
            // A result of zero means every field is at its default or empty, and WriteTo then
            // writes nothing at all.
            return size;
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input and sends each one to its
        /// field. It merges into the current contents instead of resetting them: scalars keep the
        /// last value read, repeated fields append, and message fields merge into any instance
        /// already present.
        /// </summary>
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // A tag is the field number shifted left three bits, OR'd with the wire type, so every
            // case value below is a full tag, not a field number.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    // Tags not listed here are skipped whole by SkipLastField, which uses the wire
                    // type to know how many bytes to consume. The skipped fields are not kept
                    // anywhere.
                    default:
                        input.SkipLastField();
                        break;
                    case 8: {
                        IsAdmin = input.ReadBool();
                        break;
                    }
                    case 16: {
                        PlayerId = input.ReadInt64();
                        break;
                    }
                    // A later tag 26 in the same input replaces the Name read earlier, like every
                    // other scalar case here.
                    case 26: {
                        Name = input.ReadString();
                        break;
                    }
                    // AddEntriesFrom reads the element under this occurrence of tag 34 and appends
                    // it. Calling MergeFrom again on the same instance therefore adds to the
                    // entries already present.
                    case 34: {
                        wugongs_.AddEntriesFrom(input, _repeated_wugongs_codec);
                        break;
                    }
                    case 42: {
                        equips_.AddEntriesFrom(input, _repeated_equips_codec);
                        break;
                    }
                    case 50: {
                        bagItems_.AddEntriesFrom(input, _repeated_bagItems_codec);
                        break;
                    }
                    case 58: {
                        currency_.AddEntriesFrom(input, _repeated_currency_codec);
                        break;
                    }
                    case 64: {
                        GuildId = input.ReadInt64();
                        break;
                    }
                    case 74: {
                        // The instance is created only the first time tag 74 is seen. A second
                        // occurrence merges its fields into that same object instead of replacing
                        // it.
                        if (friendInfo_ == null) {
                            friendInfo_ = new global::Protobuf.PBFriendInfo();
                        }
                        input.ReadMessage(friendInfo_);
                        break;
                    }
                    case 82: {
                        mails_.AddEntriesFrom(input, _repeated_mails_codec);
                        break;
                    }
                    case 90: {
                        if (mission_ == null) {
                            mission_ = new global::Protobuf.PBMissionList();
                        }
                        input.ReadMessage(mission_);
                        break;
                    }
                    case 98: {
                        if (towerInfo_ == null) {
                            towerInfo_ = new global::Protobuf.PBTowerInfo();
                        }
                        input.ReadMessage(towerInfo_);
                        break;
                    }
                    case 106: {
                        if (dungeonInfo_ == null) {
                            dungeonInfo_ = new global::Protobuf.PBDungeonInfo();
                        }
                        input.ReadMessage(dungeonInfo_);
                        break;
                    }
                    case 114: {
                        if (guildInfo_ == null) {
                            guildInfo_ = new global::Protobuf.PBGuildInfo();
                        }
                        input.ReadMessage(guildInfo_);
                        break;
                    }
                    case 120: {
                        Level = input.ReadInt32();
                        break;
                    }
                    // Case 128 is the value of the two-byte tag 128, 1 that WriteTo writes for
                    // MenpaiLevel, field 16.
                    case 128: {
                        MenpaiLevel = input.ReadInt32();
                        break;
                    }
                    case 136: {
                        Menpai = input.ReadInt32();
                        break;
                    }
                    // Two tags lead to the same list: 146 for the packed form that WriteTo
                    // produces, and 144 (field 18, wire type 0) for one value per tag.
                    // AddEntriesFrom reads whichever form the tag says.
                    case 146:
                    case 144: {
                        useWgs_.AddEntriesFrom(input, _repeated_useWgs_codec);
                        break;
                    }
                    // The same pairing for wearEquips_, field 19: 154 packed and 152 unpacked.
                    case 154:
                    case 152: {
                        wearEquips_.AddEntriesFrom(input, _repeated_wearEquips_codec);
                        break;
                    }
                    case 162: {
                        menpaiMaster_.AddEntriesFrom(input, _repeated_menpaiMaster_codec);
                        break;
                    }
                    case 168: {
                        MpMasterDiscountTimes = input.ReadInt32();
                        break;
                    }
                    case 176: {
                        MpMasterRecoveryTime = input.ReadInt32();
                        break;
                    }
                    case 186: {
                        if (dianjiInfo_ == null) {
                            dianjiInfo_ = new global::Protobuf.PBDianjiInfo();
                        }
                        input.ReadMessage(dianjiInfo_);
                        break;
                    }
                    case 194: {
                        qzInfo_.AddEntriesFrom(input, _repeated_qzInfo_codec);
                        break;
                    }
                    case 202: {
                        attrs_.AddEntriesFrom(input, _repeated_attrs_codec);
                        break;
                    }
                    // Tag 210 is field 26 with wire type 2, the same value WriteTo writes as the
                    // bytes 210, 1.
                    case 210: {
                        if (bkInfo_ == null) {
                            bkInfo_ = new global::Protobuf.PBPlayerBaokuInfo();
                        }
                        input.ReadMessage(bkInfo_);
                        break;
                    }
                    case 216: {
                        ServerTime = input.ReadInt32();
                        break;
                    }
                    case 224: {
                        HighFree = input.ReadBool();
                        break;
                    }
                    case 232: {
                        NormalFree = input.ReadBool();
                        break;
                    }
                    case 240: {
                        WgIndex = input.ReadInt32();
                        break;
                    }
                    case 248: {
                        MpMasterFreeTimes = input.ReadInt32();
                        break;
                    }
                    // 256 is HusongLevel, field 32, which WriteTo writes as 128, 2.
                    case 256: {
                        HusongLevel = input.ReadInt32();
                        break;
                    }
                    case 264: {
                        HusongExp = input.ReadInt32();
                        break;
                    }
                    // The same packed and unpacked pairing for gainDaily_: 274 and 272.
                    case 274:
                    case 272: {
                        gainDaily_.AddEntriesFrom(input, _repeated_gainDaily_codec);
                        break;
                    }
                    case 282: {
                        titles_.AddEntriesFrom(input, _repeated_titles_codec);
                        break;
                    }
                    case 288: {
                        CurrentTitle = input.ReadInt32();
                        break;
                    }
                    case 298: {
                        sevenDays_.AddEntriesFrom(input, _repeated_sevenDays_codec);
                        break;
                    }
                    case 306: {
                        if (vipInfo_ == null) {
                            vipInfo_ = new global::Protobuf.PBVipInfo();
                        }
                        input.ReadMessage(vipInfo_);
                        break;
                    }
                    case 312: {
                        KezhanGain1 = input.ReadInt32();
                        break;
                    }
                    case 320: {
                        KezhanGain2 = input.ReadInt32();
                        break;
                    }
                    // activeIds_, field 41, is accepted as packed 330 or unpacked 328.
                    case 330:
                    case 328: {
                        activeIds_.AddEntriesFrom(input, _repeated_activeIds_codec);
                        break;
                    }
                    // Tag 338 is field 42 with wire type 2, written by WriteTo as 210, 2. A repeat
                    // merges into the existing instance.
                    case 338: {
                        if (huodongInfo_ == null) {
                            huodongInfo_ = new global::Protobuf.PBHuodongInfo();
                        }
                        input.ReadMessage(huodongInfo_);
                        break;
                    }
                    case 344: {
                        BagMaxCount = input.ReadInt32();
                        break;
                    }
                    case 352: {
                        OfflinePvpTimes = input.ReadInt32();
                        break;
                    }
                    case 360: {
                        OfflineBuyPvpTimes = input.ReadInt32();
                        break;
                    }
                    case 368: {
                        BossBattleTimes = input.ReadInt32();
                        break;
                    }
                    case 376: {
                        BossBuyTimes = input.ReadInt32();
                        break;
                    }
                    case 386: {
                        shopFresh_.AddEntriesFrom(input, _repeated_shopFresh_codec);
                        break;
                    }
                    // buySevenHalf_, field 49, is accepted as packed 394 or unpacked 392.
                    case 394:
                    case 392: {
                        buySevenHalf_.AddEntriesFrom(input, _repeated_buySevenHalf_codec);
                        break;
                    }
                    // 400 matches the bytes 144, 3 that WriteTo writes for TongbiBuyTimes, field
                    // 50.
                    case 400: {
                        TongbiBuyTimes = input.ReadInt32();
                        break;
                    }
                    case 408: {
                        XuexiBuyTimes = input.ReadInt32();
                        break;
                    }
                    case 416: {
                        ArenaChallgeTimes = input.ReadInt32();
                        break;
                    }
                    case 424: {
                        ArenaBuyTimes = input.ReadInt32();
                        break;
                    }
                    case 432: {
                        BattleScore = input.ReadInt32();
                        break;
                    }
                    case 440: {
                        FastBattleTimes = input.ReadInt32();
                        break;
                    }
                    case 448: {
                        BagBuyTimes = input.ReadInt32();
                        break;
                    }
                    case 456: {
                        AdTimes = input.ReadInt32();
                        break;
                    }
                    case 464: {
                        AdCdTime = input.ReadInt32();
                        break;
                    }
                    // adProcess_, field 59, is accepted as packed 474 or unpacked 472.
                    case 474:
                    case 472: {
                        adProcess_.AddEntriesFrom(input, _repeated_adProcess_codec);
                        break;
                    }
                    case 482: {
                        adRecord_.AddEntriesFrom(input, _repeated_adRecord_codec);
                        break;
                    }
                    // Field 61 is the highest field number this switch recognises. Any higher
                    // field reaches the default case and is skipped.
                    case 488: {
                        AccountType = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
