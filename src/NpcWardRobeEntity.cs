/*
 * Shows a hero model for wardrobe display under a given parent, with a skin entity that loads and
 * swaps outfits and accessories. After the asset loads, movement components are stripped and
 * animation is set up from the hero config. The model is then placed, registered for building
 * input, and a pending show callback fires. Rotation helpers turn it directly or with tweens, and
 * StartReplaceAsset sets up a replacement object the same way while keeping the old object's
 * place.
 */
using UnityEngine;
using System;
using DG.Tweening;
using EngineCore;


public class NpcWardRobeEntity : BuildEntityBase, IBuildingEvent
{
    public GameObject gameobject { get { return m_gameobject; } }
    //外观
    private GNPCCharaterConfig m_charaterConfig;
    private Transform m_parentTran;

    protected ModelAnimator m_animation;
    protected NpcAnimation m_npcAnimation;

    public HeroSkinEntity skinEntity;
    private Action<int, GameObject> showModelAction;

    /// <summary>
    /// Config id of the hero, available from construction, before the model loads.
    /// </summary>
    public int HeroId { get { return m_charaterConfig.id; } }

    /// <summary>
    /// The resource path starts from the config's resId. A special skin replaces it outright and
    /// skips skin loading; otherwise, with isInit, the default skin is set up and loaded.
    /// </summary>
    public NpcWardRobeEntity(int npcId, Transform parentTran, bool isInit = true)
    {
        m_parentTran = parentTran;
        m_charaterConfig = GNPCCharaterConfig.getG(npcId);
        skinEntity = new HeroSkinEntity(m_charaterConfig.id, this);
        SetResPath(GResBaseInfoConfig.getG(m_charaterConfig.resId).resPath);
        string specialSkin = skinEntity.GetSpecialSkin();
        if (!string.IsNullOrEmpty(specialSkin))
        {
            SetResPath(specialSkin);
        }
        else
        {
            if (isInit)
            {
                skinEntity.InitDefaultSkin();
                skinEntity.LoadSkin();
            }
        }
    }

    /// <summary>
    /// Layer applied in StartReplaceAsset, which InitLayer changes.
    /// </summary>
    private string _layer = "Hero";

