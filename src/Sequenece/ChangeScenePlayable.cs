/*
 * Runs a full-screen transition on the main camera over a Timeline clip. DayNight ramps the factor
 * of the camera's existing night-color effect from 0 to 1. Cross drives a circular effect's
 * radius, growing for Show and shrinking otherwise. OnBehaviourPlay finds the effect and
 * PrepareFrame writes progress into it each frame, so without a main camera nothing changes.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class ChangeScenePlayable : PlayableBehaviour
    {
        public TransitionType transitionType;
        /// 变化方向
        public GradientType gradientType;

        public GameObject targetObj;

        private RoomNightColorPostEffect dayNightPostEffect;

        private CrossAnimtorPostEffect crossPostEffect;
        private float maxRadius;

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            if (Camera.main == null) { return; }
            if (transitionType == TransitionType.DayNight)
            {
                // DayNight reuses an effect already on the camera, while Cross reuses one too
                // and adds the component only when it is missing.
                dayNightPostEffect = Camera.main.GetComponent<RoomNightColorPostEffect>();
            }
            else if (transitionType == TransitionType.Cross)
            {
                //设置特效脚本 
                crossPostEffect = Camera.main.GetComponent<CrossAnimtorPostEffect>();
                if (crossPostEffect == null)
                    crossPostEffect = Camera.main.gameObject.AddComponent<CrossAnimtorPostEffect>();
                // This is half the longer screen side, for example 960 on a 1920×1080 screen, so
                // halfway through a Show clip the radius is 480.
                maxRadius = Mathf.Max(Screen.width, Screen.height) / 2f;
            }
        }

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            float delta = (float)(playable.GetTime() / playable.GetDuration());
            
            if (transitionType == TransitionType.DayNight)
            {
                if (dayNightPostEffect != null)
                {
                    dayNightPostEffect.factor = delta;
                }
            }
            else if (transitionType == TransitionType.Cross)
            {
                // 设置方向
                if (gradientType != GradientType.Show)
                {
                    // Only Cross uses the direction; DayNight always ramps its factor upward.
                    delta = 1 - delta;
                }
            
                if (crossPostEffect != null)
                    crossPostEffect.radius = maxRadius * delta;
            }
        }
    }

}
