/*
 * One jam in the storage area. It holds its type, seat index and seat transform, plus an optional
 * pooled GameObject whose child hierarchy supplies a Spine animation and a static image.
 * InitFormArchive sets data only, and the view is bound later. InitFormRuntime binds a GameObject
 * immediately. BindSeat snaps the view into a seat, while UpdateSeat slides it there with a tween.
 * UnBindGameObject restores the view's transform and hands it back, and Reset clears the element
 * for pool reuse.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix
{
    public class JamClearStorageAreaElement
    {
        public int jamType;
        /// <summary>
        /// -1 means no seat. Because UpdateSeat compares against this value, a fresh element always
        /// moves on its first UpdateSeat.
        /// </summary>
        public int sateIndex=-1;
        private JamClearLevelStorageAreaModule.StorageAreaBack clickCallback;
        public Transform sateTransform;
        
        public GameObject gameObject;
        public Transform animTransform;
        public SkeletonGraphic anim;
        private GameObject imageObj;
        private GameObject imageCoverObj;
        
        private Tweener tween;
        
        public void InitFormArchive(int jamType, JamClearLevelStorageAreaModule.StorageAreaBack clickCallback)
        {
            this.jamType = jamType;
            this.clickCallback = clickCallback;
            // Reapplies a seat already recorded. After Reset, sateIndex is -1, so this is skipped.
            if (sateIndex >= 0)
                BindSeat(sateIndex, sateTransform);
        }

        public void InitFormRuntime(int jamType, GameObject jamGameObject, JamClearLevelStorageAreaModule.StorageAreaBack clickCallback)
        {
            this.jamType = jamType;
            this.clickCallback = clickCallback;
            BindGameObject(jamGameObject);
        }
        
        public void Reset()
        {
            // Clears the seat index and view references and stops any tween. jamType and
            // clickCallback are set again by either init method.
            sateIndex = -1;
            gameObject = null;
            animTransform = null;
            anim = null;
            imageObj = null;
            if (tween != null)
                tween.Kill();
            tween = null;
        }

        
        /// <summary>
        /// Expects child 0 to be the animation root, its child 1 to hold a SkeletonGraphic, and its
        /// child 2 to be the image, whose child 1 is the cover. Old listeners are removed first, so
        /// a pooled button does not keep another element's click handler.
        /// </summary>
        public void BindGameObject(GameObject gameObject)
        {
            this.gameObject = gameObject;
            Button btn = gameObject.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(OnClick);
            
            animTransform = gameObject.transform.GetChild(0);
            
            anim = animTransform.GetChild(1).GetComponent<SkeletonGraphic>();
            anim.AnimationState.SetAnimation(0, "idle", true);
            
            imageObj=animTransform.GetChild(2).gameObject;
            imageCoverObj = imageObj.transform.GetChild(1).gameObject;
            imageCoverObj.SetActive(false);

            ChangeViewModule();
        }

        public GameObject UnBindGameObject()
        {
            // Returns null and changes nothing if no view is bound.
            if (gameObject == null)
                return null;
            
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
            
            // Offsets and scale are put back so the next owner of the pooled object starts from
            // neutral values.
            animTransform.localPosition = Vector3.zero;
            animTransform.localEulerAngles = Vector3.zero;
            gameObject.transform.localScale = Vector3.one;
            gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
            var tmp = gameObject;
            
            gameObject = null;
            animTransform = null;
            anim = null;
            
            return tmp;
        }

        
        /// <summary>
        /// The seat is recorded even without a GameObject, and BindGameObject does not place the
        /// view. That is why OnEventUILoaded calls BindSeat again after binding. Passing false to
        /// SetParent keeps local values, and the position is then zeroed, so the view snaps.
        /// </summary>
        public void BindSeat(int sateIndex, Transform sateTransform)
        {
            this.sateIndex = sateIndex;
            this.sateTransform = sateTransform;

            if (gameObject == null)
                return;
            
            gameObject.transform.SetParent(sateTransform,false);
            gameObject.transform.localPosition = Vector3.zero;
        }

        public void UpdateSeat(int sateIndex, Transform sateTransform)
        {
            // Returns early on the same index, so UpdateAllSeat moves only elements whose index
            // changed.
            if(this.sateIndex==sateIndex)
                return;
            
            this.sateIndex = sateIndex;
            this.sateTransform = sateTransform;
            
            // Any running tween is killed so two moves do not fight.
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }

            // Passing true keeps the world position, and the tween then brings the local position
            // to zero, so the jam slides visibly into its seat.
            gameObject.transform.SetParent(sateTransform,true);
             tween =gameObject.transform.DOLocalMove(Vector3.zero,AnimationTimer.JamMoveToStorageArea).OnComplete(()=>
             {
                 anim.AnimationState.SetAnimation(0, "idle", true);
             });
        }

        public void OnClick()
        {
            // Clicks are ignored unless the manager's CheckOnLine returns true.
            if (!(Singleton<JamClearActivityManager>.Instance).CheckOnLine())
                return;
            if(clickCallback!=null)
                clickCallback(this);
        }
        
        public void ChangeViewModule()
        {
            // Exactly one of the Spine animation and the image is shown, chosen by the manager's
            // view-mode flag.
            anim.gameObject.SetActive(!Singleton<JamClearActivityManager>.Instance.GetJamViewModule());
            imageObj.SetActive(Singleton<JamClearActivityManager>.Instance.GetJamViewModule());
        }
    }
}
