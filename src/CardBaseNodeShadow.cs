/*
 * Drives a card's drop shadow by animating shader properties on a per-card copy of a shadow
 * material, and in some motions the card's scale and the shadow rect size as well. doInit must run
 * first, because it resolves the scene, the owning node and the Image that all later calls write
 * to. Each motion tweens one captured float offset up to a peak and back to zero, and derives
 * _Vector, _ShadowAlpha and any sizes from it inside the same callback. Every method checks
 * GGlobal.isOpenCardShadow, and when it is off only moveDesktopToHandStart still changes the
 * card's scale.
 */
using DG.Tweening;
using Game;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;

public class CardBaseNodeShadow {
    /// <summary>
    /// Per-card copy of the loaded shadow material, so setting _Vector or _ShadowAlpha on one card
    /// leaves other cards alone; it stays null when shadows are off, and dispose destroys it.
    /// </summary>
    Material shadowMat;
    protected Image _shadowImage;

    CardSceneBase _scene;
    CardBaseNode _cardBaseNode;

    /// <summary>
    /// Bounds for the shadow alpha; the tweens move linearly between them, with a larger offset
    /// giving a lower alpha.
    /// </summary>
    float maxShadowAlpha = 0.5f;
    float minShadowAlpha = 0.2f;
 
    /// <summary>
    /// _animTransform must carry an Image, since every later call writes to _shadowImage. The
    /// offset is zeroed right after the copy is assigned, so a new card starts with no shadow
    /// displacement.
    /// </summary>
    public void doInit(CardBaseNode cardBaseNode, Transform _animTransform) {
        _scene = HGameC.card.GetCardSceneBase();
        _cardBaseNode = cardBaseNode;
        _shadowImage = _animTransform.GetComponent<Image>();

        if (GGlobal.isOpenCardShadow) {
            Material mat = LoadControl.getResource(GGlobal.cardShadowMat) as Material;
            shadowMat = new Material(mat);
            _shadowImage.material = shadowMat;
            _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), Vector4.zero);
                
