/*
 * Defines the building items placed in a room and the room types that own them. BuildEntityBase
 * owns the asset loader and the instantiated GameObject, and can swap in a different asset.
 * BuildItemEntity adds config lookup, room parenting, render nodes, related child items, a queue
 * of deferred build actions and pluggable components. Most calls are safe before the asset exists:
 * visibility, lock state, actions and components are stored and then applied by InitBuild.
 * InitBuild runs once the object is loaded or injected and a room entity is set. Related items
 * receive the same lock, visibility, brightness, alpha, load and destroy calls.
 */
using UnityEngine;
using ShineEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;

public class AdventureRoomEntity : RoomEntity
{
    public AdventureRoomEntity(int roomId) : base(roomId) { }

    /// <summary>
    /// Registers this room as the current room entity before loading the room's default items, then
    /// unlocks it. Cached proxy data is cleared only after those steps.
    /// </summary>
    public override void StartLoadItem()
    {
        // 设置当前房间实体
        Singleton<RoomProxy>.Instance.SetRoomEntity(this);

        // 创建物体
        Singleton<RoomProxy>.Instance.LoadDefaultBuildItem(RoomId);

        // 设置状态
        SetUnLock(true);

        // 清除缓存数据
        Singleton<RoomProxy>.Instance.Clear();
    }
}
/// <summary>
/// One deferred entry in a BuildItemEntity action queue. It holds the action kind and the arguments
/// that were passed with it.
/// </summary>
public class BuildActionData
{
    public BuildAction action;
    public object[]    args;
}

/// <summary>
/// Base for anything backed by a loaded asset, holding one live loader and object plus at most one
/// pending replacement loader.
/// </summary>
public abstract class BuildEntityBase
{
    /// <summary>
    /// Current loader for the live object. It can be injected before LoadAsset; otherwise a
    /// BuildingAssetLoader is created on first load.
    /// </summary>
    protected IBuildAsset   assetLoader;
    protected string        resPath;
    protected GameObject    m_gameobject;

    /// <summary>
    /// Invoked after every load attempt, including one that returned no asset, so listeners must
    /// check whether an object exists.
    /// </summary>
    public Action           assetLoadComplete;
    public Action           spineLoadComplete;

    public Transform        transform;

    /// <summary>
    /// Loader for an asset replacement that is still in flight. EndReplaceAsset promotes it to
    /// assetLoader.
    /// </summary>
    private IBuildAsset     newAssetLoader;
    private Action          m_replaceAction;



    protected void SetResPath(string resPath)
    {
        this.resPath = resPath;
    }

    /// <summary>
    /// Starts an asynchronous load of resPath. The result arrives in LoadComplete, which a subclass
    /// can override to initialise the object.
    /// </summary>
    public virtual void LoadAsset()
    {
        if (assetLoader == null)
        {
            assetLoader = new BuildingAssetLoader();
        }

        assetLoader.LoadAsset(resPath, LoadComplete);
    }

    /// <summary>
    /// DestroyImmediate removes the object in the same frame. The loader is unloaded and cleared
    /// afterwards, so a later LoadAsset creates a new default loader.
    /// </summary>
    public virtual void Destroy()
    {
        // 销毁物体
        if (m_gameobject != null)
        {
            GameObject.DestroyImmediate(m_gameobject);
        }

        if (assetLoader == null)
            return;

        assetLoader.UnLoadAsset();
        assetLoader = null;
    }

    /// <summary>
    /// A null asset still fires assetLoadComplete but leaves m_gameobject and transform unchanged.
    /// Subclass initialisation then finds no object and does nothing.
    /// </summary>
    protected virtual void LoadComplete(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            if (assetLoadComplete != null)
            {
                assetLoadComplete.Invoke();
            }

            return;
        }

        m_gameobject = UnityEngine.Object.Instantiate(obj) as GameObject;
        transform    = m_gameobject.transform;