    /// <summary>
    /// 暂时用于UI展厅 or other
    /// </summary>
    /// <param name="layer"></param>
    public void InitLayer(string layer)
    {
        _layer = layer;
    }

    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        //英雄UI模型
        RemoveComponent<UnityEngine.AI.NavMeshAgent>(m_gameobject);
        RemoveComponent<CharacterController>(m_gameobject);
        skinEntity.SetGameObject(m_gameobject);
        m_animation = GameObjectUtil.GetOrAddComponent<ModelAnimator>(m_gameobject);
        m_npcAnimation = new NpcAnimation(m_animation);
        m_npcAnimation.SetNormalAnimation(m_charaterConfig.runAnimName, m_charaterConfig.idleAnimName);
        transform.SetParent(m_parentTran, false);
        // Lowered by half the configured height plus 0.1 (wardRobeHeigh 2 puts it at y = -1.1) and
        // turned 180 degrees about Y.
        Vector3 endPos = -Vector3.up * (m_charaterConfig.wardRobeHeigh / 2 + 0.1f);
        transform.localPosition = endPos;
        transform.localRotation = Quaternion.Euler(Vector3.up * 180);
        // Applies any visibility set before the load finished.
        m_gameobject.SetActive(m_visible);
        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);

        // A show request made before loading is answered here. This call does not clear the stored
        // callback.
        if (showModelAction != null)
        {
            showModelAction(HeroId, m_gameobject);
        }
    }


    private bool m_visible = true;

    public override void Destroy()
    {
        Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
        if (m_npcAnimation != null)
            m_npcAnimation.Clear();
        skinEntity.Destory();
        base.Destroy();
    }

    /// <summary>
    /// Removes a component of type T from obj if one is present, using DestroyImmediate so it is
    /// gone before the next line runs.
    /// </summary>
    private void RemoveComponent<T>(GameObject obj) where T : Component
    {
        T temp = obj.GetComponent<T>();
        if (temp != null)
            UnityEngine.Object.DestroyImmediate(temp);
    }

    public void SetVisible(bool visible)
    {
        m_visible = visible;
        if (m_gameobject != null)
            m_gameobject.SetActive(m_visible);
    }

    //设置外观
    public void TryShowModel(Action<int, GameObject> callback)
    {
        // Answers at once when the model exists. Otherwise it keeps only this callback, replacing
        // any earlier one, until LoadComplete.
        if (m_gameobject != null)
        {
            if (callback != null)
            {
                callback(HeroId, m_gameobject);
            }
        }
        else
        {
            showModelAction = callback;
        }

    }

    public void CancelShowModel()
    {
        showModelAction = null;
    }

    public void SetWardrobeId(int wardrobeId, bool isPutOn = true)
    {
        skinEntity.SetWardrobeId(wardrobeId, isPutOn);
    }


    public void SetAccessory(int wardrobeId, bool isWear)
    {
        skinEntity.SetAccessory(wardrobeId, isWear);
    }

    public void LoadSkin()
    {
        skinEntity.LoadSkin();
    }

    public void ResetDefaultSkin()
    {
        // Keeps a special skin in place by resetting to the default only when none is set, and
        // reloads the skin either way. LoadDefaultSkin resets unconditionally.
        if (string.IsNullOrEmpty(skinEntity.GetSpecialSkin()))
        {
            skinEntity.InitDefaultSkin();
        }
        skinEntity.LoadSkin();
    }


    public void LoadDefaultSkin()
    {
        skinEntity.InitDefaultSkin();
        skinEntity.LoadSkin();
    }
    /// <summary>
    /// 角色的朝向
    /// </summary>
    public void ResetHeroRotation()
    {
        if (transform == null)
        {
            return;
        }
        transform.rotation = Quaternion.Euler(Vector3.zero + Vector3.up * 180f);
    }

    /// <summary>
    /// Turns about Y by -0.1 degree per unit, so delta 50 turns it -5 degrees.
    /// </summary>
    public void Rotate(float delta)
    {
        if (transform == null)
        {
            return;
        }
        transform.Rotate(-Vector3.up * delta * 0.1f);
    }


    /// <summary>
    /// 自旋转
    /// </summary>
    /// <param name="delta"></param>
    public void RotateLerp(float delta)
    {
        if (transform == null)
        {
            return;
        }
        // Kills earlier tweens so that only this loop runs. Each loop turns 360 times delta
        // degrees over 2 seconds, linearly and without end.
        StopRotateLerp();
        transform.DOLocalRotate(transform.eulerAngles + Vector3.up * 360 * delta, 2, RotateMode.FastBeyond360).SetEase(Ease.Linear).SetLoops(-1);
    }

    public void StopRotateLerp()
    {
        transform.DOKill();
    }

    private void SelfRotate(float d)
    {
        transform.DOLocalRotate(transform.eulerAngles - Vector3.up * d * 180, 2).SetEase(Ease.Linear).onComplete = () =>
        {
            transform.DOLocalRotate(-Vector3.up * d * 180, 2).SetEase(Ease.Linear).onComplete = () =>
            {
                SelfRotate(d);
            };
        };
    }

    public void Rotate(Vector3 rotation)
    {
        if (transform == null)
        {
            return;
        }
        // Duration is the shortest Y difference at 500 degrees per second, so 90 degrees takes
        // 0.18 seconds.
        float time = Math.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, rotation.y)) / 500.0f;
        transform.DORotate(rotation, time);
    }

    /// <summary>
    /// Prepares the replacement like a fresh load, moves it to the old object's parent and world
    /// pose, and points the skin and animation at it.
    /// </summary>
    protected override void StartReplaceAsset(GameObject oldObj, GameObject newObj)
    {
        RemoveComponent<UnityEngine.AI.NavMeshAgent>(newObj);
        RemoveComponent<CharacterController>(newObj);
        m_animation = GameObjectUtil.GetOrAddComponent<ModelAnimator>(newObj);
        GGameUtils.SetLayer(newObj, LayerMask.NameToLayer(_layer), false);
        newObj.transform.SetParent(oldObj.transform.parent, false);
        newObj.transform.SetPositionAndRotation(oldObj.transform.position, oldObj.transform.rotation);
        skinEntity.SetGameObject(newObj);
        m_npcAnimation.RefreshAnimation(m_animation);
    }

    public GameObject GetCurrentObject()
    {
        return m_gameobject;
    }

    public void Click(GameObject collider)
    {

    }

    public void StartLongClick(GameObject collider)
    {

    }

    public void EndLongClick(GameObject collider)
    {
    }

    public void DoubleClick(GameObject collider)
    {

    }

    public void OnTouchUp(GameObject collider)
    {

    }

    public NpcAnimation GetNpcAnimation()
    {
        return m_npcAnimation;
    }
}
