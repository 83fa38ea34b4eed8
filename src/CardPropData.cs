/*
 * Builds and drives the prop overlay of one card. The constructor instantiates a prefab
 * (PROP_CARD_PREFABS_PATH_S unless another is given) under the card's anim root, can load a
 * background sprite, and initialises the Anim child's skeleton: a UI SkeletonGraphic if present,
 * otherwise a SkeletonAnimation. playSpineAnim switches between the static background and the
 * skeleton, playing clips by index into the name array given at construction. The fade and alpha
 * helpers work only on the SkeletonGraphic form. dispose destroys the overlay object.
 */
using ShineEngine;
using Spine;
using Spine.Unity;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一张牌的皮肤数据，并不是整副牌
/// </summary>
public class CardPropData
{
	public GameObject propGameObj;

	public RectTransform propTrans;

	/// <summary>
	/// Track entry of the last clip started by playSpineAnim.
	/// </summary>
	private TrackEntry _curSpineAnim;

	private string[] _spineAnimClipName;

	private GameObject _skeleGameObj;

	private GameObject _propBgGameObj;

	/// <summary>
	/// Exactly one of the two skeleton fields is used. _skeleAnim2 is set only when the Anim child
	/// has no SkeletonGraphic.
	/// </summary>
	private SkeletonGraphic _skeleAnim;

	private SkeletonAnimation _skeleAnim2;

	private string _skeletonDataAsset;

	/// <summary> 牌背img </summary>
	private ImageLoader _nodeBgImgLoader;

	public GameObject SkeleGameObj
	{
		get
		{
			return _skeleGameObj;
		}
	}