        if (assetLoadComplete != null)
        {
            assetLoadComplete.Invoke();
        }
    }

    /// <summary>
    /// Swaps the live object for one built from assetPath without reloading from scratch. An equal
    /// path is ignored, and a newer call supersedes an older pending one by unloading its loader.
    /// </summary>
    public virtual void ReplaceAsset(string assetPath, Action callback = null)
    {
        if (assetLoader.GetResPath().Equals(assetPath)) { return; }

        m_replaceAction = callback;

        if (newAssetLoader != null)
        {
            newAssetLoader.UnLoadAsset();
        }

        IBuildAsset loader = new BuildingAssetLoader();
        newAssetLoader = loader;
        // The closure captures this call's loader, so a late callback from a superseded request
        // fails the identity check and is dropped.
        loader.LoadAsset(assetPath, obj =>
        {
            if (loader == newAssetLoader)
            {
                ReplaceLoadComplete(obj);
            }
        });
    }

    private void ReplaceLoadComplete(UnityEngine.Object obj)
    {
        // If the current object is gone when the new asset arrives, nothing is swapped:
        // the new asset is unloaded, the old loader stays, and the replace callback does not
        // run.
        if (m_gameobject == null)
        {
            if (newAssetLoader != null)
            {
                newAssetLoader.UnLoadAsset();
                newAssetLoader = null;
            }
            m_replaceAction = null;
            return;
        }

       // The new instance is created while the old one still exists, so StartReplaceAsset can read
       // state from the old object before it is destroyed.
       GameObject newGameObject = UnityEngine.Object.Instantiate(obj) as GameObject;

        StartReplaceAsset(m_gameobject, newGameObject);
        EndReplaceAsset(newGameObject);
    }
    /// <summary>
    /// Hook for subclasses to move state from the old object to the new one. The base class does
    /// nothing here.
    /// </summary>
    protected virtual void StartReplaceAsset(GameObject oldObj, GameObject newObj)
    {

    }
    /// <summary>
    /// Destroys the old object and unloads its loader, then adopts the new object. The pending
    /// loader is promoted with its path, and the replace callback runs once and is cleared.
    /// </summary>
    private void EndReplaceAsset(GameObject newGameObject)
    {
        if (m_gameobject != null)
        {
            GameObject.DestroyImmediate(m_gameobject);
        }

        if (assetLoader != null)
        {
            assetLoader.UnLoadAsset();
        }

        m_gameobject = newGameObject;

        transform = m_gameobject.transform;

        if (newAssetLoader != null)
        {
            resPath     = newAssetLoader.GetResPath();
            assetLoader = newAssetLoader;
            newAssetLoader = null;
        }
        m_replaceAction?.Invoke();
        m_replaceAction = null;
    }
    /// <summary>
    /// Loads again only when there is no object. Unity's overloaded == treats an object destroyed
    /// by DestroyImmediate as null, so this works after BlockUnloadAsset.
    /// </summary>
    public void ReLoadBuild()
    {
        if (m_gameobject == null)
        {
            LoadAsset();
        }
    }
}

/// <summary>
/// A placeable building item driven by GBuildingItemConfig. It exposes touch events, components and
/// deferred actions, and mirrors most state changes onto its related child items.
/// </summary>
public class BuildItemEntity : BuildEntityBase, IBuildingEvent
{
    protected   int                 m_itemId;
    protected   int                 m_roomId;
    protected   GBuildingItemConfig m_itemConfig;
    public      bool                IsGarbage;
    protected   RoomEntity          m_roomEntity;

    public      Action              click;
    public      Action              startLongTap;
    public      Action              doubleClick;
    public      Action              endLongTap;



    /// <summary>
    /// Local scale captured in InitBuild and restored before the show animation plays.
    /// </summary>
    protected   Vector3             m_scale         = Vector3.one;

    /// <summary>
    /// The required "element" child. Its direct children become render nodes, except the "effect"
    /// child.
    /// </summary>
    protected   GameObject          elementObj;

    protected   Transform           effectRoot;

    /// <summary>
    /// Desired active state. It can be set before the object exists and is applied in InitBuild.
    /// </summary>
    protected   bool                visible         = true;

    /// <summary>
    /// Set on click and cleared by ClickActionCallback, so clicks are ignored until the proxy
    /// reports the click handling done.
    /// </summary>
    protected   bool                isClickAnim;
    /// <summary>
    /// Actions queued before the object is ready. ExcuteBuildAction drains them once the object
    /// exists.
    /// </summary>
    protected   SQueue<BuildActionData>             buildActions = new SQueue<BuildActionData>();
    protected   List<BuildComponentBase>            components   = new List<BuildComponentBase>();

    /// <summary>
    /// Components added while no object existed. Created on demand and emptied after InitBuild
    /// starts them.
    /// </summary>
    private     List<BuildComponentBase>            waitForComponentArray;

    private     BuildItemEntity                     m_parentEntity;
    private     Transform                           anchor;
    /// <summary>
    /// Looks up a child named "anchor" once and caches it, falling back to the root transform when
    /// there is none. Returns null while no object is loaded.
    /// </summary>
    public      Transform                           Anchor
    {
        get
        {
            if (null == transform)
            {
                return null;
            }

            if (null == anchor)
            {
                anchor = transform.Find("anchor");
            }

            anchor = anchor ? anchor : transform;

            return anchor;
        }
    }
    private     bool                                m_isInit;
    public bool IsInit
    {
        get
        {
            return m_isInit;
        }
    }
    public RoomEntity roomEntity
    {
        get
        {
            return m_roomEntity;
        }
    }

