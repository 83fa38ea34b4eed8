/*
 * Shows a character model for a dinner-party scene as a build entity. The constructor picks the
 * base or suit prefab and prepares skins through HeroSkinEntity, LoadComplete sets the loaded
 * object up under a parent transform, and StartReplaceAsset repeats that setup when a suit or base
 * model swap replaces the object. Skin calls are passed to the skin entity, where LoadSkin makes
 * them take effect, and rotation helpers turn the model with DOTween.
 */
using DG.Tweening;
using UnityEngine;
using ShineEngine;
using System;
using UnityEngine.AI;

/// <summary>
/// NPC主实体
/// </summary>
public class NpcDinnerPartyEntity : BuildEntityBase, IBuildingEvent
{
	private GNPCCharaterConfig m_charaterConfig;
	private Transform m_parentTran;
	/// <summary>
	/// 动画Model
	/// </summary>
	protected ModelAnimator m_animation;
	protected NpcAnimation m_npcAnimation;
	public GameObject gameobject
	{
		get { return m_gameobject; }
	}
	/// <summary>
	/// 皮肤资源管理
	/// </summary>
	private HeroSkinEntity skinEntity;

	public int HeroId
	{
		get { return m_charaterConfig.id; }
	}

	private Action<int, GameObject> showModelAction;

	/// <summary>
	/// With a suit equipped its prefab replaces the base path and no slot skins are set up;
	/// otherwise isInit false leaves skin setup to a later LoadDefaultSkin or ResetDefaultSkin.
	/// </summary>
	public NpcDinnerPartyEntity(int npcId, Transform parentTran, bool isInit = true)
	{
		m_parentTran = parentTran;
		m_charaterConfig = GNPCCharaterConfig.getG(npcId);
		skinEntity = new HeroSkinEntity(m_charaterConfig.id, this);
		SetResPath(GResBaseInfoConfig.getGToB(m_charaterConfig.resId, HGameC.player.hrole.IsUseNewRole()).resPath);

		string specialSkin = skinEntity.GetSpecialSkin();
		if(!string.IsNullOrEmpty(specialSkin))
		{
			SetResPath(specialSkin);
			return;
		}
		if (isInit)
		{
			skinEntity.InitDefaultSkin();
			skinEntity.LoadSkin();
		}
	}

	/// <summary>
	/// Stored so visibility set before loading is applied in LoadComplete.
	/// </summary>
	private bool m_visible = true;

	/// <summary>
	/// NPC加载完成
	/// </summary>
	protected override void LoadComplete(UnityEngine.Object obj)
	{
		base.LoadComplete(obj);
		// DestroyImmediate removes these at once, before the animator and parenting below are set
		// up.
		this.RemoveComponent<NavMeshAgent>(m_gameobject);
		this.RemoveComponent<CharacterController>(m_gameobject);

		skinEntity.SetGameObject(m_gameobject);
		m_animation = EngineCore.GameObjectUtil.GetOrAddComponent<ModelAnimator>(m_gameobject);

		m_npcAnimation = new NpcAnimation(m_animation);
		m_npcAnimation.SetNormalAnimation(m_charaterConfig.runAnimName, m_charaterConfig.idleAnimName);

		this.transform.SetParent(m_parentTran, false);
		// Lowers the model by half its wardrobe height plus 0.1, e.g. height 2 gives local y -1.1,
		// and turns it 180 degrees about the up axis.
		this.transform.localPosition = (-Vector3.up * (m_charaterConfig.wardRobeHeigh / 2f + 0.1f));
		this.transform.localRotation = Quaternion.Euler(Vector3.up * 180);

		m_gameobject.SetActive(m_visible);
		
		Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);

