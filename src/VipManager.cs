/*
 * Keeps the latest VIP info, replaced whole by login or change messages, and answers whether a
 * product has been charged before.
 */
using Protobuf;

public class VipManager : Singleton<VipManager>
{
    private PBVipInfo vipInfo;

    public PBVipInfo VipInfo
    {
        get
        {
            return vipInfo;
        }

        set
        {
            vipInfo = value;
        }
    }

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        vipInfo = pb.VipInfo;
    }

    public void OnVipChange(PBVipInfo pb)
    {
        vipInfo = pb;
    }

    public bool IsFirstChargeProduct(int id)
    {
        // Returns true when no charge record has this product id, including when the record is
        // empty.
        foreach (PBPair pair in vipInfo.ChargeRecord)
        {
            if (pair.Key == id)
            {
                return false;
            }
        }

        return true;
    }

}