    public GameObject gameObject
    {
        get
        {
            return m_gameobject;
        }
    }
    public GBuildingItemConfig buildingItemConfig
    {
        get
        {
            return m_itemConfig;
        }
    }

    protected bool          m_hasLock       = true;

    public  bool            isDestoryByParent;

    /// <summary>
    /// 是否延迟设置成可见（此接口为了显示完之后，隐藏层级）
    /// </summary>
    /// <param name="visible"></param>
    public void SetInitVisible(bool visible)
    {
        this.visible = visible;
    }
    public bool Visible
    {
        get
        {
            return this.visible;
        }

        // Related items are updated before the object check, so they follow along even when this
        // item has no object yet. Components hear OnEnable or OnDisable only when an object
        // exists.
        set
        {
            if (visible == value)
            {
                return;
            }
            visible = value;
            if (relationBuildItemEntity != null)
            {
                for (int i = 0; i < relationBuildItemEntity.Count; i++)
                {
                    relationBuildItemEntity[i].Visible = visible;
                }

            }
            if (gameObject == null)
            {
                return;
            }
            gameObject.SetActive(value);

            for (int i = 0; i < components.Count; i++)
            {
                if (visible)
                {
                    components[i].OnEnable();
                }
                else
                {
                    components[i].OnDisable();
                }
            }
        }
    }

