/*
 * Keeps the client's copy of the player's equipment, keyed by entity id, and answers the list,
 * filter and count queries that equipment screens make. Server replies come in through the On…
 * handlers, which either patch the map directly or pass a gain/lose payload to PlayerManager and
 * then raise a ClientEventManager event. Whether an item is "worn" is read from two places:
 * PlayerManager's wear slots, which most listing methods exclude, and PlayerManager's formations,
 * used by the NotWear and SortWear helpers. Every method that changes the map rebuilds the cached
 * list afterwards, so GetCacherEquips stays in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Protobuf;
using Google.Protobuf.Collections;
/// <summary>
/// 装备管理类
/// </summary>
public class EquipManager : Singleton<EquipManager>{

	

    /// <summary>
    /// Holds every known equipment instance, worn or not, keyed by EntityId; assigning by key means
    /// a repeated id replaces the older entry rather than adding a second one.
    /// </summary>
    Dictionary<long, PBEquip> equipMap = new Dictionary<long, PBEquip>();
    /// <summary>
    /// Holds the unworn equipment sorted by EquipId in reverse, rebuilt as a new list by
    /// OnUpdateCacherEquips after each map or wear-slot change.
    /// </summary>
    List<PBEquip> cacherEquips = new List<PBEquip>();

    /// <summary>
    /// Fills the map from the login payload without clearing it first, so entries from an earlier
    /// fill that the payload does not contain remain.
    /// </summary>
    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        for(int i = 0; i < pb.Equips.Count; i++)
        {
            equipMap[pb.Equips[i].EntityId] = pb.Equips[i];
        }
        OnUpdateCacherEquips();
    }

    private void OnUpdateCacherEquips()
    {
        // GetAllEquips skips anything in a wear slot, so the cache changes when wear slots change
        // as well as when the map changes.
        cacherEquips = GetAllEquips();
        // Negating the key reverses the order compared with sorting by EquipId, so an EquipId of
        // 500 sorts ahead of 300.
        cacherEquips.SortByFunction((e) => { return -e.EquipId; });
    }

    public List<PBEquip> GetCacherEquips()
    {
        // Returns the cached list itself; a rebuild assigns a new list, so a caller holding the
        // old reference keeps the contents from before the rebuild.
        return cacherEquips;
    }

    public void OnRonglianEquipRollback(PBGainLose gainLose)
    {
        PlayerManager.Instance.OnGainLose(gainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GERonglianEquipRollback);
    }

	public void OnRonglianEquip(PBPairGainLose data)
	{
        PlayerManager.Instance.OnGainLose(data.GainLose);
        var ge    =ClientEventManager.Instance.AddEvent(GameEventID.GERonglianEquip);
        // Listeners receive two parameters in this order: the pair's Key, then its Value.
        ge.AddParameter(data.Key);
        ge.AddParameter(data.Value);
	}

    public void OnChuanchenEquip(PBGainLose gainLose)
    {
        PlayerManager.Instance.OnGainLose(gainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEChuanchenEquip);
    }


    public void OnStrenEquip(PBGainLose gainLose)
    {

        PlayerManager.Instance.OnGainLose(gainLose);
        var ge = ClientEventManager.Instance.AddEvent(GameEventID.GEStrengthenEquip);
        // The entries lost in the strengthen operation are passed as the event parameter.
        ge.AddParameter(gainLose.EquipLose);
    }




    public void OnUnWearEquip(PBLong pb)
    {
        var equip = GetEquipByEntityId(pb.Value);
        if (equip == null)
        {
            return;
        }
        var equipCg = EquipProvider.Instance.GetConfById(equip.EquipId);
        if (equipCg == null)
        {
            return;
        }

        

        // Wear slots are indexed by position minus one, and 0 marks an empty slot; for example, an
        // equip whose config pos is 1 clears slot 0, the slot GetWeaponType reads.
        PlayerManager.Instance.GetWearEquips()[(int)equipCg.pos - 1] = 0;
        // The unworn item now has to appear in the cached list again, so the cache is rebuilt
        // before the event goes out.
        OnUpdateCacherEquips();

        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerWearEquip);
    }

    public void OnWearEquip(PBLong pb)
    {
        var equip = GetEquipByEntityId(pb.Value);
        if(equip == null)
        {
            return;
        }

        var equipCg = EquipProvider.Instance.GetConfById(equip.EquipId);
        if(equipCg == null)
        {
            return;
        }

        // Stores the entity id in slot pos − 1, replacing whatever was worn there before.
        PlayerManager.Instance.GetWearEquips()[(int)equipCg.pos - 1] = pb.Value;
        OnUpdateCacherEquips();

        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerWearEquip);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }

    public void OnEquipLeveLUp(PBGainLose gainLose)
    {
        PlayerManager.Instance.OnGainLose(gainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEEquipLevelUp);
        GameUtil.ShowUIMessage("强化成功");
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }

    public void OnEquipJingLian(PBGainLose gainLose)
    {
        PlayerManager.Instance.OnGainLose(gainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEEquipJinglian);
        GameUtil.ShowUIMessage("精炼成功");
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }

    public void OnEquipSell(PBGainLose gainLose)
    {
        PlayerManager.Instance.OnGainLose(gainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEEquipSell);
        GameUtil.ShowUIMessage("出售成功");
    }

    public void EquipGainLose(PBGainLose gainLose)
    {
        // Changed entries are inserted or replaced first, and then the lost entries are used
        // directly as map keys and removed.
        foreach(var eq in gainLose.EquipChange)
        {
            equipMap[eq.EntityId] = eq;
        }

        foreach(var eq in gainLose.EquipLose)
        {
            equipMap.Remove(eq);
        }
        OnUpdateCacherEquips();
    }

    public int GetWeaponType()
    {
        // Slot 0 is the one that pos 1 maps to in OnWearEquip; when it is empty its id of 0
        // matches no entry, so the method returns 0.
        var weaponId = PlayerManager.Instance.GetWearEquips()[0];
        CommonDebugLog.Log( " weapon entity id is" + weaponId);
        var equip = GetEquipByEntityId(weaponId);
        if(equip == null)
        {
            return 0;
        }
        var equipCfg = EquipProvider.Instance.GetConfById(equip.EquipId);
        if (equipCfg == null)
        {
            return 0;
        }
        CommonDebugLog.Log(" conf id is " + equipCfg.id);
        return equipCfg.type; 
    }

    /// <summary>
    /// With targetId 0, returns every equip above level 0, worn or not; otherwise returns equips in
    /// the same slot position as the target with a strictly higher Level, excluding the target
    /// itself. Example: a target at level 3 accepts same-pos equips at level 4 and above.
    /// </summary>
    public List<PBEquip> GetAllCCSrcEquip(long srcId,long targetId)
    {
        var rst = new List<PBEquip>();
        foreach (var eq in equipMap)
        {
            if (targetId == 0)
            {
                if (eq.Value.Level > 0)
                {
                    rst.Add(eq.Value);
                }
               
            }
            else
            {
                // The target lookup is repeated for every map entry, and it reads targEq.EquipId
                // without checking it for null.
                var targEq = GetEquipByEntityId(targetId);
                var srcEq = EquipProvider.Instance.GetConfById(eq.Value.EquipId);
                var tarEq = EquipProvider.Instance.GetConfById(targEq.EquipId);

                if (srcEq != null && tarEq != null && srcEq.pos == tarEq.pos && targEq.Level < eq.Value.Level && targetId != eq.Value.EntityId )
                {
                    rst.Add(eq.Value);
                }
            }
        }
        return rst;
    }
  
	 /// <summary>
	 /// With targetId 0, returns equips that have at least one ExtAttr entry; otherwise it also
	 /// requires the same config pos as the target and excludes the target itself.
	 /// </summary>
	 public List<PBEquip> GetAllRonglianSrcEquip(long targetId)
    {
		    var rst = new List<PBEquip>();
        
        foreach(var eq in equipMap)
        {
            if(targetId == 0)
            {
                if(eq.Value.ExtAttr.Count > 0)
                {
                    rst.Add(eq.Value);
                }
            }else
            {
				var targEq = GetEquipByEntityId(targetId);
                var srcEq = EquipProvider.Instance.GetConfById(targEq.EquipId);
                var tarEq = EquipProvider.Instance.GetConfById(eq.Value.EquipId);
                if(srcEq != null && tarEq != null && srcEq.pos == tarEq.pos &&  eq.Value.ExtAttr.Count !=0    && targetId!= eq.Value.EntityId)
                {
                    rst.Add(eq.Value);
                }
            }
        }
        return rst;


    }

	   /// <summary>
	   /// With srcId 0, returns every equip in the map, including worn ones; otherwise returns
	   /// those with the same config pos as the source, excluding the source.
	   /// </summary>
	   public List<PBEquip> GetAllRonglianTargetEquip(long srcId)
    {
		var rst = new List<PBEquip>();


        foreach (var eq in equipMap)
        {

            if (srcId == 0)
            {
                rst.Add(eq.Value);
            }
            else
            {

                var targEq = GetEquipByEntityId(srcId);
                var srcEq = EquipProvider.Instance.GetConfById(targEq.EquipId);
                var tarEq = EquipProvider.Instance.GetConfById(eq.Value.EquipId);
                if (srcEq != null && tarEq != null && srcEq.pos == tarEq.pos && srcId!= eq.Value.EntityId)
                {
                    rst.Add(eq.Value);
                }
            }
        }
        return rst;


    }



    /// <summary>
    /// Mirrors GetAllCCSrcEquip from the other side: with srcId 0 it returns everything; otherwise
    /// it returns same-pos equips whose Level is strictly lower than the source's, excluding the
    /// source. Example: a source at level 5 accepts levels 0 to 4.
    /// </summary>
    public List<PBEquip> GetAllCCTargetEquip(long srcId,long targetId)
    {
		var rst = new List<PBEquip>();

        foreach (var eq in equipMap)
        {

            if (srcId == 0)
            {
                rst.Add(eq.Value);
            }
            else
            {

                var targEq = GetEquipByEntityId(srcId);
                var srcEq = EquipProvider.Instance.GetConfById(targEq.EquipId);
                var tarEq = EquipProvider.Instance.GetConfById(eq.Value.EquipId);
                if (srcEq != null && tarEq != null && srcEq.pos == tarEq.pos && targEq.Level > eq.Value.Level && srcId!= eq.Value.EntityId)
                {
                    rst.Add(eq.Value);
                }
            }
        }
        return rst;
    }

    /// <summary>
    /// Returns a new list of the equips that are not in a wear slot, in dictionary enumeration
    /// order.
    /// </summary>
    public List<PBEquip> GetAllEquips()
    {
        var rst = new List<PBEquip>();
        foreach(var equip in equipMap.Values)
        {
            if (PlayerManager.Instance.GetWearEquips().Contains(equip.EntityId))
            {
                continue;
            }

            rst.Add(equip);
            
        }
        return rst;
    }

    /// <summary>
    /// Sorts the given list in place and returns that same list; a scale of -1 flips the score
    /// order.
    /// </summary>
    public List<PBEquip> SortEquipsSmallToBig(List<PBEquip> list,bool isSmallToBig=true)
    {
        int scale = 1;
        if (!isSmallToBig)
        {
            scale = -1;
        }
        list.SortByFunction((e) => { return  scale*GameUtil.GetEquipNormalSortScore(e); });

        return list;
        
    }

    public List<PBEquip> GetAllStrenEquips()
    {
        var rst = GetAllEquips();
        SortEquipsSmallToBig(rst);
        return rst;
    }

    /// <summary>
    /// chooseInfo[0], [1] and [2] hold flag lists for quality, level and slot position; a 1 at
    /// index i selects the value i + 1. Within a group any selected value matches, and the groups
    /// are applied one after another, so all of them must match. Example: quality flags {0,1,0}
    /// with no other flags set keep only unworn quality-2 items.
    /// </summary>
    public List<PBEquip> GetAllEquipByChooseInfo(List<List<int>> chooseInfo)
    {
        var rst = new List<PBEquip>();

        bool isFilterByQuality = false;
        for (int i = 0; i < chooseInfo[0].Count; i++)
        {
            if (chooseInfo[0][i] == 1)
            {
                isFilterByQuality = true;
                break;
            }
        }
        bool isFilterByLevel = false;
        for (int i = 0; i < chooseInfo[1].Count; i++)
        {
            if (chooseInfo[1][i] == 1)
            {
                isFilterByLevel = true;
                break;
            }
        }
        bool isFilterByType = false;
        for (int i = 0; i < chooseInfo[2].Count; i++)
        {
            if (chooseInfo[2][i] == 1)
            {
                isFilterByType = true;
                break;
            }
        }
        // When no flag in any group is 1, filtering is skipped and the unworn list is returned
        // unsorted.
        if (!isFilterByType && !isFilterByLevel && !isFilterByQuality)
        {
            return GetAllEquips();
        }
        else
        {
            foreach (var equip in equipMap.Values)
            {
                if (PlayerManager.Instance.GetWearEquips().Contains(equip.EntityId))
                {
                    continue;
                }
                if (isFilterByQuality)
                {
                    for (int i = 0; i < chooseInfo[0].Count; i++)
                    {
                        if (chooseInfo[0][i] == 1)
                        {
                             // Quality comes from the item config, while level and position below
                             // come from the equip config, both looked up by the same EquipId.
                             if (ItemProvider.Instance.GetConfById(equip.EquipId).quality == (i + 1))
                            {
                                rst.Add(equip);break;
                            }
                        }
                    }
                }
                else
                {
                    rst.Add(equip);
                }
            }
			
			
		// rstQua holds the survivors of the level filter, and rstLeve below holds the survivors of
		// the position filter.
		var rstQua	=new List<PBEquip>();
            foreach(var equip in rst)
            {
                if (isFilterByLevel)
                {
                    for (int i = 0; i < chooseInfo[1].Count; i++)
                    {
                        if (chooseInfo[1][i] == 1)
                        {
                            if (EquipProvider.Instance.GetConfById(equip.EquipId).level == (i + 1))
                            {
                                rstQua.Add(equip);break;
                            }
                        }
                    }
                }
                else
                {
                    rstQua.Add(equip);
                }
            }

            var rstLeve = new List<PBEquip>();
            foreach (var equip in rstQua)
            {
                if (isFilterByType)
                {
                    for (int i = 0; i < chooseInfo[2].Count; i++)
                    {
                        if (chooseInfo[2][i] == 1)
                        {
                            if (EquipProvider.Instance.GetConfById(equip.EquipId).pos == (EquipPos)(i + 1))
                            {
                                rstLeve.Add(equip);break;
                            }
                        }
                    }
                }
                else
                {
                    rstLeve.Add(equip);
                }
            }

            return rstLeve;
        }
    }

    /// <summary>
    /// Counts unworn equips whose item quality matches; a level of 0 counts every level, and any
    /// other value also requires the equip config level to be equal.
    /// </summary>
    public int GetEquipCountByQualityAndLevel(int quality,int level)
    {
        int count = 0;
        foreach (var equip in equipMap.Values)
        {
            if (PlayerManager.Instance.GetWearEquips().Contains(equip.EntityId))
            {
                continue;
            }
            if (ItemProvider.Instance.GetConfById(equip.EquipId).quality == quality)
            {
                if (level == 0)
                {
                    count++;
                }
                else
                {
                    if (EquipProvider.Instance.GetConfById(equip.EquipId).level == level)
                    {
                        count++;
                    }
                }

            }
        }
        return count;
    }

    /// <summary>
    /// Only unworn equips are considered, because it builds on GetAllEquips.
    /// </summary>
    public List<PBEquip> GetAllEquipsByPos(EquipPos pos)
    {
        var rst = new List<PBEquip>();
        var allEquips = GetAllEquips();
        foreach (var equip in allEquips)
        {
            var equipConf = EquipProvider.Instance.GetConfById(equip.EquipId);
            if (equipConf.pos == pos)
            {
                rst.Add(equip);
            }
            
        }
        return rst;
    }

    /// <summary>
    /// Applies the predicate to the whole map, worn items included, in dictionary order.
    /// </summary>
    public List<PBEquip> GetEquipListByFunc(Func<PBEquip,bool> func)
    {
        var rst = new List<PBEquip>();
        foreach(var equip in equipMap.Values)
        {
            if(func(equip))
            {
                rst.Add(equip);
            }
        }
        return rst;
    }

    public List<PBEquip> GetAllEquipsSorted(bool bigToSmall = false)
    {
        return GetAllEquipsSorted(0, bigToSmall);
    }

    /// <summary>
    /// A pos of 0 means all positions; any other value is cast to EquipPos and filters by config
    /// pos, and the result is ordered by EquipId, ascending unless bigToSmall is set.
    /// </summary>
    public List<PBEquip> GetAllEquipsSorted(int pos,bool bigToSmall=false)
    {
        List<PBEquip> rst;
        if(pos == 0)
        {
            rst = GetAllEquips();
        }else
        {
            rst = GetAllEquipsByPos((EquipPos)pos);
        }

        if (bigToSmall)
        {
            rst.SortByFunction(e => -e.EquipId);
            
        }else
        {
            rst.SortByFunction(e => e.EquipId);
        }


        return rst;
    }

    /// <summary>
    /// Builds a new list with formation-worn items first and all others after, keeping the original
    /// relative order inside each group.
    /// </summary>
    public List<PBEquip> SortWear(List<PBEquip> list)
    {
        var newList = new List<PBEquip>();
        var otherList = new List<PBEquip>();
        for (int i = 0; i < list.Count; i++)
        {
            if (GetIsWearByEntityId(list[i].EntityId))
            {
                newList.Add(list[i]);
            }
            else
            {
                otherList.Add(list[i]);
            }
        }
        for (int i = 0; i < otherList.Count; i++)
        {
            newList.Add(otherList[i]);
        }

        return newList;
    }
    /// <summary>
    /// Checks the formation equipment lists, not the wear slots that GetAllEquips uses, and returns
    /// true on the first formation that contains the id.
    /// </summary>
    public bool GetIsWearByEntityId(long entityId)
    {
        int count = PlayerManager.Instance.GetFormation().Formations.Count;
        for (int i = 0; i < count; i++)
        {
            for (int j = 0; j < PlayerManager.Instance.GetFormation().Formations[i].EquipId.Count; j++)
            {
                if (entityId == PlayerManager.Instance.GetFormation().Formations[i].EquipId[j])
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Returns the first formation whose equipment list contains the id, or null when none does.
    /// </summary>
    public PBFormationItem GetWearFormationByEntityId(long entityId)
    {
        int count = PlayerManager.Instance.GetFormation().Formations.Count;
        for (int i = 0; i < count; i++)
        {
            for (int j = 0; j < PlayerManager.Instance.GetFormation().Formations[i].EquipId.Count; j++)
            {
                if (entityId == PlayerManager.Instance.GetFormation().Formations[i].EquipId[j])
                {
                    return PlayerManager.Instance.GetFormation().Formations[i];
                }
            }
        }
        return null;
    }
    public List<PBEquip> GetAllEquipsNotWearSorted(bool bigToSmall = false)
    {
        return GetAllEquipsNotWearSorted(0, bigToSmall);
    }
    /// <summary>
    /// Starts from the slot-unworn list, drops anything that appears in a formation, and then sorts
    /// by EquipId in the requested direction.
    /// </summary>
    public List<PBEquip> GetAllEquipsNotWearSorted(int pos, bool bigToSmall = false)
    {
        List<PBEquip> rst = new List<PBEquip>();
        List<PBEquip> tmp;
        if (pos == 0)
        {
            tmp = GetAllEquips();
        }
        else
        {
            tmp = GetAllEquipsByPos((EquipPos)pos);
        }
        for (int i = 0; i < tmp.Count; i++)
        {
            if (!GetIsWearByEntityId(tmp[i].EntityId))
            {
                rst.Add(tmp[i]);
            }
        }
        if (bigToSmall)
        {
            rst.SortByFunction(e => -e.EquipId);

        }
        else
        {
            rst.SortByFunction(e => e.EquipId);
        }


        return rst;
    }

    /// <summary>
    /// Reads the first four ids; if any of them has no map entry the result is 0, otherwise it is
    /// the lowest Level. The -1 only marks that nothing has been read yet. Example: levels 3, 5, 2,
    /// 4 give 2.
    /// </summary>
    public int GetMinEquipLevel(RepeatedField<long> equips)
    {
        int min = -1;
        for(int i = 0; i < 4; i ++)
        {
            var equip = GetEquipByEntityId(equips[i]);
            if(equip == null)
            {
                return 0;
            }
            if(min == -1)
            {
                min = equip.Level;
            }

            if(min > equip.Level)
            {
                min = equip.Level;
            }
        }
        return min;
    }

    /// <summary>
    /// Counts every entry in the map, worn equipment included.
    /// </summary>
    public int GetEquipCount()
    {
        return equipMap.Count;
    }

    /// <summary>
    /// Returns null for an unknown id, including the 0 that marks an empty wear slot.
    /// </summary>
    public PBEquip GetEquipByEntityId(long entityId)
    {
        if(!equipMap.ContainsKey(entityId))
        {
            return null;
        }
        return equipMap[entityId];
    }

    /// <summary>
    /// Inserts or replaces the entry under its EntityId and then refreshes the cache.
    /// </summary>
    public void UpdateEquipEntity(PBEquip equip)
    {
        equipMap[equip.EntityId] = equip;
        OnUpdateCacherEquips();
    }

    /// <summary>
    /// Applies every entry before rebuilding the cache once, rather than rebuilding after each
    /// item.
    /// </summary>
    public void UpdateEquipEntityList(List<PBEquip> list)
    {
        for(int i = 0; i < list.Count;++i)
        {
            equipMap[list[i].EntityId] = list[i];
        }
        OnUpdateCacherEquips();
    }

    /// <summary>
    /// Removals run after updates, so an entity that appears in both lists ends up absent from the
    /// map, and removing an id that is not present does nothing.
    /// </summary>
    public void EquipGainLose(List<PBEquip> changeList,List<PBEquip> loseList)
    {
        for(int i = 0; i < changeList.Count; ++i)
        {
            equipMap[changeList[i].EntityId] = changeList[i];
        }

        for(int i = 0; i < loseList.Count; ++i)
        {
            equipMap.Remove(loseList[i].EntityId);
        }
        OnUpdateCacherEquips();
    }
}
