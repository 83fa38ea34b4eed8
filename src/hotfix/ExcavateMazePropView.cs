/*
 * Drives the visuals of one prop skill element for three prop types, chosen by the config's
 * propType: 1 for a row clear, 2 for a column clear and 3 for the bomb. A caller first calls the
 * matching Show...Prop. That call loads the prop's Spine asset, plays its intro, then starts the
 * idle animation and calls back. From that callback the caller runs PlayRowEffect,
 * PlayColumnEffect or ShowBoomThreeEffect. The row and column effects share one DOTween sequence
 * field, and Dispose kills it and destroys the element.
 */
using ShineEngine;
using UnityEngine;
using Spine.Unity;
using DG.Tweening;

namespace hotfix {
    public class ExcavateMazePropView
    {
        public GameObject gameObject;
        private UIElement_excavateMazePropSkill _model;

        /// <summary>
        /// Spine animation names: an intro and an idle animation per prop type, plus the bomb's
        /// explosion.
        /// </summary>
        private string rowSpineIn = "heng_in";
        private string rowSpineIdle = "heng";
        private string columnSpineIn = "shu_in";
        private string columnSpineIdle = "shu";
        private string boomSpineIn = "zhadan_in";
        private string boomIdle = "zhadan";
        private string boomSpine = "zhadan_baozha";

        /// <summary>
        /// Holds at most one row or column sequence, and OnKill resets the field to null.
        /// </summary>
        private Sequence _tweenSequence;


        public ExcavateMazePropView(UIElement_excavateMazePropSkill element)
        {
            this._model = element;
            gameObject = this._model.gameObject;
        }

        public void Init()
        {
            HideAll();
        }

        public void ShowRowProp(int id, System.Action cb = null)
        {
            GExcavateMazePropConfig propConfig = GExcavateMazePropConfig.getG(id);
            // A config of another type skips all visuals and calls back at once, so the caller's
            // chain still goes on.
            if (propConfig.propType != 1)
            {
                if (cb != null)
                {
                    cb();
                }
                return;
            }

            // Both fly objects start at their parent's origin before the effect moves them
            // outward.
            _model.rowLeftFly.transform.localPosition = Vector3.zero;
            _model.rowLeftFly.setActive(true);
            _model.rowRightFly.transform.localPosition = Vector3.zero;
            _model.rowRightFly.setActive(true);
            _model.rowClearProp.setActive(true);
            _model.rowEffect.setActive(false);

            _model.rowSpine.setActive(true);
            // The intro plays once. When it completes, the idle animation starts and the callback
            // runs without waiting for the idle animation to end.
            LoadSpine(_model.rowSpine, propConfig.icon, rowSpineIn, false, () => 
            {
                PlaySpine(_model.rowSpine, rowSpineIdle);
                if (cb != null)
                {
                    cb();
                }
            });
        }

        public void PlayRowEffect(Vector3 leftEndPos, Vector3 rightEndPos, float leftDt, float rightDt, System.Action cb = null)
        {
            _model.rowSpine.setActive(false);
            _model.rowEffect.setActive(true);

            // Kills a still-playing sequence first, so it stops moving the fly objects before the
            // new one starts.
            ClearOpenTweener();
            _tweenSequence = DOTween.Sequence();
            Vector3 aa = new Vector3(leftEndPos.x - 5, leftEndPos.y, leftEndPos.z);
            Vector3 bb = new Vector3(rightEndPos.x + 5, rightEndPos.y, rightEndPos.z);
            Vector3 cc = this.gameObject.transform.position;
            float dd = 10f;
            // The targets keep the end cells' y and z but take x from the element's position plus
            // or minus 10. An element at x 3 sends the fly objects to x -7 and 13 over 0.6
            // seconds.
            bb = new Vector3(cc.x + dd, rightEndPos.y, rightEndPos.z);
            aa = new Vector3(cc.x - dd, leftEndPos.y, leftEndPos.z);
            _tweenSequence.Insert(0, _model.rowLeftFly.transform.DOMove(aa, 0.6f));
            _tweenSequence.Insert(0, _model.rowRightFly.transform.DOMove(bb, 0.6f));
            // Runs only on completion, because DOTween's Kill does not complete a sequence by
            // default.
            _tweenSequence.OnComplete(() =>
            {
                _model.rowClearProp.setActive(false);
                if (cb != null)
                {
                    cb();
                }
            });
            // DOTween also kills a sequence after it completes by default, so both paths leave the
            // field null.
            _tweenSequence.OnKill(() =>
            {
                _tweenSequence = null;
            });
        }

        public void ShowColumnProp(int id, System.Action cb = null)
        {
            GExcavateMazePropConfig propConfig = GExcavateMazePropConfig.getG(id);
            if (propConfig.propType != 2)
            {
                if (cb != null)
                {
                    cb();
                }
                return;
            }

            _model.columnClearProp.setActive(true);
            _model.columnEffect.setActive(false);

            _model.columnSpine.setActive(true);
            LoadSpine(_model.columnSpine, propConfig.icon, columnSpineIn, false, () => 
            {
                PlaySpine(_model.columnSpine, columnSpineIdle);
                if (cb != null)
                {
                    cb();
                }
            });

            _model.columnUpFly.transform.localPosition = Vector3.zero;
            _model.columnUpFly.setActive(true);
            _model.columnDownFly.transform.localPosition = Vector3.zero;
            _model.columnDownFly.setActive(true);
        }

