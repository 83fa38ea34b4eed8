/*
 * Manages the task tips shown over buildings and characters. Buildings get one tip per group id in
 * m_dicBuilding, characters one per role id in m_dicHero, and both are recorded in _ids and
 * _curTaskDatas. RefreshComponent decodes m_paramArray to choose an end-task tip, a character tip
 * or a building tip, and DlcControl decides between the DLC and normal task config. Each setter
 * reuses an existing tip or takes a new one from GetData, sets the anchor and offset, and stores
 * the entity and config. RefreshIcon runs last so the icon sees the new state, and RemovePopItem
 * undoes all this, also stripping the task component from the entity.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using hotfix;

public class TaskTipsComponent : SceneTipsComponent
{
    private Dictionary<int, TaskTipsData> m_dicBuilding = new Dictionary<int, TaskTipsData>();
    private Dictionary<int, TaskTipsData> m_dicHero = new Dictionary<int, TaskTipsData>();

    /// <summary>
    /// Per-character tip offset; when a character has no entry, GetCharactorOffset falls back to
    /// one computed from its height.
    /// </summary>
    private Dictionary<CharaterEntity, Vector3> m_dicHeroOffset = new Dictionary<CharaterEntity, Vector3>();

    /// <summary>
    /// Building and role ids share this list in insertion order, so HideAllPopItems can remove
    /// everything without knowing which map holds each id.
    /// </summary>
    private List<int> _ids = new List<int>();
    private List<TaskTipsData> _curTaskDatas = new List<TaskTipsData>();

    protected override SceneTipsData CreateData()
    {
        TaskTipsData icon = new TaskTipsData();
        GameObject item = CreateGameObject();
        icon.transform = item.transform;
        return icon;
    }

    public override void Destory()
    {
        base.Destory();
        m_dicBuilding.Clear();
        m_dicHero.Clear();
        _ids.Clear();
        _curTaskDatas.Clear();
    }

    public override void RefreshComponent()
    {
        var paramArray = m_paramArray;
        if (paramArray == null)
        {
            return;
        }

        // Three parameters mean [id, isDlc, character] and give an end-task tip. Four mean [id,
        // isCharacter, entity, config], where [1] chooses character or building and the DLC state
        // chooses which config type [3] is cast to. Other lengths are ignored.
        if (paramArray.Length == 3)
        {
            var id = (int) paramArray[0];
            var isDlc = (bool) paramArray[1];
            var entity = (CharaterEntity) paramArray[2];
            SetEndTask(id, entity);
        }
        else if (paramArray.Length == 4)
        {
            var id = (int) paramArray[0];
            if ((bool) paramArray[1])
            {
                var entity = (CharaterEntity) paramArray[2];
                if (Singleton<DlcControl>.Instance.isInDlc)
                {
                    var config = (GBuildingDlcTaskConfig) paramArray[3];
                    SetCharactorViewItem(id, entity, config);
                }
                else
                {
                    var config = (GBuildingTaskConfig) paramArray[3];
                    SetCharactorViewItem(id, entity, config);
                }
            }
            else
            {
                var entity = (BuildItemEntity) paramArray[2];
                if (Singleton<DlcControl>.Instance.isInDlc)
                {
                    var config = (GBuildingDlcTaskConfig) paramArray[3];
                    SetViewItem(id, entity, config);
                }
                else
                {
                    var config = (GBuildingTaskConfig) paramArray[3];
                    SetViewItem(id, entity, config);
                }
            }
        }
    }

    public void SetViewItem(int groupId, BuildItemEntity entity, GBuildingTaskConfig config)
    {
        if (entity == null || entity.Anchor == null)
        {
            if (config != null)
                Ctrl.errorLog("SetViewItem entity null GBuildingTaskConfig: " + config.id);
            else
                Ctrl.errorLog("SetViewItem entity null");
            return;
        }

        if (m_dicBuilding.ContainsKey(groupId))
        {
            m_dicBuilding[groupId].SetActive(true);
        }
        else
        {
            _ids.Add(groupId);

            // A new tip's anchorObject is set after this block, for new and reused tips alike.
            TaskTipsData tips = (TaskTipsData) GetData();
            Transform transform = entity.Anchor;
            tips.RefreshPos(Vector3.zero);
            
            // The offset is zero when Anchor is a transform named "anchor" and the global building
            // offset otherwise; a reused tip keeps the offset from its creation.
            if (transform.name!= "anchor")
            {
                tips.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1],
                    GGlobal.buildItemPositionOffset[2]));
            }

            tips.SetActive(true);
            m_dicBuilding.Add(groupId, tips);
            _curTaskDatas.Add(tips);
        }

        m_dicBuilding[groupId].anchorObject = entity.Anchor.gameObject;
        m_dicBuilding[groupId].BuildingTaskConfig = config;
        m_dicBuilding[groupId].CurBuildItemEntity = entity;
        m_dicBuilding[groupId].IsHero = false;
        // RefreshIcon is called last so it reads the config, entity and IsHero just assigned.
        m_dicBuilding[groupId].RefreshIcon();
    }

    public void SetViewItem(int groupId, BuildItemEntity entity, GBuildingDlcTaskConfig config)
    {
        if (entity == null || entity.Anchor == null)
        {
            if (config != null)
                Ctrl.errorLog("SetViewItem entity null GBuildingDlcTaskConfig: " + config.id);
            else
                Ctrl.errorLog("SetViewItem entity null");
            return;
        }

        // On reuse the anchor is looked up again as on creation, while the offset stays as first
        // set.
        if (m_dicBuilding.ContainsKey(groupId))
        {
            Transform anchor = entity.transform.Find("anchor");
            m_dicBuilding[groupId].anchorObject = null != anchor ? anchor.gameObject : entity.gameObject;
            m_dicBuilding[groupId].SetActive(true);
        }
        else
        {
            _ids.Add(groupId);
            TaskTipsData tips = (TaskTipsData) GetData();
            Transform transform = entity.transform.Find("anchor");
            if (null != transform)
            {
                tips.anchorObject = transform.gameObject;
                tips.RefreshPos(Vector3.zero);
            }
            else
            {
                tips.anchorObject = entity.gameObject;
                tips.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1],
                    GGlobal.buildItemPositionOffset[2]));
            }

            tips.SetActive(true);
            m_dicBuilding.Add(groupId, tips);
            _curTaskDatas.Add(tips);
        }

        // Only the DLC config is assigned here; BuildingTaskConfig keeps whatever an earlier call
        // left on this tip.
        m_dicBuilding[groupId].BuildingDlcTaskConfig = config;
        m_dicBuilding[groupId].CurBuildItemEntity = entity;
        m_dicBuilding[groupId].IsHero = false;
        m_dicBuilding[groupId].RefreshIcon();
    }

    public void SetCharactorViewItem(int roleId, CharaterEntity entity, GBuildingTaskConfig config)
    {
        if (entity == null)
        {
            Debug.LogError("Charactor is null");
            return;
        }

        if (m_dicHero.ContainsKey(roleId))
        {
            m_dicHero[roleId].anchorObject = entity.gameObject;
            m_dicHero[roleId].SetActive(true);
        }
        else
        {
            _ids.Add(roleId);
            TaskTipsData tips = (TaskTipsData) GetData();
            tips.anchorObject = entity.gameObject;
            tips.SetActive(true);
            m_dicHero.Add(roleId, tips);
            _curTaskDatas.Add(tips);
        }

        // The offset is recomputed on every call, unlike building tips, so a reused character tip
        // follows the current entity's offset.
        m_dicHero[roleId].RefreshPos(GetCharactorOffset(entity));
        m_dicHero[roleId].BuildingTaskConfig = config;
        m_dicHero[roleId].CurCharaterEntity = entity;
        m_dicHero[roleId].IsHero = true;
        m_dicHero[roleId].RefreshIcon();
    }

    private Vector3 GetCharactorOffset(CharaterEntity entity)
    {
        if (m_dicHeroOffset.ContainsKey(entity))
            return m_dicHeroOffset[entity];
        else
            return (entity.charaterConfig.heigh + 0.3f) * Vector3.up;
    }

    public void SetCharactorViewItem(int roleId, CharaterEntity entity, GBuildingDlcTaskConfig config)
    {
        if (entity == null)
        {
            Debug.LogError("Charactor is null");
            return;
        }

        if (m_dicHero.ContainsKey(roleId))
        {
            m_dicHero[roleId].anchorObject = entity.gameObject;
            m_dicHero[roleId].SetActive(true);
        }
        else
        {
            _ids.Add(roleId);
            TaskTipsData tips = (TaskTipsData) GetData();
            tips.anchorObject = entity.gameObject;
            tips.SetActive(true);
            m_dicHero.Add(roleId, tips);
            _curTaskDatas.Add(tips);
        }

        m_dicHero[roleId].RefreshPos(GetCharactorOffset(entity));
        m_dicHero[roleId].CurCharaterEntity = entity;
        m_dicHero[roleId].IsHero = true;
        m_dicHero[roleId].BuildingDlcTaskConfig = config;
        m_dicHero[roleId].RefreshIcon();
    }

    private void SetEndTask(int roleId, CharaterEntity entity)
    {
        if (entity == null)
        {
            Debug.LogError("Charactor is null");
            return;
        }

        if (m_dicHero.ContainsKey(roleId))
        {
            m_dicHero[roleId].anchorObject = entity.gameObject;
            m_dicHero[roleId].SetActive(true);
        }
        else
        {
            _ids.Add(roleId);
            TaskTipsData tips = (TaskTipsData) GetData();
            tips.anchorObject = entity.gameObject;
            tips.SetActive(true);
            m_dicHero.Add(roleId, tips);
            _curTaskDatas.Add(tips);
        }

        m_dicHero[roleId].RefreshPos(GetCharactorOffset(entity));
        m_dicHero[roleId].CurCharaterEntity = entity;
        m_dicHero[roleId].IsHero = true;
        // Both configs are cleared, so RefreshIcon sees no task config on this tip.
        m_dicHero[roleId].BuildingTaskConfig = null;
        m_dicHero[roleId].BuildingDlcTaskConfig = null;
        m_dicHero[roleId].RefreshIcon();
    }

    public void RemovePopItem(int groupId, bool isHero = false)
    {
        // With isHero set, the character map is checked first; otherwise a building with the id
        // wins and the character map is tried last. For example, if id 7 is held by both,
        // RemovePopItem(7) removes the building tip and RemovePopItem(7, true) removes the
        // character tip.
        if (isHero && m_dicHero.ContainsKey(groupId))
        {
            m_dicHero[groupId].SetActive(false);
            // Removing the tip also removes CharaterBuildTaskComponent from the character; the
            // data leaves _curTaskDatas before RemoveCurrentData receives it.
            ComponentFactory.RemoveComponentType<CharaterBuildTaskComponent>(m_dicHero[groupId].CurCharaterEntity);
            _curTaskDatas.Remove(m_dicHero[groupId]);
            RemoveCurrentData(m_dicHero[groupId]);
            m_dicHero.Remove(groupId);
            _ids.Remove(groupId);
            return;
        }

        if (m_dicBuilding.ContainsKey(groupId))
        {
            m_dicBuilding[groupId].SetActive(false);
            // For buildings, the BuildTaskComponent is fetched and removed from the entity along
            // with the tip.
            var buildTaskComp = m_dicBuilding[groupId].CurBuildItemEntity.GetComponent<BuildTaskComponent>();
            m_dicBuilding[groupId].CurBuildItemEntity.RemoveComponent(buildTaskComp);
            _curTaskDatas.Remove(m_dicBuilding[groupId]);
            RemoveCurrentData(m_dicBuilding[groupId]);
            m_dicBuilding.Remove(groupId);
            _ids.Remove(groupId);
            return;
        }

        if (m_dicHero.ContainsKey(groupId))
        {
            m_dicHero[groupId].SetActive(false);
            ComponentFactory.RemoveComponentType<CharaterBuildTaskComponent>(m_dicHero[groupId].CurCharaterEntity);
            _curTaskDatas.Remove(m_dicHero[groupId]);
            RemoveCurrentData(m_dicHero[groupId]);
            m_dicHero.Remove(groupId);
            _ids.Remove(groupId);
        }
    }

    public void HideAllPopItems()
    {
        // Walks backwards because RemovePopItem deletes from _ids; without isHero, an id present
        // in both maps loses its building tip first.
        for (var i = _ids.Count - 1; i >= 0; i--)
        {
            RemovePopItem(_ids[i]);
        }
    }

    public List<TaskTipsData> GetAllTaskTipsDatas()
    {
        // Returns the live list, not a copy, so callers see later additions and removals.
        return _curTaskDatas;
    }
}
