/*
 * Keeps the single branch-task bubble above the building that owns branch tasks. Each refresh
 * takes the bubble from the component's pool, anchors it and clears its red marker. The dictionary
 * and the id list are kept in step, so bubbles can be removed one at a time or all together. A
 * refresh also opens the unlock panel for function 90 once, when its saved flag is set.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using hotfix;

/// <summary>
/// 支线任务气泡组件
/// </summary>
public class BranchTaskTipsComponent : SceneTipsComponent
{
    private int NpcId;

    private int npcChapterId;

    /// <summary>
    /// Bubbles are stored by key, but the refresh path always uses key 1; _ids keeps insertion
    /// order so removal can walk it backward.
    /// </summary>
    private Dictionary<int, BranchTaskTipsData> m_dic = new Dictionary<int, BranchTaskTipsData>();
    private List<int> _ids = new List<int>();

    protected override SceneTipsData CreateData()
    {
        var cd = new BranchTaskTipsData();
        GameObject go =  CreateGameObject();
        cd.transform = go.transform;
        return cd;
    }

    public override void Destory()
    {
        base.Destory();
        m_dic.Clear();
        _ids.Clear();
    }

    public override void RefreshComponent()
    {
        RefreshComponentV1();
    }
    // 刷新支线气泡（只显示一个）
    void RefreshComponentV1()
    {
        // GetData is called on every refresh, but only the first result is stored under key 1;
        // later refreshes work on the stored bubble.
        BranchTaskTipsData data = (BranchTaskTipsData)GetData();
        if (!m_dic.ContainsKey(1))
        {
            m_dic.Add(1, data);
            _ids.Add(1);
        }

        m_dic[1].SetActive(true);
        // The owning building comes from the global group and room pair. If it has no transform,
        // the bubble stays active but is not positioned.
        BuildItemEntity entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(GGlobal.branchTaskOwenBuilding.key, GGlobal.branchTaskOwenBuilding.value);
        if(null == entity.transform)
        {
            return;
        }

        Transform anchor = entity.transform.Find("anchor");
        // Anchors to the building's "anchor" child when it exists; otherwise anchors to the
        // building root, raised by the global build-item offset.
        m_dic[1].anchorObject = anchor ? anchor.gameObject : entity.gameObject;
        m_dic[1].Entity = entity;
        m_dic[1].NpcId = NpcId;
        if(null == anchor)
        {
            m_dic[1].RefreshOffset(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1], GGlobal.buildItemPositionOffset[2]));
        }

        m_dic[1].RefreshRedPoint();

        // 解锁界面
        string key = 90.ToString();
        if (HGameC.playerSave.getBool("function_open_" + key) && !HGameUI.deblocking.isShow)
        {
            // The flag is cleared before the panel opens, so the panel appears only once even if
            // the refresh runs again.
            HGameC.playerSave.setBool("function_open_" + key, false);
            //建筑功能解锁显示
            HGameUI.deblocking.Open2(false, new object[] { 90 });
        }
    }

    public void RemoveBranchTaskPopItem(int npcChapterId)
    {
        if (m_dic.ContainsKey(npcChapterId))
        {
            m_dic[npcChapterId].SetActive(false);
            RemoveCurrentData(m_dic[npcChapterId]);
            m_dic.Remove(npcChapterId);
            _ids.Remove(npcChapterId);
        }
    }

    /// <summary>
    /// 主动调用将界面关闭
    /// </summary>
    public void HideAllPopItems()
    {
        // Walks backward because each step removes index i. Ids missing from the dictionary are
        // still dropped from the list. Each bubble found also has the building's
        // BuildTaskComponent detached.
        for (int i = _ids.Count - 1; i >= 0; i--)
        {
            if (m_dic.ContainsKey(_ids[i]))
            {
                m_dic[_ids[i]].SetActive(false);
                BuildTaskComponent buildTaskComponent =  m_dic[_ids[i]].Entity.GetComponent<BuildTaskComponent>();
                m_dic[_ids[i]].Entity.RemoveComponent<BuildTaskComponent>(buildTaskComponent);
                RemoveCurrentData(m_dic[_ids[i]]);
                m_dic.Remove(_ids[i]);
            }
            _ids.RemoveAt(i);
        }
    }
}