		// Runs a callback stored by TryShowModel while the model was still loading.
		showModelAction?.Invoke(HeroId, m_gameobject);
	}

	public override void Destroy()
	{
		Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
		if(m_npcAnimation!=null)
		{
			m_npcAnimation.Clear();
		}
		skinEntity.Destory();

		base.Destroy();
	}

	private void RemoveComponent<T>(GameObject obj) where T : Component
	{
		T rigidbody = obj.GetComponent<T>();
		if (rigidbody != null)
		{
			UnityEngine.Object.DestroyImmediate(rigidbody);
		}
	}

	/// <summary>
	/// 设置是否显示
	/// </summary>
	/// <param name="visible"></param>
	public void SetVisible(bool visible)
	{
		m_visible = visible;
		if (m_gameobject != null)
		{
			m_gameobject.SetActive(m_visible);
		}
	}

	/// <summary>
	/// Only one pending callback is kept; a later call or CancelShowModel replaces it.
	/// </summary>
	public void TryShowModel(Action<int, GameObject> callback)
	{
		if (m_gameobject != null)
		{
			callback?.Invoke(HeroId, m_gameobject);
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


	/// <summary>
	/// 设置皮肤
	/// </summary>
	/// <param name="wardrobeId"></param>
	/// <param name="isPutOn">demo表情需要 true:穿上 false:卸下</param>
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

	/// <summary>
	/// 重置默认皮肤
	/// </summary>
	public void ResetDefaultSkin()
	{
		// GetSpecialSkin also records the suit id, so with a suit equipped LoadSkin swaps to the
		// suit instead of reapplying defaults.
		if(string.IsNullOrEmpty(skinEntity.GetSpecialSkin()))
		{
			skinEntity.InitDefaultSkin();
		}
		skinEntity.LoadSkin();
	}

	/// <summary>
	/// 加载默认皮肤
	/// </summary>
	public void LoadDefaultSkin()
	{
		skinEntity.InitDefaultSkin();
		skinEntity.LoadSkin();
	}

	/// <summary>
	/// 重置朝向
	/// </summary>
	public void ResetHeroRotation()
	{
		if (transform == null)
		{
			return;
		}
		transform.rotation = Quaternion.Euler(Vector3.zero + Vector3.up * 180);
	}

	/// <summary>
	/// 转动
	/// </summary>
	public void Rotate(float delta)
	{
		if (transform == null)
		{
			return;
		}

		// Delta is scaled by 0.1 and negated: a delta of 100 turns -10 degrees about the up axis.
		transform.Rotate(-Vector3.up * delta * 0.1f);
	}

	public void RotateLerp(float delta)
	{
		if (transform == null)
		{
			return;
		}
        StopRotateLerp();
		// Loops forever, adding 360 × delta degrees every 2 seconds; StopRotateLerp kills it along
		// with any other tweens on the transform.
		transform.DOLocalRotate(Vector3.up * 360 * delta, 2, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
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

	/// <summary>
	/// 旋转到指定角度
	/// </summary>
	/// <param name="rotation"></param>
	public void Rotate(Vector3 rotation)
	{
		if (transform == null)
		{
			return;
		}

		// Duration assumes 500 degrees per second over the shortest difference: from 350 to 80
		// degrees DeltaAngle gives 90, so the tween takes 0.18 seconds.
		float time = Math.Abs(Mathf.DeltaAngle(transform.eulerAngles.y, rotation.y)) / 500;
		transform.DORotate(rotation, time);
	}

	/// <summary>
	/// Sets the replacement up as LoadComplete does and gives it the old object's parent and pose,
	/// then rebinds skins and animation; it relies on m_npcAnimation, which LoadComplete creates.
	/// </summary>
	protected override void StartReplaceAsset(GameObject oldObj, GameObject newObj)
	{
		this.RemoveComponent<NavMeshAgent>(newObj);
		this.RemoveComponent<CharacterController>(newObj);
		m_animation = EngineCore.GameObjectUtil.GetOrAddComponent<ModelAnimator>(newObj);

		GGameUtils.SetLayer(newObj, LayerMask.NameToLayer("Hero"), false);

		newObj.transform.SetParent(oldObj.transform.parent, false);
		newObj.transform.SetPositionAndRotation(oldObj.transform.position, oldObj.transform.rotation);
		skinEntity.SetGameObject(newObj);
		m_npcAnimation.RefreshAnimation(m_animation);
	}

	public GameObject GetCurrentObject()
	{
		return m_gameobject;
	}

	/// <summary>
	/// Building event handlers do nothing for this entity.
	/// </summary>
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
}