    private bool cacheVisible = true;
    /// <summary>
    /// Hiding saves the current Visible value and showing restores it. Only one level is kept:
    /// hiding twice records the already-hidden state, and a later show keeps the item hidden.
    /// </summary>
    public void SetCacheVisible(bool visible)
    {
        if (relationBuildItemEntity != null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].SetCacheVisible(visible);
            }
        }

        if (!visible)
        {
            cacheVisible = Visible;
            Visible = visible;
        }
        else
        {
            Visible = cacheVisible;
        }
    }
    public int itemID
    {
        get
        {
            return m_itemId;
        }
    }

    public int RoomId
    {
        get
        {
            return m_roomId;
        }
    }
    protected Dictionary<UnityEngine.Component, UnityEngine.Color> m_srcColor = new Dictionary<UnityEngine.Component, UnityEngine.Color>();

    /// <summary>
    /// Child items bound to this one. They receive this item's loads, visibility, lock, brightness,
    /// alpha, actions and destruction.
    /// </summary>
    public  List<BuildItemEntity>   relationBuildItemEntity = new List<BuildItemEntity>();
    private List<BuildItemNodeBase> m_nodeArray             = new List<BuildItemNodeBase>();

    public BuildItemEntity(int roomId, int itemId)
    {
        RefreshBuildEntity(roomId, itemId);
    }
    /// <summary>
    /// 设置建筑id
    /// </summary>
    public void RefreshBuildEntity(int roomId, int itemId)
    {
        m_itemId     = itemId;
        m_roomId     = roomId;

        m_itemConfig = GBuildingItemConfig.getG(m_itemId);

        if (m_itemConfig == null)
        {
            Debug.LogError("build item don't exist!!!,  itemId:" + m_itemId.ToString());
            return;
        }

        GBuildingItemGroupConfig groupConfig = GBuildingItemGroupConfig.getG(roomId, m_itemConfig.itemIndex);

        // An item counts as garbage when its config resType is 0. Garbage items ignore long press
        // and double click.
        IsGarbage = m_itemConfig.resType == 0;

        SetResPath(m_itemConfig.resPath);
    }

    /// <summary>
    /// 设置资源加载
    /// </summary>
    public void SetAssetLoader(IBuildAsset buildAsset)
    {
        assetLoader = buildAsset;
    }

    /// <summary>
    /// 设置物体
    /// </summary>
    public void SetGameObject(GameObject obj)
    {
        if (obj != null)
        {
            m_gameobject    = obj;
            transform       = m_gameobject.transform;
            InitBuild();
        }
    }

    /// <summary>
    /// Loads this item and then each related item. Each item initialises on its own when its asset
    /// arrives.
    /// </summary>
    public override void LoadAsset()
    {
        if (m_itemConfig == null)
        {
            return;
        }

        base.LoadAsset();

        if (relationBuildItemEntity != null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].LoadAsset();
            }
        }
    }

    public void CreateBuildItemEntity()
    {
        isClickAnim = false;
    }

    public void SetParentEntity(BuildItemEntity parentEntity)
    {
        m_parentEntity = parentEntity;
    }

    /// <summary>
    /// The index argument is not used: items are appended in call order. Each added item gets this
    /// entity as its parent for long-press checks.
    /// </summary>
    public void AddRelationBuildItem(BuildItemEntity itemEntity, int index)
    {
        if (relationBuildItemEntity == null)
        {
            Debug.LogError("添加绑组出现未知错误:" + itemEntity.itemID);
            return;
        }

        itemEntity.SetParentEntity(this);

        relationBuildItemEntity.Add(itemEntity);
    }

    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        InitBuild();
    }
    public void RefreshEntity()
    {
        InitBuild();
    }
    /// <summary>
    /// 初始化物体
    /// </summary>
    protected virtual void InitBuild()
    {
        if (m_gameobject == null)
        {
            return;
        }

        if (m_roomEntity == null)
        {
            return;
        }

        if (m_isInit)
        {
            return;
        }

        // worldPositionStays is false, so the prefab's local position and scale are kept under the
        // room's item root.
        transform.SetParent(m_roomEntity.ItemRoot, false);

        // Requires an "element" child; without it the .gameObject access throws before any further
        // setup.
        elementObj       = transform.Find("element").gameObject;
        effectRoot       = elementObj.transform.Find("effect");
        m_scale          = transform.localScale;

        m_nodeArray.Clear();
        var elementCount = elementObj.transform.childCount;
        for (int i = 0; i < elementCount; i++)
        {
            var childTransform = elementObj.transform.GetChild(i);

            //特殊节点
            if (childTransform == effectRoot)
                continue;

            var     nodeBase = BuildItemNodeFactory.CreateBuildItemNode(childTransform.gameObject);
            if (nodeBase != null)
            {
                m_nodeArray.Add(nodeBase);
                nodeBase.SetLoadComplete(spineLoadComplete);
            }
        }

        // The lock state stored before loading is applied now that the nodes exist.
        SetUnLock(m_hasLock);

        Singleton<BuildItemProxy>.Instance.SetBuildSpineAnim(this);

        m_gameobject.SetActive(visible);
        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
        // Actions queued while the object was missing run here, after it has been activated with
        // the stored visibility.
        ExcuteBuildAction();

        var exhibitionGroups = m_gameobject.GetComponentsInChildren<BuildItemExhibitionGroup>();
        foreach (var exhibitionGroup in exhibitionGroups)
        {
            exhibitionGroup.SetState(BuildItemExhibitionType.NormalState);
        }

        // Deferred components get OnStart and then OnEnable, in the order they were added.
        if (waitForComponentArray != null)
        {
            for (int i = 0; i < waitForComponentArray.Count; i++)
            {
                waitForComponentArray[i].OnStart();
                waitForComponentArray[i].OnEnable();
            }

            waitForComponentArray.Clear();
        }

        Singleton<BuildNewControl>.Instance.ShowSubMapPop(this);

        // Set last, so any early return above leaves the item uninitialised and a later
        // RefreshEntity or load can try again.
        m_isInit = true;
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        m_isInit = false;
        if (relationBuildItemEntity != null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                // Related items are removed from the room by id unless this item is itself being
                // destroyed by its parent.
                if (m_roomEntity != null && !this.isDestoryByParent)
                {
                    m_roomEntity.RemoveItemEntity(relationBuildItemEntity[i].m_itemId);
                }
                relationBuildItemEntity[i].Destroy();
            }

            relationBuildItemEntity.Clear();
        }

        isDestoryByParent = false;

        m_roomEntity = null;
        m_itemConfig = null;

        buildActions.clear();

        BuildEntityFactory.DeleteBuildEntity(this);
        Singleton<BuildItemAssetManager>.Instance.DeleteBuildItem(itemID);


        for (int i = 0; i < components.Count; i++)
        {
            components[i].OnDestory();
        }

        components.Clear();

        if (waitForComponentArray != null)
        {
            waitForComponentArray.Clear();
        }
      
    }
    /// <summary>
    /// Unloads this loader and each related item's loader depth-first, then runs the normal
    /// Destroy.
    /// </summary>
    public void DestroyImmediate()
    {
        if (assetLoader != null)
        {
            assetLoader.UnLoadAsset();
        }

        if (relationBuildItemEntity != null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].DestroyImmediate();
            }
        }
        Destroy();
    }

    /// <summary>
    /// Frees the object and asset but keeps config, room and related items, so ReLoadBuild can
    /// bring the item back. It does nothing while any component is attached or pending.
    /// </summary>
    public void BlockUnloadAsset()
    {
        if (waitForComponentArray != null)
            return;

        if (components != null && components.Count > 0)
        {
            return;
        }

        if (m_gameobject != null)
        {
            GameObject.DestroyImmediate(m_gameobject);
        }

        if (assetLoader != null)
        {
            assetLoader.UnLoadAsset();
        }

        m_isInit = false;
        Singleton<BuildItemAssetManager>.Instance.DeleteBuildItem(itemID);
    }

    public void SetRoomEntity(RoomEntity roomEntity)
    {
        m_roomEntity = roomEntity;
    }

    public GameObject GetCurrentObject()
    {
        return elementObj;
    }

    /// <summary>
    /// The flag is stored even without an object so InitBuild can apply it later. Locked nodes are
    /// also shown grey.
    /// </summary>
    public void SetUnLock(bool isUnLock)
    {
        m_hasLock = isUnLock;

        if (m_gameobject == null)
        {
            return;
        }

        foreach (var it in m_nodeArray)
        {
            it.SetGray(!m_hasLock);

            it.SetUnLock(isUnLock);
        }


        if (relationBuildItemEntity != null)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].SetUnLock(isUnLock);
            }
        }
    }

    /// <summary>
    /// An empty name toggles the whole effect root. A named effect also activates the root when
    /// shown, but hiding one leaves the root active.
    /// </summary>
    public void SetEffectVisible(bool visible, string effectName)
    {
        if (effectRoot == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(effectName))
        {
            effectRoot.gameObject.SetActive(visible);
            return;
        }

        if (visible)
        {
            effectRoot.gameObject.SetActive(visible);
        }
        var effect = effectRoot.Find(effectName);

        if (effect == null)
        {
            return;
        }

        effect.gameObject.SetActive(visible);
    }

    /// <summary>
    /// OnAwake runs at once. OnStart and OnEnable run now if an object exists, or are deferred to
    /// InitBuild otherwise. OnEnable is called regardless of the current Visible value.
    /// </summary>
    public void AddComponent<T>(T t) where T : BuildComponentBase
    {
        t.OnAwake(this);

        if (m_gameobject == null)
        {
            if (waitForComponentArray == null)
            {
                waitForComponentArray = new List<BuildComponentBase>();
            }

            waitForComponentArray.Add(t);
        }
        else
        {
            t.OnStart();
            t.OnEnable();
        }

        components.Add(t);
    }

    /// <summary>
    /// OnDestory runs before removal. A component not in the list still gets OnDestory.
    /// </summary>
    public void RemoveComponent<T>(T t) where T : BuildComponentBase
    {
        if (t == null)
        {
            return;
        }

        t.OnDestory();
        components.Remove(t);
    }

    public void RemoveComponet<T>(T[] t) where T : BuildComponentBase
    {
        for (int i = 0; i < t.Length; i++)
        {
            if (t[i] != null)
            {
                t[i].OnDestory();
                components.Remove(t[i]);
            }
        }
    }

    /// <summary>
    /// Returns the first match in insertion order, or null when none matches.
    /// </summary>
    public T GetComponent<T>() where T : BuildComponentBase
    {
        for (int i = 0; i < components.Count; i++)
        {
            if (components[i] is T)
            {
                return components[i] as T;
            }
        }

        return default(T);
    }

    public List<T> GetComponents<T>() where T : BuildComponentBase
    {
        List<T> arr = new List<T>();
        for (int i = 0; i < components.Count; i++)
        {
            if (components[i] is T)
            {
                arr.Add(components[i] as T);
            }
        }

        return arr;
    }

    /// <summary>
    /// The same args array is shared with every related item. LockCamera is queued only on this
    /// item, so the camera moves once and not once per child.
    /// </summary>
    public void AddBuildAction(BuildAction action, params object[] args)
    {
        BuildActionData data = new BuildActionData();

        data.action = action;
        data.args   = args;

        buildActions.offer(data);

        if (data.action != BuildAction.LockCamera)
        {
            for (int i = 0; i < relationBuildItemEntity.Count; i++)
            {
                relationBuildItemEntity[i].AddBuildAction(action, args);
            }
        }
    }

    /// <summary>
    /// Related items run their queues first, even if this item has no object. This item's queue
    /// stays intact until an object exists.
    /// </summary>
    public void ExcuteBuildAction()
    {
        for (int i = 0; i < relationBuildItemEntity.Count; i++)
        {
            relationBuildItemEntity[i].ExcuteBuildAction();
        }

        if (m_gameobject == null)
        {
            return;
        }

        BuildActionData data;
        while ((data = buildActions.poll()) != null)
        {
            switch (data.action)
            {
                case BuildAction.PlayShowAnim:
                    // If the object is inactive, the action already taken from the queue is
                    // dropped. The remaining actions stay queued, and actionCompleteCallback is
                    // not called.
                    if (!m_gameobject.activeInHierarchy)
                    {
                        return;
                    }

                    transform.localScale = m_scale;

                    Singleton<BuildAnimControl>.Instance.Play(m_gameobject, m_itemConfig.clickAnimId, true);

                    break;

                case BuildAction.ChangeToHighMat:
                    if (!m_gameobject.activeInHierarchy)
                    {
                        return;
                    }

                    Singleton<BuildItemProxy>.Instance.ChangeSpriteState(this, true);

                    break;

                case BuildAction.LockCamera:
                    // The camera is pulled back along -Z by the height difference divided by tan
                    // 30°. For example, y = 53.3 gives dis = 10 and an offset of about 17.32
                    // units.
                    float dis = Mathf.Abs(transform.position.y - 43.3f);

                    Singleton<CameraMoveControl>.Instance.MoveToTargetPosition(transform.position - dis / Mathf.Tan(30 * Mathf.PI / 180) * Vector3.forward,
                                                                   delegate ()
                                                                   {
														               
                                                                       if (Singleton<CameraMoveControl>.Instance.cameraMove != null)
                                                                       {
																		   // 进入dlc时的镜头移动，可能存在先移动镜头，再加载buyskin界面；
                                                                           if( Singleton<DlcControl>.Instance.isInDlc   &&   !HGameUI.dlcBuySkin.isShow )							
			                                                               {
                                                                               //由于显示购买皮肤界面的过程中会自动移动准大小，所以需要覆盖
			                                                                   Singleton<DlcControl>.Instance.ResetDlcCameraSize();
			                                                                   return ;
			                                                               }                        												   
                                                                           // Reached only outside the DLC case above. Once the
                                                                           // move finishes, the camera size is set to 4.8.
                                                                           Singleton<CameraMoveControl>.Instance.cameraMove.SetCameraSize(4.8f);
																		   
																		   
                                                                       }

                                                                   }
                                                                  );

                    break;
            }
        }
    

        // Runs after the queue is fully drained, and also when the queue was already empty.
        if (actionCompleteCallback != null)
        {
            actionCompleteCallback.Invoke();
        }
    }  

    public void ClearBuildAction()
    {
        buildActions.clear();
    }

    /// <summary>
    /// Passes the touched collider's sibling index to the proxy. ClickActionCallback re-enables
    /// clicking when the proxy calls it.
    /// </summary>
    public virtual void Click(GameObject collider)
    {
        if (isClickAnim)
        {
            return;
        }

        GMainC.audio.playSoundByID(107, true);
        isClickAnim = true;

        int index = collider.transform.GetSiblingIndex();

        Singleton<BuildItemProxy>.Instance.Click(this, collider.transform.gameObject, index, ClickActionCallback);

        if (click != null)
        {
            click.Invoke();
        }
    }

    protected void ClickActionCallback()
    {
        isClickAnim = false;
    }

    public System.Action actionCompleteCallback;

    /// <summary>
    /// The group unlock check uses the parent entity's item index when this item is a related
    /// child. Inside a DLC that check is skipped.
    /// </summary>
    public virtual void StartLongClick(GameObject collider)
    {

        if (Singleton<DecorateControl>.Instance.IsEditMode)
        {
            return;
        }
        BuildItemEntity temp = this;

        if (m_parentEntity != null)
        {
            temp = m_parentEntity;
        }

        // Garbage items, and items in locked groups outside a DLC, do not start a long tap.
        if (IsGarbage || (!Singleton<DlcControl>.Instance.isInDlc && !HGameC.player.building.IsGroupUnLock(this.RoomId, temp.m_itemConfig.itemIndex)))
        {
            return;
        }

        // When the tutorial reports this building, the long tap is not started.
        if (HGameC.tutorial.GetGuideBuilding(m_itemConfig))
        {
            return;
        }

        Singleton<BuildItemProxy>.Instance.StartLongTap(temp);

        if (startLongTap != null)
        {
            startLongTap.Invoke();
        }
    }

    public virtual void EndLongClick(GameObject collider)
    {
        if (IsGarbage)
        {
            return;
        }

        if (HGameC.tutorial.GetGuideBuildingClickUp(m_itemConfig))
        {
            return;
        }

        Singleton<BuildItemProxy>.Instance.EndLongTap(this);

        if (endLongTap != null)
        {
            endLongTap.Invoke();
        }
    }

    public virtual void DoubleClick(GameObject collider)
    {
        if (IsGarbage)
        {
            return;
        }

        if (doubleClick != null)
        {
            doubleClick.Invoke();
        }
    }

    public void OnTouchUp(GameObject collider)
    {
    }

    /// <summary>
    /// Applies the value to every render node and recursively to related items. It does nothing
    /// while no object is loaded.
    /// </summary>
    public void SetBrightness(float brightness)
    {
        if (transform == null)
        {
            return;
        }

        foreach (var it in m_nodeArray)
        {
            it.SetBrightness(brightness);
        }

        foreach (var item in relationBuildItemEntity)
        {
            item.SetBrightness(brightness);
        }
    }

    public void SetAlpha(float alpha)
    {
        if (transform == null)
        {
            return;
        }

        foreach (var it in m_nodeArray)
        {
            it.SetAlhpa(alpha, true);
        }

        foreach (var item in relationBuildItemEntity)
        {
            item.SetAlpha(alpha);
        }
    }

    Sequence _scaleSequence;
    private Dictionary<Transform, Vector3> _scaleEndDict = new Dictionary<Transform, Vector3>();
    /// <summary>
    /// Pops each node from zero to 1.2 times its resting scale over 0.2 s, then settles to the
    /// resting scale over 0.1 s. For example, a resting scale of (1,1,1) goes 0 → 1.2 → 1. The
    /// callback fires when the 0.2 s sequence ends, before the settle tweens finish.
    /// </summary>
    public void PlayScaleAni(Action callback)
    {
        if (transform == null || m_nodeArray.Count == 0)
        {
            callback?.Invoke();
            return;
        }

        if (_scaleSequence != null && _scaleSequence.IsPlaying())
        {
            _scaleSequence.Kill();
        }
        _scaleSequence = DOTween.Sequence();
        for (int i = 0; i < m_nodeArray.Count; i++)
        {
            var itemNode = m_nodeArray[i];
            if (itemNode.GetNodeObj == null)
            {
                continue;
            }
            var nodeTransform = itemNode.GetNodeObj.transform;
            Vector3 endScale;
            // The resting scale is recorded once per node and removed after settling. A restart
            // during the animation therefore reuses the true resting scale, not a partly scaled
            // value.
            if (!_scaleEndDict.TryGetValue(nodeTransform, out endScale))
            {
                endScale = nodeTransform.localScale;
                _scaleEndDict[nodeTransform] = endScale;
            }
            itemNode.GetNodeObj.transform.localScale = Vector3.zero;
            _scaleSequence.Join(itemNode.GetNodeObj.transform.DOScale(endScale * 1.2f, 0.2f).OnComplete(() =>
            {
                nodeTransform.DOScale(endScale, 0.1f).OnComplete(() => _scaleEndDict.Remove(nodeTransform));
            }));
        }
        _scaleSequence.OnComplete(() =>
        {
            callback?.Invoke();
        });
        _scaleSequence.OnKill(() =>
        {
            _scaleSequence = null;
        });
    }

    public void PlayClearAnim(Action callback)
    {
        HGameUI.gameOuter.ShowClearBuildingAnim(this, callback);
    }

    public void PlayChangeAnim(Action callback = null)
    {
        HGameUI.gameOuter.ShowChangeBuildingAnim(this, callback);
    }
}

