/*
 * Tracks and applies a character's wardrobe in four forms: slot pieces combined into one skinned
 * mesh, a full suit whose prefab replaces the model, a pajama suit that combines only some slots,
 * and accessories mounted as separate node entities. Setters such as SetWardrobeId change state
 * only (currentSKinIds, m_suitSkinId, m_pajamasSkinId, _curWardrobeIds), and LoadSkin must run
 * afterwards to swap the prefab or start loading meshes. Loaded meshes go into collectMesh by slot
 * and are cached by wardrobe id. TryCombineSkin runs after each mesh arrives and after
 * SetGameObject, and combines only once every needed slot is filled and a GameObject is present.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using ShineEngine;

/// <summary>
/// 皮肤 entity
/// </summary>
public class HeroSkinEntity
{
	private SkinnedMeshRenderer m_renderer;
	private GameObject gameObject;
	/// <summary>
	/// Accessory worn for each wardrobe kind, with 0 meaning none; nodes for these are mounted by
	/// RefreshSkin, not when the map changes.
	/// </summary>
	private IntIntMap _curWardrobeIds;
	/// <summary>
	/// Keyed by wardrobe item id; entries stay until ClearCacheSkinned or Destory unloads them.
	/// </summary>
	private Dictionary<int, SkinnedMeshRenderer> cacheSkinned = new Dictionary<int, SkinnedMeshRenderer>(); //缓存
	private GNPCCharaterConfig charaterConfig;
	/// <summary>
	/// Order of the default pieces defines the slot order shared by currentSKinIds and collectMesh,
	/// and each slot's type is read from its default piece.
	/// </summary>
	public int[] _defaultSkins;
	private int heroId;
	private BuildEntityBase charaterEntity;
	/// <summary>
	/// Suit in use, or -1; while positive the model prefab is the suit itself and mesh combining is
	/// skipped.
	/// </summary>
	private int m_suitSkinId = -1;
	/// <summary>
	/// Pajama suit in use, or -1; while positive only the Head, Upper and Shange slots are
	/// combined.
	/// </summary>
	private int m_pajamasSkinId = -1;
	/// <summary>
	/// Set when a suit is dropped so the next LoadSkin reloads the base model before refreshing
	/// slots.
	/// </summary>
	private bool m_needRevertModel;
	private Dictionary<int, NpcNodeEntity> m_nodeEntity = new Dictionary<int, NpcNodeEntity>();
	/// <summary>
	/// Mesh per slot, filled as resources arrive; any null slot that is needed holds back
	/// combining.
	/// </summary>
	private SkinnedMeshRenderer[] collectMesh;
	private int m_collectIndex;
	/// <summary>
	/// Fade started by SetVisible, killed before a new fade begins.
	/// </summary>
	private Tweener tweener;

	public HeroSkinEntity(int heroId, BuildEntityBase charaterEntity)
	{
		charaterConfig = GNPCCharaterConfig.getG(heroId);

		_defaultSkins = charaterConfig.defaultSkin;

		this.charaterEntity = charaterEntity;

		// Slot ids start at 0 and collectMesh gets the same length, so slot i always matches
		// defaultSkin[i].
		currentSKinIds = new int[_defaultSkins.Length];
		_curWardrobeIds = new IntIntMap();

		collectMesh = new SkinnedMeshRenderer[_defaultSkins.Length];
	}

	/// <summary>
	/// Called with each newly loaded or replaced model; the combine attempt covers meshes that
	/// finished loading before the object existed.
	/// </summary>
	public void SetGameObject(GameObject gameObject)
	{
		m_renderer = gameObject.transform.GetComponentInChildren<SkinnedMeshRenderer>();
		this.gameObject = gameObject;
		TryCombineSkin();
	}

	/// <summary>
	/// Looks up the suit equipped for this character; when found and no hotfix is requested,
	/// records m_suitSkinId and returns its resource path, otherwise returns an empty string so the
	/// caller keeps the base model.
	/// </summary>
	public string GetSpecialSkin()
	{
		IntObjectMap<IntIntMap> partMap = HGameC.player.wardrobe.getHPartData().currentEquipMap;
		if (partMap.contains(charaterConfig.id))
		{
			IntIntMap currentIdMap = partMap.get(charaterConfig.id);
			if (currentIdMap.contains((int)WardrobeEquipKind.Suit))
			{
				int wardrobeId = currentIdMap.get((int)WardrobeEquipKind.Suit);
				GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());
				if (CheckNeedHotfixSpecialSkin(config.bundleHotfixInfoID))
				{
					return string.Empty;
				}
				m_suitSkinId = config.id;
				return config.resPath;
			}			
		}
		return string.Empty;
	}

	/// <summary>
	/// Applies every equipped wardrobe id; if any piece needs a hotfix bundle, the list is fetched
	/// again with the second argument true and that list is applied instead.
	/// </summary>
	public void InitDefaultSkin()
	{
		IntList skinIds = HGameC.player.wardrobe.GetEquipWardrobeIds(charaterConfig.id, false);
		if(CheckNeedHotfixSkin(skinIds))
		{
			skinIds = HGameC.player.wardrobe.GetEquipWardrobeIds(charaterConfig.id, true);
		}
		skinIds.forEach((wardrobeId) =>
		{
			SetWardrobeId(wardrobeId);
		});
	}

	/// <summary>
	/// 设置皮肤
	/// </summary>
	/// <param name="wardrobeId"></param>
	/// <param name="isPutOn">demo表情需要 true:穿上 false:卸下</param>
	public void SetWardrobeId(int wardrobeId, bool isPutOn = true)
	{
		// Accessory kinds go to the accessory map; every other kind is a slot piece, a suit or a
		// pajama suit.
		if (GWardrobeKindConfig.getG(GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole()).type).isAccessory)
		{
			SetAccessory(wardrobeId, isPutOn);
		}
		else
		{
			SetSkinId(wardrobeId);
		}
	}

	/// <summary>
	/// Updates state only; the change shows on the next LoadSkin.
	/// </summary>
	public void SetSkinId(int skinId)
	{
		var config = GWardrobeItemConfig.GetGToB(skinId, HGameC.player.hrole.IsUseNewRole());
		if(config == null)
		{
			Ctrl.errorLog("皮肤不存在,GWardrobeItemConfig id:" + skinId);
			return;
		}
		// A piece with isShow false is swapped for the character's default piece of the same type,
		// e.g. a hidden Upper piece becomes the default Upper id.
		if(!config.isShow && charaterConfig != null)
		{
			for(int i= 0; i < charaterConfig.defaultSkin.Length; i++)
			{
				var skin = GWardrobeItemConfig.GetGToB(charaterConfig.defaultSkin[i], HGameC.player.hrole.IsUseNewRole());
				if(skin != null && skin.type == config.type)
				{
					skinId = skin.id;
					config = GWardrobeItemConfig.GetGToB(skinId, HGameC.player.hrole.IsUseNewRole());
					if(config == null)
					{
						Ctrl.errorLog("皮肤不存在,GWardrobeItemConfig id:" + skinId);
						return;
					}
					break;
				}
			}
		}

		// A non-suit piece ends any worn suit first, which reapplies equipped pieces and flags the
		// model for reverting; m_suitSkinId is cleared before that, so the nested calls find no
		// suit.
		if (config.type != (int)WardrobeEquipKind.Suit)
		{
			CheckCurrentIsSuit();
		}

		if (config.type == (int)WardrobeEquipKind.Suit)
		{
			m_suitSkinId = skinId;
			return;
		}
		// The pajama suit takes the Upper slot, strips all accessories and puts the Shange slot
		// back to its default piece.
		if (config.type == (int)WardrobeEquipKind.PjmSuit)
		{
			m_pajamasSkinId = skinId;
			int typeIndex = getSkinTypeIndex((int)WardrobeEquipKind.Upper);
			currentSKinIds[typeIndex] = skinId;
			RemoveAllAccessory();
			typeIndex = getSkinTypeIndex((int)WardrobeEquipKind.Shange);
			currentSKinIds[typeIndex] = _defaultSkins[typeIndex];
			return;
		}
		
		m_pajamasSkinId = -1;
		// getSkinTypeIndex gives 0 for a type with no slot, so the type check against that slot's
		// default piece below is what rejects such a type.
		var index = getSkinTypeIndex(config.type);
		// Returns early when the type has no slot (no default skin of that type) or the same piece
		// is already worn.
		if(currentSKinIds.Length <= index || currentSKinIds[index] == skinId
			|| GWardrobeItemConfig.GetGToB(_defaultSkins[index], HGameC.player.hrole.IsUseNewRole())?.type != config.type)
		{
			return;
		}
		if(currentSKinIds[index] > 0)
		{
			var oldConfig = GWardrobeItemConfig.GetGToB(currentSKinIds[index], HGameC.player.hrole.IsUseNewRole());
		}
		
		currentSKinIds[index] = skinId;
	}

	#region 配饰
	/// <summary>
	/// Unmounts the accessory of the same kind, ends any suit, then records or clears the id; the
	/// new node is mounted only when RefreshSkin runs.
	/// </summary>
	public void SetAccessory(int wardrobeId, bool isPutOn)
	{
		var config = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());
		if (config == null)
		{
			Ctrl.errorLog("皮肤不存在,GWardrobeItemConfig id:" + wardrobeId);
			return;
		}
		
		int curWardrobeId = 0;
		curWardrobeId =  _curWardrobeIds[config.type];
		if (curWardrobeId != 0)//卸载
		{
			GWardrobeItemConfig curConfig = GWardrobeItemConfig.GetGToB(curWardrobeId, HGameC.player.hrole.IsUseNewRole());
			
			RemoveNodeEntity(curConfig.mountId);
		}
		
		CheckCurrentIsSuit();

		if (isPutOn)
		{
			_curWardrobeIds[config.type] = wardrobeId;
		}
		else
		{
			_curWardrobeIds[config.type] = 0;
		}
	}

	private void CheckCurrentIsSuit()
	{
		if (m_suitSkinId > 0)
		{
			m_suitSkinId = -1;
			m_needRevertModel = true;
			//清空套装 回滚 默认的皮肤
			InitDefaultSkin();
		}
	}

	/// <summary>
	/// Sets each worn kind back to 0 and destroys its mounted node.
	/// </summary>
	public void RemoveAllAccessory()
	{
		_curWardrobeIds.forEach((kindId, wardrobeId) =>
		{
			if (wardrobeId > 0)
			{
				_curWardrobeIds.put(kindId, 0);
				
				GWardrobeItemConfig curConfig = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());
				
				RemoveNodeEntity(curConfig.mountId);
			}
		});
	}
	#endregion

	/// <summary>
	/// Returns the slot whose default piece has this type, or 0 when none does; with defaults
	/// [Head, Upper, Shange], Upper gives 1 and an unknown type gives 0.
	/// </summary>
	private int getSkinTypeIndex(int type)
	{
		int index = 0;
		for (int i = 0; i < _defaultSkins.Length; i++)
		{
			if(GWardrobeItemConfig.GetGToB(charaterConfig.defaultSkin[i], HGameC.player.hrole.IsUseNewRole())?.type == type)
			{
				index = i;
				break;
			}
		}
		return index;
	}

	/// <summary>
	/// Setting the index also retries the combine.
	/// </summary>
	private int collectIndex 
	{
		get
		{
			return m_collectIndex;
		}
		set
		{
			m_collectIndex = value;
			TryCombineSkin();
		}
	}

	private int[] currentSKinIds;

	/// <summary>
	/// Applies pending state one of three ways: a suit swaps the prefab and then calls
	/// RefreshSuitSkin, a dropped suit swaps back to the base model and then calls RefreshSkin,
	/// otherwise slot meshes are refreshed on the current model.
	/// </summary>
	public void LoadSkin()
	{
		if(m_suitSkinId > 0)
		{
			//先卸载饰品
			RemoveAllAccessory();
			//重新替换 prefab
			GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(m_suitSkinId, HGameC.player.hrole.IsUseNewRole());
			charaterEntity.ReplaceAsset(config.resPath, RefreshSuitSkin);
			return;
		}

		if(m_needRevertModel)
		{
			m_needRevertModel = false;
			charaterEntity.ReplaceAsset(GResBaseInfoConfig.getG(charaterConfig.resId).resPath, RefreshSkin);
			HGameUI.sceneTips.onRefreshBuildingTask();
			return;
		}
		RefreshSkin();
		
	}

	/// <summary>
	/// 刷新套装
	/// </summary>
	public void RefreshSuitSkin()
	{
		HGameUI.sceneTips.onRefreshBuildingTask();
		OpenOutLine();
	}

	/// <summary>
	/// 刷新皮肤
	/// </summary>
	public void RefreshSkin()
	{
		// A character with no default slots has nothing to combine.
		if(charaterConfig.defaultSkin.Length == 0)
		{
			return;
		}

		// Clearing every slot makes TryCombineSkin wait for all current pieces instead of
		// combining with meshes left from an earlier outfit.
		for (int i = 0; i < collectMesh.Length; i++)
		{
			collectMesh[i] = null;
		}

		for (int i = 0; i < currentSKinIds.Length; i++)
		{
			int skinId = currentSKinIds[i];
			if (cacheSkinned.ContainsKey(skinId))
			{
				collectMesh[i] = cacheSkinned[skinId];
				TryCombineSkin();
			}
			else
			{
				LoadSkinRes(skinId, i);
			}
		}

		//加载饰品结点
		_curWardrobeIds.forEach((kindId, wardrobeId) =>
		{
			// Mounts a node for each worn accessory; LoadNodeEntity skips mount ids already
			// present.
			if (wardrobeId > 0)
			{
				GWardrobeItemConfig curConfig = GWardrobeItemConfig.GetGToB(wardrobeId, HGameC.player.hrole.IsUseNewRole());
				LoadNodeEntity(curConfig.mountId);
			}
		});
	}

	/// <summary>
	/// Loads asynchronously; the mesh is always cached, but it goes into the slot only if the slot
	/// still holds skinId, so a piece changed during the load is not overwritten by the old one.
	/// </summary>
	private void LoadSkinRes(int skinId, int collectionIndex)
	{
		GWardrobeItemConfig skinConfig = GWardrobeItemConfig.GetGToB(skinId, HGameC.player.hrole.IsUseNewRole());
		if(skinConfig == null)
		{
			Ctrl.errorLog("皮肤不存在,GWardrobeItemConfig id:" + skinId);
			return;
		}
		LoadControl.loadOne(skinConfig.resPath, ()=>
		{
			object obj = LoadControl.getResource(skinConfig.resPath);
			if(obj != null)
			{
				SkinnedMeshRenderer meshRenderer = (obj as GameObject).GetComponentInChildren<SkinnedMeshRenderer>();
				if(meshRenderer != null)
				{
					if (currentSKinIds[collectionIndex] == skinId)
					{
						collectMesh[collectionIndex] = meshRenderer;
					}
					if (!cacheSkinned.ContainsKey(skinConfig.id))
					{
						cacheSkinned.Add(skinConfig.id, meshRenderer);
					}
					TryCombineSkin();
				}
			}
		}, -1);
	}

	/// <summary>
	/// 合并皮肤
	/// </summary>
	private void TryCombineSkin()
	{
		// A suit is its own prefab, so nothing is combined.
		if(m_suitSkinId > 0)
		{
			return;
		}
		// Uses only slots whose default piece is Head, Upper or Shange; with five slots of which
		// three match, rendererList has three entries and combining waits until all three meshes
		// are loaded.
		if(m_pajamasSkinId > 0)
		{
			int index = 0;
			SList<int> list = new SList<int>();
			for (int i = 0; i < charaterConfig.defaultSkin.Length; i++)
			{
				if (GWardrobeItemConfig.getG(charaterConfig.defaultSkin[i]).type == (int)WardrobeEquipKind.Head 
				|| GWardrobeItemConfig.getG(charaterConfig.defaultSkin[i]).type == (int)WardrobeEquipKind.Upper
				|| GWardrobeItemConfig.getG(charaterConfig.defaultSkin[i]).type == (int)WardrobeEquipKind.Shange)
				{
					list.add(i);
				}
			}
			var rendererList = new SkinnedMeshRenderer[list.Count];
			for (int i = 0; i < collectMesh.Length; i++)
			{
				if(collectMesh[i]!=null && list.contains(i))
				{
					rendererList[index] = collectMesh[i];
					index++;
				}
			}
			if(index != rendererList.Length || gameObject == null)
			{
				return;
			}
			Singleton<NpcSkinManager>.Instance.CombinSkin(gameObject, gameObject, rendererList, false);
			OpenOutLine();
			return;
		}

		// Otherwise every slot must be filled: with four slots and three meshes loaded, count is 3
		// and it returns.
		var count = 0;
		for (int i = 0; i < collectMesh.Length; i++)
		{
			if(collectMesh[i] != null)
			{
				count ++;
			}
		}
		if(count != collectMesh.Length || gameObject == null)
		{
			return;
		}
		Singleton<NpcSkinManager>.Instance.CombinSkin(gameObject, gameObject, collectMesh, false);
		OpenOutLine();
	}

	/// <summary>
	/// 清空缓存
	/// </summary>
	public void ClearCacheSkinned()
	{
		// Unloads cached pieces not worn in any slot and destroys any node mounted under each such
		// piece's mountId.
		List<int> removeList = new List<int>();
		foreach (KeyValuePair<int, SkinnedMeshRenderer> keyValuePair in cacheSkinned)
		{
			bool remove = true;
			for(int i=0;i<currentSKinIds.Length; i++)
			{
				if(currentSKinIds[i] == keyValuePair.Key)
				{
					remove = false;
					break;
				}
			}
            if (remove)
			{
				removeList.Add(keyValuePair.Key);
			}
		}
		for(int i = 0; i < removeList.Count; i++)
		{
			GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(removeList[i], HGameC.player.hrole.IsUseNewRole());
			RemoveNodeEntity(config.mountId);
			LoadControl.unloadOne(config.resPath);
			cacheSkinned.Remove(removeList[i]);
		}
		removeList.Clear();
	}

	public void Destory()
	{
		// Releases every cached resource and mounted node and forgets accessories; slot ids and
		// suit state are left unchanged.
		foreach (KeyValuePair<int, SkinnedMeshRenderer> keyValuePair in cacheSkinned)
		{
			GWardrobeItemConfig config = GWardrobeItemConfig.GetGToB(keyValuePair.Key, HGameC.player.hrole.IsUseNewRole());
			LoadControl.unloadOne(config.resPath);
		}
		cacheSkinned.Clear();
		foreach (KeyValuePair<int, NpcNodeEntity> keyValuePair in m_nodeEntity)
		{
			keyValuePair.Value.SetVisibleNoAlpha(false);
			keyValuePair.Value.Destroy();
		}
		m_nodeEntity.Clear();
		_curWardrobeIds.clear();
	}

	/// <summary>
	/// Destroys and forgets the node for mountId; an absent id changes nothing.
	/// </summary>
	private void RemoveNodeEntity(int mountId)
	{
		if(m_nodeEntity.ContainsKey(mountId))
		{
			var nodeEntity = m_nodeEntity[mountId];
			nodeEntity.SetVisibleNoAlpha(false);
			nodeEntity.Destroy();			
		}
		m_nodeEntity.Remove(mountId);
	}

	/// <summary>
	/// Loads the suit's resource and logs an error if it cannot be found.
	/// </summary>
	private void LoadSuit(int wardRobeId)
	{
		GWardrobeItemConfig skinConfig = GWardrobeItemConfig.GetGToB(wardRobeId, HGameC.player.hrole.IsUseNewRole());
		LoadControl.loadOne(skinConfig.resPath, () =>
		{
			var prefab = ShineEngine.LoadControl.getResource(skinConfig.resPath);
			if(prefab == null)
			{
				Ctrl.errorLog("不存在套装，id:" + skinConfig.id);
				return;
			}
		}, -1);
	}

	private void LoadNodeEntity(int mountId)
	{
		// A mount id of 0 or less means no node.
		if(mountId > 0 && !m_nodeEntity.ContainsKey(mountId))
		{
			NpcNodeEntity nodeEntity = new NpcNodeEntity(mountId);
			nodeEntity.SetVisibleNoAlpha(true);
			nodeEntity.SetCharaterEntity(charaterEntity);
			nodeEntity.LoadAsset();
			m_nodeEntity.Add(mountId, nodeEntity);
		}
	}

	/// <summary>
	/// 检查是否需要热更皮肤资源
	/// </summary>
	/// <param name="skinIds"></param>
	/// <returns></returns>
	private bool CheckNeedHotfixSkin(IntList skinIds)
	{
		// Only heroes are checked; for each piece with a positive bundle id whose checkDelayHotfix
		// call returns false, the bundle hotfix is requested and the result becomes true.
		if(Singleton<CharaterControl>.Instance.IsHero(charaterConfig.id))
		{
			bool needHotfixSkin = false;
			skinIds.forEach((skinId) => 
				{ 
					var config = GWardrobeItemConfig.GetGToB(skinId, HGameC.player.hrole.IsUseNewRole()); 
					if (config!=null && config.bundleHotfixInfoID > 0 && !GameC.resourceInfo.checkDelayHotfix(config.bundleHotfixInfoID, false))
					{
						Singleton<CharaterControl>.Instance.HotfixSkinBundle(config.bundleHotfixInfoID);
						needHotfixSkin = true;
					}
				}
			);
			return needHotfixSkin;
		}
		return false;
	}

	/// <summary>
	/// Same check for one bundle id; true means the hotfix was requested, so the suit is not used
	/// yet.
	/// </summary>
	private bool CheckNeedHotfixSpecialSkin(int bundleHotfixInfoID)
	{
		if(Singleton<CharaterControl>.Instance.IsHero(charaterConfig.id))
		{
			if (!GameC.resourceInfo.checkDelayHotfix(bundleHotfixInfoID, false))
			{
				Singleton<CharaterControl>.Instance.HotfixSkinBundle(bundleHotfixInfoID);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Fades the _Alpha shader float of all child renderers over 0.3 seconds; the object is
	/// activated before a fade-in and deactivated only after a fade-out completes, then callback
	/// gets the visibility.
	/// </summary>
	public void SetVisible(bool visible, Action<bool> callback = null)
	{
		if(gameObject == null)
		{
			return;
		}
		Renderer[] renderer = gameObject.transform.GetComponentsInChildren<Renderer>();
		float startAlpha = visible ? 0 : 1;
		float endAlpha = visible ? 1 : 0;
		int alphaID = Shader.PropertyToID("_Alpha");

		// Killing the previous fade stops two tweens from writing alpha at once.
		if (tweener != null && tweener.IsActive())
		{
			tweener.Kill();
		}

		if(visible)
		{
			gameObject.SetActive(visible);
		}

		// The local startAlpha is the tweened value: the getter and setter read and write it, and
		// OnUpdate pushes it to the materials.
		tweener = DOTween.To(()=>
		{
			return startAlpha;
		}, (x) =>
		{
			startAlpha = x;
		}, endAlpha, 0.3f).OnUpdate(()=>
		{
			for(int i = 0; i < renderer.Length; i++)
			{
				// A destroyed renderer stops the fade; a killed tween does not run OnComplete, so
				// neither deactivation nor the callback happens.
				if(renderer[i] == null)
				{
					tweener.Kill();
					return;
				}
				renderer[i].sharedMaterial.SetFloat(alphaID, startAlpha);
			}
		}).OnComplete(()=>
		{
			for (int i = 0; i < renderer.Length; i++)
			{
				renderer[i].sharedMaterial.SetFloat(alphaID, endAlpha);
			}
			if(visible == false && gameObject != null)
			{
				gameObject.SetActive(visible);
			}
			if(callback != null)
			{
				callback(visible);
			}
		}).SetAutoKill();
	}

	/// <summary>
	/// Only HeroEnity models get an outline; other entities are ignored.
	/// </summary>
	public void OpenOutLine()
	{
		if(charaterEntity!=null  && charaterEntity is HeroEnity)
		{
			((HeroEnity)charaterEntity).OpenOutLine();
		}
	}
}