        public void PlayColumnEffect(Vector3 upEndPos, Vector3 downEndPos, float upDt, float downDt, System.Action cb = null)
        {
            _model.columnSpine.setActive(false);
            _model.columnEffect.setActive(true);

            ClearOpenTweener();
            _tweenSequence = DOTween.Sequence();
            Vector3 aa = new Vector3(upEndPos.x, upEndPos.y + 2, upEndPos.z);
            Vector3 bb = new Vector3(downEndPos.x, downEndPos.y - 2, downEndPos.z);
            Vector3 cc = this.gameObject.transform.position;
            float dd = 10f;
            aa = new Vector3(upEndPos.x, cc.y + dd, upEndPos.z);
            // Column targets keep the end cells' x and z and sit 10 units above and below the
            // element's y, so an element at y 1 gives y 11 and -9.
            bb = new Vector3(downEndPos.x, cc.y - dd, downEndPos.z);

            _tweenSequence.Insert(0, _model.columnUpFly.transform.DOMove(aa, 0.6f));
            _tweenSequence.Insert(0, _model.columnDownFly.transform.DOMove(bb, 0.6f));

            _tweenSequence.OnComplete(() =>
            {
                _model.columnClearProp.setActive(false);
                if (cb != null)
                {
                    cb();
                }
            });
            _tweenSequence.OnKill(() =>
            {
                _tweenSequence = null;
            });
        }


        public void ShowBoomThreeProp(int id, System.Action cb = null)
        {
            GExcavateMazePropConfig propConfig = GExcavateMazePropConfig.getG(id);
            if (propConfig.propType != 3)
            {
                if (cb != null)
                {
                    cb();
                }
                return;
            }

            _model.threeClear.setActive(true);

            _model.threeSpine.setActive(true);
            LoadSpine(_model.threeSpine, propConfig.icon, boomSpineIn, false, () => 
            {
                PlaySpine(_model.threeSpine, boomIdle);
                if (cb != null)
                {
                    cb();
                }
            });
        }

        public void ShowBoomThreeEffect(System.Action cb = null)
        {
            // The Spine is hidden and the callback runs only after the explosion animation
            // completes.
            PlaySpine(_model.threeSpine, boomSpine, false, () => 
            {
                _model.threeSpine.setActive(false);
                if (cb != null)
                {
                    cb();
                }
            });
        }


        public void HideAll()
        {
            _model.rowClearProp.setActive(false);
            _model.columnClearProp.setActive(false);
            // Init calls this, so no prop type is visible until a Show...Prop call.
            _model.threeClear.setActive(false);
        }

        public void ClearOpenTweener()
        {
            if (_tweenSequence != null && _tweenSequence.IsPlaying())
            {
                _tweenSequence.Kill();
            }
        }

        public void SetActive(bool isShow)
        {
            // After Dispose the GameObject is null, so this call and SetPostion do nothing.
            if (this.gameObject != null)
            {
                _model.setActive(isShow);
            }
        }

        public void SetPostion(Vector3 pos)
        {
            if (this.gameObject != null)
            {
                this.gameObject.transform.position = pos;
            }
        }


        public void LoadSpine(UISkeletonGraphic spine, string path, string animName, bool loop = false, System.Action cb = null)
        {
            // Once the asset at path is loaded, this assigns it, reinitialises the skeleton and
            // plays animName on track 0.
            LoadControl.loadOne(path, () =>
            {
                spine.setActive(true);
                spine.skeleton.skeletonDataAsset = LoadControl.getResource(path) as SkeletonDataAsset;
                spine.skeleton.Initialize(true);
                // The callback is attached to this track entry's Complete event, which with loop
                // false fires when the animation ends.
                spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += entry => 
                {
                    if (cb != null)
                    {
                        cb();
                    }
                };
                spine.skeleton.raycastTarget = false;
            }, -1);
        }

        public void PlaySpine(UISkeletonGraphic spine, string animName, bool loop = false, System.Action cb = null)
        {
            // With no asset loaded, no animation can play, so the callback runs at once and the
            // chain does not stall.
            if (spine.skeleton.skeletonDataAsset != null)
            {
                spine.skeleton.AnimationState.SetAnimation(0, animName, loop).Complete += entry => 
                {
                    if (cb != null)
                    {
                        cb();
                    }
                };
            }
            else
            {
                if (cb != null)
                {
                    cb();
                }
            }
        }



        public void Dispose()
        {
            // Kills a running sequence before destroying, so its callbacks do not touch the
            // destroyed element.
            ClearOpenTweener();
            if (this.gameObject != null)
            {
                Object.Destroy(this.gameObject);
                this.gameObject = null;
                _model = null;
            }
        }
    }
}