            setShadowEnable(true);
        } else {
            setShadowEnable(false);
        }
    }

    /// <summary>
    /// Lifts the offset from 0 to 30 over spare2HandRotate1Time, then back to 0 over
    /// spare2HandRotate2Time, starting when the first phase ends. Both tweens share the captured
    /// startshadow, so the second starts from the 30 the first left behind. At offset 15 the alpha
    /// is 0.5 - 15/30 * 0.3 = 0.35, and it reaches 0.2 at the peak.
    /// </summary>
    public virtual void turnSpareToHand() {
        if (GGlobal.isOpenCardShadow) {
            setShadowEnable(true);

            float startshadow = 0;
            Sequence jumpSequence = DOTween.Sequence();

            jumpSequence.Insert(0, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 30 * (maxShadowAlpha - minShadowAlpha));
            }, 30, MonoSingleton<CardParams>.Instance.spare2HandRotate1Time).SetEase(Ease.Linear));


            jumpSequence.Insert(0 + MonoSingleton<CardParams>.Instance.spare2HandRotate1Time, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 30 * (maxShadowAlpha - minShadowAlpha));
            }, 0, MonoSingleton<CardParams>.Instance.spare2HandRotate2Time).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Same rise and fall as turnSpareToHand with the two durations swapped, and it does not enable
    /// the image first.
    /// </summary>
    public virtual void turnHandToSpare() {
        if (GGlobal.isOpenCardShadow) {
            float startshadow = 0;
            Sequence jumpSequence = DOTween.Sequence();

            jumpSequence.Insert(0, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 30 * (maxShadowAlpha - minShadowAlpha));
            }, 30, MonoSingleton<CardParams>.Instance.spare2HandRotate2Time).SetEase(Ease.Linear));

            jumpSequence.Insert(0 + MonoSingleton<CardParams>.Instance.spare2HandRotate2Time, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 30 * (maxShadowAlpha - minShadowAlpha));
            }, 0, MonoSingleton<CardParams>.Instance.spare2HandRotate1Time).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Adds its tweens to the caller's sequence, ty1 for the rise to 50 and ty2 for the fall, so
    /// the caller controls playback. If desktopScale / handScale is 0.8, the card scale is 0.8 at
    /// the start, 0.84 at offset 25 and 0.88 at the peak, then runs to 1 as the offset falls.
    /// </summary>
    public virtual void moveDesktopToHandStart(Sequence moveDeskHandSequence, float ty1, float ty2) {
        float starScale = _scene.desktopScale / _scene.handScale;
        float endScale = 1f;
        float midScale = starScale * 1.1f;

        if (GGlobal.isOpenCardShadow) {
            setShadowEnable(true);

            float startshadow = 0;
            moveDeskHandSequence.Insert(0, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * (1 + 0.3f * startshadow / 50);
                float newScale = (midScale - starScale) * startshadow / 50 + starScale;
                _cardBaseNode.transform.localScale = Vector3.one * newScale;

                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 50 * (maxShadowAlpha - minShadowAlpha));
            }, 50, ty1).SetEase(Ease.Linear));

            moveDeskHandSequence.Insert(ty1, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * (1 + 0.3f * startshadow / 50);
                // (50 - startshadow) climbs from 0 to 50 as the offset falls, so the scale
                // continues from midScale and ends at endScale, and the alpha runs from
                // minShadowAlpha back to maxShadowAlpha.
                float newScale = (endScale - midScale) * (50 - startshadow) / 50 + midScale;
                _cardBaseNode.transform.localScale = Vector3.one * newScale;

                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), minShadowAlpha + (50 - startshadow) / 50 * (maxShadowAlpha - minShadowAlpha));
            }, 0, ty2).SetEase(Ease.Linear));
        } else {
            // With shadows off only the scale curve is kept, using DOScale from the card's current
            // scale on the same ty1 and ty2 timing.
            moveDeskHandSequence.Insert(0, _cardBaseNode.transform.DOScale(midScale, ty1).SetEase(Ease.Linear));
            moveDeskHandSequence.Insert(ty1, _cardBaseNode.transform.DOScale(endScale, ty2).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// The offset rises to 50 in 0.2 s and falls back in 0.3 s. Here w has the same sign as z, and
    /// neither alpha nor rect size changes.
    /// </summary>
    public virtual void moveHandToDesktopCard() {
        if (GGlobal.isOpenCardShadow) {
            float startshadow = 0;
            Sequence jumpSequence = DOTween.Sequence();

            jumpSequence.Insert(0, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, startshadow));
            }, 50, 0.2f).SetEase(Ease.Linear));

            jumpSequence.Insert(0.2f, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, startshadow));
            }, 0, 0.3f).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Repeats the scale and shadow curve of moveDesktopToHandStart on its own sequence, with fixed
    /// 0.4 s phases; with shadows off the scale does not change either.
    /// </summary>
    public void extraMoveToSpare() {
        if (GGlobal.isOpenCardShadow) {
            float starScale = _scene.desktopScale / _scene.handScale;
            float endScale = 1f;
            float midScale = starScale * 1.1f;

            float startshadow = 0;
            Sequence jumpSequence = DOTween.Sequence();

            jumpSequence.Insert(0, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * (1 + 0.3f * startshadow / 50);
                float newScale = (midScale - starScale) * startshadow / 50 + starScale;
                _cardBaseNode.transform.localScale = Vector3.one * newScale;
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), maxShadowAlpha - startshadow / 50 * (maxShadowAlpha - minShadowAlpha));
            }, 50, 0.4f).SetEase(Ease.Linear));

            jumpSequence.Insert(0.4f, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * (1 + 0.3f * startshadow / 50);
                float newScale = (endScale - midScale) * (50 - startshadow) / 50 + midScale;
                _cardBaseNode.transform.localScale = Vector3.one * newScale;
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), minShadowAlpha + (50 - startshadow) / 50 * (maxShadowAlpha - minShadowAlpha));

            }, 0, 0.4f).SetEase(Ease.Linear));
        }
    }

    /// <summary>
    /// Snaps the shadow to a raised state, then from 40 percent of posTime tweens the offset from
    /// 50 to 0 over the remaining 60 percent. It therefore settles exactly at posTime, with the
    /// rect back at node size, and it plays the caller's sequence itself.
    /// </summary>
    public void playStartAnim(Sequence sequence, float posTime) {
        if (GGlobal.isOpenCardShadow) {
            _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, 70, -50));
            _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), minShadowAlpha);
            (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * 1.3f;

            float startshadow = 50;
            sequence.Insert(posTime * 0.4f, DOTween.To(() => startshadow, x => {
                startshadow = x;
                _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), new Vector4(0, 0, startshadow, -startshadow));
                (_shadowImage.transform as RectTransform).sizeDelta = CardResource.NODE_RECT_SIZE_VECTOR2 * (1 + 0.3f * startshadow / 50);
                _shadowImage.material.SetFloat(Shader.PropertyToID("_ShadowAlpha"), minShadowAlpha + startshadow / 50 * (maxShadowAlpha - minShadowAlpha));
            }, 0, posTime * 0.6f).SetEase(Ease.Linear));

            sequence.Play();
        } else {
            closeShadow();
        }
    }

    public void closeShadow() {
        // The offset is zeroed before the image is hidden, so a later enable does not show an old
        // displacement.
        _shadowImage.material.SetVector(Shader.PropertyToID("_Vector"), Vector4.zero);
        setShadowEnable(false);
    }

    /// <summary>
    /// The global flag takes priority: with shadows off the image is disabled whatever value is
    /// passed.
    /// </summary>
    public void setShadowEnable(bool enable) {
        if (GGlobal.isOpenCardShadow) {
            _shadowImage.enabled = enable;
        } else {
            _shadowImage.enabled = false;
        }
    }

    public void dispose() {
        if (shadowMat != null) {
            GameObject.Destroy(shadowMat);
        }
    }
}