	public CardPropData(Transform animRooTransform, string[] spineAnimClipName, int propSkeleSortOrder = -1, string skeletonDataAsset = "", string cardBgSprite = "", string probName = "")
	{
		_spineAnimClipName = spineAnimClipName;
		_skeletonDataAsset = skeletonDataAsset;
		// An empty prefab path falls back to the default prop prefab.
		if (probName.Equals(""))
		{
			probName = CardResource.PROP_CARD_PREFABS_PATH_S;
		}

		propGameObj = LoadControl.getAsset(probName);
		propGameObj.SetActive(false);
		propTrans = propGameObj.GetComponent<RectTransform>();
		Transform transform = propGameObj.transform;
		transform.SetParent(animRooTransform);
		// The prop is made first sibling, then Collect is moved ahead of it, so the order ends as
		// Collect, prop, then the other children.
		transform.SetAsFirstSibling();
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		animRooTransform.Find("Collect").SetAsFirstSibling();
		_propBgGameObj = transform.Find("CardBg").gameObject;
		_nodeBgImgLoader = _propBgGameObj.GetComponent<ImageLoader>();
		_nodeBgImgLoader.setAutoNativeSize(v: true);
		if (!string.IsNullOrEmpty(cardBgSprite))
		{
			_nodeBgImgLoader.init();
			_nodeBgImgLoader.load(cardBgSprite);
		}
		Transform transform2 = transform.Find("Anim");
		// Anim is scaled down by 0.01. For the SkeletonAnimation form the scale is set back to 1
		// just below.
		transform2.localScale = Vector3.one * 0.01f;
		_skeleGameObj = transform2.gameObject;
		_skeleAnim = transform2.GetComponent<SkeletonGraphic>();
		if (_skeleAnim == null)
		{
			_skeleAnim2 = transform2.GetComponent<SkeletonAnimation>();
			_skeleAnim2.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// With an empty asset path, the skeleton keeps whatever data the prefab already
		// references.
		if (!string.IsNullOrEmpty(_skeletonDataAsset))
		{
			if (_skeleAnim != null)
			{
				_skeleAnim.skeletonDataAsset = (LoadControl.getResource(_skeletonDataAsset) as SkeletonDataAsset);
			}
			else
			{
				_skeleAnim2.skeletonDataAsset = (LoadControl.getResource(_skeletonDataAsset) as SkeletonDataAsset);
			}
		}
		if (_skeleAnim != null)
		{
			_skeleAnim.Initialize(overwrite: true);
		}
		else
		{
			_skeleAnim2.Initialize(overwrite: true);
		}
	}

	/// <summary>
	/// 播放spine动画
	/// </summary>
	/// <param name="inSpintAnimClipIndex">spine动画序列号(对应spineAnimClipName[])</param>
	/// <param name="inIsLoop">是否循环播放</param>
	/// <returns></returns>
	public TrackEntry playSpineAnim(int inSpintAnimClipIndex = -1, bool inIsLoop = false)
	{
		// An index of -1 shows the static background and hides the skeleton, and no clip is
		// started.
		if (-1 == inSpintAnimClipIndex)
		{
			if (_skeleGameObj.activeSelf)
			{
				_skeleGameObj.SetActive(false);
			}
			if (!_propBgGameObj.activeSelf)
			{
				_propBgGameObj.SetActive(true);
			}
			return null;
		}
		if (!_skeleGameObj.activeSelf)
		{
			_skeleGameObj.SetActive(true);
		}
		if (_propBgGameObj.activeSelf)
		{
			_propBgGameObj.SetActive(false);
		}
		if (_skeleAnim != null)
		{
			// The index must be within the clip-name array, or the array access throws.
			_curSpineAnim = _skeleAnim.AnimationState.SetAnimation(0, _spineAnimClipName[inSpintAnimClipIndex], inIsLoop);
		}
		else
		{
			_curSpineAnim = _skeleAnim2.AnimationState.SetAnimation(0, _spineAnimClipName[inSpintAnimClipIndex], inIsLoop);
		}
		return _curSpineAnim;
	}

	public bool skeleAnimAnimationName(string actionName)
	{
		if (_skeleAnim != null)
		{
			// Compares against the initial skin name configured on the component; a null name
			// gives false.
			if (_skeleAnim.initialSkinName == null)
			{
				return false;
			}
			return _skeleAnim.initialSkinName.Equals(actionName);
		}
		if (_skeleAnim2.initialSkinName == null)
		{
			return false;
		}
		return _skeleAnim2.initialSkinName.Equals(actionName);
	}

	/// <summary>
	/// 隐藏道具动画
	/// </summary>
	public void hidePropAnim()
	{
		_propBgGameObj.SetActive(true);
		_skeleGameObj.SetActive(false);
	}

	public void hideAll()
	{
		_propBgGameObj.SetActive(false);
		_skeleGameObj.SetActive(false);
	}

	/// <summary>
	/// 刷新牌背
	/// </summary>
	/// <param name="cardBgSprite">牌背路径</param>
	public void refreshCardBgSprite(string cardBgSprite)
	{
		_nodeBgImgLoader.load(cardBgSprite);
	}

	public Image getBgImage()
	{
		return _nodeBgImgLoader.image;
	}

	/// <summary>
	/// 皮肤执行SkeletonGraphic动画
	/// </summary>
	/// <param name="endValue">alpha　结束数值</param>
	/// <param name="duration">过渡时间</param>
	public void SkeletonGraphicDoColor(float endValue, float duration)
	{
		// A card using the SkeletonAnimation form is not faded.
		if (_skeleAnim != null)
		{
			DG.Tweening.DOTweenModuleUI.DOFade(_skeleAnim, endValue, duration);
		}
	}

	/// <summary>
	/// 设置纹理的透明度
	/// </summary>
	public void SetSkeletonGraphicAlpha(float alpha)
	{
		if (_skeleAnim != null)
		{
			Color color = _skeleAnim.color;
			color = new Color(color.r, color.g, color.b, alpha);
			_skeleAnim.color = color;
		}
	}

	/// <summary>
	/// 释放
	/// </summary>
	public void dispose()
	{
		if (propGameObj != null)
		{
			// The field is nulled after destroying, so a second dispose does nothing.
			UnityEngine.Object.Destroy(propGameObj);
			propGameObj = null;
		}
	}
}
