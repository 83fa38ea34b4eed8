/**
*@comment npc播行为，持续时长
*/
using System.Collections.Generic;
using ShineEngine;
public class BuildingTaskNpcBehaviorAction:BuildingTaskAction
{
    /// <summary>
    /// NPC ids still waiting for their AI to report completion; the action completes when this list
    /// empties.
    /// </summary>
    private List<int> completeNpcIds = new List<int>(4);
    public BuildingTaskNpcBehaviorAction(int id,int index):base(id,index)
    {

    }
    public override void OnInit()
    {
    }
    public override void OnExcute()
    {
        // The speak-skip panel is shown only when neither the novice UI nor the panel itself is
        // showing and at least one configured behavior has speak lines.
        if(!HGameUI.novice.isShow&&!HGameUI.buildingTaskNpcSpeakSkip.isShow)
        {
            bool needNpcSpeakSkip = false;
            for(int i = 0; i < actionConfig.actionParams.Length;i++)
            {
                if(GNPCBehaviorConfig.getG(actionConfig.actionParams[i][1], 0).speakIds.Length>0)
                {
                    needNpcSpeakSkip=true;
                    break;
                }
            }
            if(needNpcSpeakSkip)
            {
                HGameUI.buildingTaskNpcSpeakSkip.show();
            }
        }
        // With completeCondition 0 the action waits for every NPC listed in actionParams_1 to
        // finish its AI.
        if(this.actionConfig.completeCondition==0)
        {
            if(this.actionConfig.actionParams_1.Length == 0)//序章没有序章意味着没人完成，直接完成动作
            {
                this.OnComplete();
            }else{
                for(int i = 0; i < this.actionConfig.actionParams_1.Length; i++)
                {
                    int npcId = this.actionConfig.actionParams_1[i];
                    
                    CharaterEntity entity = null;
                    // An NPC not yet held by CharaterControl is fetched and has its AI set to
                    // Stop.
                    if(!Singleton<CharaterControl>.Instance.containsNpcEntity(npcId))
                    {
                        entity = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId, true);
                        if(entity != null)
                        {
                            entity.AIStatus = CharaterAIStatus.Stop;
                        }
                    }else{
                        entity =  Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId, true);
                    }
                    

                    if(entity == null)
                    {
                        // A missing NPC completes the action and returns before any behavior below
                        // is played.
                        this.OnComplete();
                        return;
                    }
                    // Each NPC is subscribed and recorded, so OnAIComplete can remove it and
                    // OnDestory can unsubscribe the rest.
                    entity.onAICompleteAction += OnAIComplete;
                    this.completeNpcIds.Add(npcId);
                }
            }
            
        }
        // Each actionParams row holds an npc id followed by a behavior id.
        SList<BehaviorCellData> list = new SList<BehaviorCellData>();
        for(int i = 0; i < actionConfig.actionParams.Length;i++)
        {
            int npcId = actionConfig.actionParams[i][0];
            int behavireId = actionConfig.actionParams[i][1];
            list.add(new BehaviorCellData(npcId, behavireId));
            
        }
        // Reorders the list so the camera's follow target plays first, then PlayBehavior is called
        // for each entry.
        BehaviorCellSort(list);
        list.forEach((cellData) => {
            Singleton<CharaterControl>.Instance.PlayBehavior(cellData.NpcId, cellData.NpcBehavior,true);
        });
        base.OnExcute();
    }

    /// <summary>
    /// 针对播放npc行为的情况，后续有需要可以泛用
    /// </summary>
    /// <param name="behaviorCellDatas"></param>
    private void BehaviorCellSort(SList<BehaviorCellData> behaviorCellDatas){
        // The follow target is the cached camera follow id or, when that is negative, the first id
        // in actionParams_1, which is also stored as FadeInOutNpcId. With neither, the order is
        // left as it is.
        int tempFollowId = Singleton<CameraMoveControl>.Instance.GetCurCacheFollowTargetId();
        if(tempFollowId <0 && actionConfig.actionParams_1.Length != 0)
        {
            tempFollowId = actionConfig.actionParams_1[0];
            Singleton<BuildingTaskActionController>.Instance.FadeInOutNpcId = tempFollowId;
        }
        if(tempFollowId <0)
        {
            return;
        }
        // The comparator only moves the follow target's entries ahead; e.g. entries for NPCs 101
        // and 202 with target 202 put 202 first.
        behaviorCellDatas.sort( (a, b) =>{
            if(a.NpcId == tempFollowId && b.NpcId != tempFollowId){
                return -1;
            }else if(a.NpcId != tempFollowId && b.NpcId == tempFollowId)
            {
                return 1;
            }
            return 0;
        });
    }
    public struct BehaviorCellData
    {
        public int NpcId;
        public int NpcBehavior;
        public BehaviorCellData(int npcId, int npcBehavior)
        {
            this.NpcId = npcId;
            this.NpcBehavior = npcBehavior;
        }
    }

    public override void OnComplete()
    {
        if(HGameUI.buildingTaskNpcSpeakSkip.isShow)
        {
            HGameUI.buildingTaskNpcSpeakSkip.hide();
        }
        // Unsubscribes from every waiting NPC before the base completion.
        OnDestory();
        base.OnComplete();
    }
    public override void OnDestory()
    {
        for(int i = 0; i < this.completeNpcIds.Count;i++)
        {
            CharaterEntity entity = Singleton<CharaterControl>.Instance.GetNpcEntityById(this.completeNpcIds[i],false);
            if(entity!=null)
            {
                entity.onAICompleteAction -= OnAIComplete;
            }
        }
        this.completeNpcIds.Clear();
    }
    public override int GetTaskActionType()
    {
        return 2;
    }
    private void OnAIComplete(int npcId)
    {
        // The entity is fetched with false here; even when it is missing, the id is still removed
        // from the waiting list.
        CharaterEntity entity = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId,false);
        if(entity!=null)
        {
            entity.onAICompleteAction -= OnAIComplete;
        }

        // Removing the last waiting id triggers completion through OnCheckComplete.
        this.completeNpcIds.Remove(npcId);
        this.OnCheckComplete();
    }

    private void OnCheckComplete()
    {
        if(this.completeNpcIds.Count==0)
        {
            this.OnComplete();
        }
    }
    public override void OnSkipAll()
    {
        OnDestory();
        for(int i = 0; i < actionConfig.actionParams.Length;i++)
        {
            
            int npcId = actionConfig.actionParams[i][0];
            int behavireId = actionConfig.actionParams[i][1];
            // When skipping, the waits are dropped and only behaviors whose configured
            // behaviorType is not 0 are played.
            if(GNPCBehaviorConfig.getG(behavireId, 0).behaviorType!=0)
            {
                Singleton<CharaterControl>.Instance.PlayBehavior(npcId, behavireId,true);
            }
        }
    }
}