/// <summary>
/// A function building with a level. It replaces normal click handling with level and guide panels
/// and disables long press and double click.
/// </summary>
public class BuildLevelUpItemEntity : BuildItemEntity
{
    int m_level;

    public bool needWaitAnim;

    //是否是建筑货币
    public bool isBuildingCoin
    {
        // True only when a level config exists for this item index and level and its heritageCD is
        // positive.
        get
        {
            GFunctionBuildingLevelUPConfig config = GFunctionBuildingLevelUPConfig.getG(this.buildingItemConfig.itemIndex, m_level);

            return config != null && config.heritageCD > 0;
        }
    }

    public BuildLevelUpItemEntity(int roomId, int itemId) : base(roomId, itemId)
    {

    }
    public void SetLevel(int level)
    {
        m_level = level;
    }

    /// <summary>
    /// After normal setup, shows the level-up tip only for non-garbage items that can claim a
    /// reward, in scene 2 and outside a DLC. The tip stays hidden while needWaitAnim is set.
    /// </summary>
    protected override void InitBuild()
    {
        base.InitBuild();

        if (!IsGarbage)
        {
            if (HGameC.player.functionBuildingLevelUP.IsCanReward(this.buildingItemConfig.itemIndex) && HGameC.scene.isSceneID(2, false) && !Singleton<DlcControl>.Instance.isInDlc)
            {
                HGameUI.sceneTips.RefreshComponent<BuildingLevelUpComponent>(new object[] { this.buildingItemConfig.itemIndex, m_level, this.gameObject });
                HGameUI.sceneTips.SetBuildingLevelUpVisible(this.buildingItemConfig.itemIndex, !needWaitAnim);
            }
        }       
    }

