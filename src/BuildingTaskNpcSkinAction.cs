/*
 * Changes what an NPC wears through the player's wardrobe and completes at once. If
 * actionParams[0][2] names a wardrobe item for the current role mode, that single item is applied
 * as a temporary outfit to the NPC with id actionParams[0][1]. The change is deferred until the
 * NPC's asset loads, or cached when the NPC does not exist. Otherwise actionParams[0][1] is
 * treated as a character id and changeToCurCloth rebuilds that character's current outfit.
 * OnSkipAll does the same without waiting on any NPC entity.
 */
using ShineEngine;
/**
*@comment 更替NPC装扮
*/
public class BuildingTaskNpcSkinAction : BuildingTaskAction
{
    public BuildingTaskNpcSkinAction(int id, int index) : base(id, index)
    {
    }
    public override void OnInit()
    {
    }
    public override void OnExcute()
    {
        base.OnExcute();
        if(this.actionConfig.actionParams.Length != 0)
        {
            if(this.actionConfig.actionParams[0].Length > 2 && GWardrobeItemConfig.GetGToB(this.actionConfig.actionParams[0][2], HGameC.player.hrole.IsUseNewRole()) != null)
            {
                IntList tmpClothes = new IntList();
                tmpClothes.add(this.actionConfig.actionParams[0][2]);
                CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(this.actionConfig.actionParams[0][1], true);
                if(npcEntity != null)
                {
                    HGameC.player.wardrobe.beforeChangeTmpCloth();
                    // An NPC whose object is not loaded yet gets the refresh in assetLoadComplete,
                    // and this assignment replaces any callback set there before.
                    if(npcEntity.GetCurrentObject() == null)
                    {
                        //没资源，就刷新到资源回调后
                        npcEntity.assetLoadComplete = () => {
                            HGameC.player.wardrobe.refreshEquipItem(tmpClothes);      
                        };
                    }
                    else{
                        HGameC.player.wardrobe.refreshEquipItem(tmpClothes);      
                    }
                }
                else
                {
                    // With no NPC entity, the temporary clothes are handed to CharaterControl's
                    // cache.
                    Singleton<CharaterControl>.Instance.cacheTmpCloth(tmpClothes);
                }
            }else{
                // A missing or unknown character config completes the action without a change.
                int character = -1;
                if(this.actionConfig.actionParams[0].Length > 1)
                {
                    character = this.actionConfig.actionParams[0][1];
                }
                var npcCharacterConfig = GNPCCharaterConfig.getG(character);
                if(npcCharacterConfig == null)
                {
                    this.OnComplete();
                    return;
                }
                changeToCurCloth(npcCharacterConfig);
            }
        }

        this.OnComplete();
    }

    public override void OnDestory()
    {
    }

    public override int GetTaskActionType()
    {
        return 12;
    }

    public override void OnSkipAll()
    {
        if(this.actionConfig.actionParams.Length != 0)
        {
            //本身就是item配置表某些配置，不需要配档
            if(this.actionConfig.actionParams[0].Length > 2 && GWardrobeItemConfig.GetGToB(this.actionConfig.actionParams[0][2], HGameC.player.hrole.IsUseNewRole()) != null)
            {
                IntList tmpClothes = new IntList();
                tmpClothes.add(this.actionConfig.actionParams[0][2]);
                HGameC.player.wardrobe.beforeChangeTmpCloth();
                HGameC.player.wardrobe.refreshEquipItem(tmpClothes);   
            }else{
                //策划查档有时用的主角id。所以要主角id来直接当npcid
                int character = -1;
                if(this.actionConfig.actionParams[0].Length > 1)
                {
                    character = this.actionConfig.actionParams[0][1];
                }
                var npcCharacterConfig = GNPCCharaterConfig.getG(character);
                if(npcCharacterConfig == null)
                {
                    return;
                }
                changeToCurCloth(npcCharacterConfig);
            }
        }
    }
    /// <summary>
    /// Builds the outfit list for one character and sends it to refreshEquipItem. A saved slot-6
    /// entry in the real equip map is used on its own. Otherwise each default skin item is resolved
    /// for the current role mode and skipped if unknown. It is replaced by the saved item of the
    /// same type when that saved id is above 0.
    /// </summary>
    private void changeToCurCloth(GNPCCharaterConfig characterConfig)
    {
        IntList allFashionDress = new IntList();
        IntObjectMap<IntIntMap> realEquipMap = HGameC.player.wardrobe.getRealEquipMap();
        if (realEquipMap != null && realEquipMap.@get(characterConfig.id) != null && realEquipMap.@get(characterConfig.id).contains(6))//演出穿搭
        {
            allFashionDress.add(realEquipMap.@get(characterConfig.id).@get(6));
        }
        else//使用修改后的穿搭。否则就是默认配置穿搭
        {
            for (int i = 0; i < characterConfig.defaultSkin.Length; i++)
            {
                GWardrobeItemConfig gWardrobeItemConfig = GWardrobeItemConfig.GetGToB(characterConfig.defaultSkin[i], HGameC.player.hrole.IsUseNewRole());
                if (gWardrobeItemConfig == null)
                {
                    continue;
                }
                int _outFit_ = gWardrobeItemConfig.id;
                if (realEquipMap != null && realEquipMap.contains(characterConfig.id))
                {
                    // E.g. default skins A (type 1) and B (type 2), with a saved map of type 1 to
                    // 900 and a type 2 value of 0, give the list {900, B's id}.
                    int _type_id_ = realEquipMap.@get(characterConfig.id).@get(gWardrobeItemConfig.type);

                    if (_type_id_ > 0)
                    {
                        _outFit_ = _type_id_;
                    }
                }
                allFashionDress.add(_outFit_);

            }
        }
        HGameC.player.wardrobe.refreshEquipItem(allFashionDress);
    }
}