    /// <summary>
    /// Does not invoke the inherited click event, so components subscribed to click are not
    /// notified for this type.
    /// </summary>
    public override void Click(GameObject collider)
    {
        if (isClickAnim)
            return;

        GMainC.audio.playSoundByID(107, true);
        isClickAnim = true;

        int index = collider.transform.GetSiblingIndex();

        Singleton<BuildItemProxy>.Instance.Click(this, collider.transform.gameObject, index, ClickActionCallback);

        //埋点
        GamePlus.Analysis.EventTracker.Instance().Add("buildingID", m_itemConfig.itemIndex).Add("building_LevelId", m_level).LogEvent("building_click");
        
        GamePlus.Analysis.EventTracker.Instance().Add("building_id", m_itemConfig.itemIndex).Add("building_level", m_level).LogEventThinkData("building_click");

        // Garbage or level 0 and below opens the guide if one is configured, or otherwise shows a
        // locked tip. Other items open the building panel.
        if (IsGarbage || m_level <= 0)
        {
            if (GFunctionBuildingGuideConfig.getG(m_itemConfig.itemIndex) != null)
            {
                HGameUI.functionBuildingGuide.Open(false, m_itemConfig.itemIndex, m_level);
            }
            else
            {
                HGameUI.getTips().showText(GTextEnum.BuildingLevelUp_lock);
            }
        }
        else
        {
            HGameUI.buildClass.Open(false, m_itemConfig.itemIndex, m_level);
        }
    }

    public override void StartLongClick(GameObject collider)
    {
    }
    public override void EndLongClick(GameObject collider)
    {
    }

    public override void DoubleClick(GameObject collider)
    {
    }

    /// <summary>
    /// The scene tip is removed while buildingItemConfig is still set, because base.Destroy clears
    /// it.
    /// </summary>
    public override void Destroy()
    {
        HGameUI.sceneTips.RemoveBuildingLevelUp(buildingItemConfig.itemIndex);

        base.Destroy();
    }
}

public class BuildLevelUpRoomEntity : RoomEntity
{
    public BuildLevelUpRoomEntity(int roomId) : base(roomId)
    {

    }
    /// <summary>
    /// Loads no items, unlike AdventureRoomEntity.
    /// </summary>
    public override void StartLoadItem()
    {
    }
}

/// <summary>
/// Marks a building as part of an adventure. It hooks the item's click event for its lifetime and
/// refreshes the adventure tip on start.
/// </summary>
public class BuildAdventureComponent : BuildComponentBase
{
    public GAdventureItemConfig Config;

    /// <summary>
    /// Subscribes in OnAwake and unsubscribes in OnDestory, so the handler is attached exactly
    /// while the component belongs to an item.
    /// </summary>
    public override void OnAwake(BuildItemEntity bu)
    {
        base.OnAwake(bu);

        buildItem.click += FunctionClick;
    }

    public override void OnDestory()
    {
        base.OnDestory();
        buildItem.click -= FunctionClick;
    }

    public override void OnStart()
    {
        base.OnStart();
        SetPopItemActive();
    }

    /// <summary>
    /// Skips the refresh when the item has no object, and outside an adventure.
    /// </summary>
    public void SetPopItemActive()
    {
        if (null == buildItem.transform)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            HGameUI.sceneTips.RefreshComponent<AdventureTipsComponent>(new object[] { buildItem });
        }
    }

    public void SetData(GAdventureItemConfig config)
    {
        Config = config;
    }

    private void FunctionClick()
    {
    }
}

public class BuildBranchTaskComponent : BuildComponentBase
{
    private int _npcId;
    /// <summary>
    /// RoomId reads and writes the same field that SetData fills with npcId.
    /// </summary>
    public int RoomId
    {
        get { return _npcId; }
        set { _npcId = value; }
    }

    private int _chapterId;
    public int ChapterId
    {
        get { return _chapterId; }
        set { _chapterId = value; }
    }

    public override void OnAwake(BuildItemEntity bu)
    {
        base.OnAwake(bu);

        buildItem.click += FunctionClick;
    }

    public override void OnDestory()
    {
        base.OnDestory();
        buildItem.click -= FunctionClick;
    }

    /// <summary>
    /// The branch-task tip is refreshed only outside a DLC and outside an adventure.
    /// </summary>
    public override void OnStart()
    {
        base.OnStart();

        if (Singleton<DlcControl>.Instance.isInDlc)
        {
            return;
        }

        if (Singleton<AdventureControl>.Instance.IsInAdventure)
        {
            return;
        }

        HGameUI.sceneTips.RefreshComponent<BranchTaskTipsComponent>(null);
    }

    private void FunctionClick()
    {
        
    }

    public void SetData(int npcId, int chapterId)
    {
        _npcId = npcId;
        _chapterId = chapterId;
    }
}

/// <summary>
/// Lifecycle set by BuildItemEntity: OnAwake when added, and OnStart then OnEnable once an object
/// exists. Visible changes trigger OnEnable or OnDisable, and removal or destruction triggers
/// OnDestory.
/// </summary>
public abstract class BuildComponentBase
{
    protected BuildItemEntity buildItem;

    public virtual void OnAwake(BuildItemEntity bu) { buildItem = bu; }
    public virtual void OnStart()   {   }
    public virtual void OnEnable()  {   }
    public virtual void OnDisable() {   }
    public virtual void OnDestory() {   }
    public virtual void OnUpdate() {    }

}
