/*
 * Drives a legacy Animation component from a Timeline clip. When the clip starts it cross-fades to
 * the named state, and in edit mode it scrubs that clip to the playhead.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class AnimationPlayable : PlayableBehaviour
    {
        public Animation animation;
        public string animationClipName;
        
        private AnimationState animationState;
        
        private AnimationClip animationClip;

        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {

            if (animation == null)
            {
                return;
            }

            animationState = animation[animationClipName];
            
            
            if (animationState == null)
            {
                return;
            }

            // The clip is cached only once both the component and the named state exist, and
            // PrepareFrame samples nothing while it is null.
            animationClip = animation.GetClip(animationClipName);
            
            animation.CrossFade(animationClipName);
            
        }
        
        public override void PrepareFrame(Playable playable, FrameData info)
        {
            if (!Application.isPlaying)
            {
                if (animation == null)
                {
                    return;
                }
                animationState = animation[animationClipName];
                if (animation != null && animationClip != null && animationState != null)
                {
                    // For example, 1 s into a 4 s clip with a 2 s state gives 0.25, which is a
                    // sample time of 0.5 s.
                    float delta = (float) (playable.GetTime() / playable.GetDuration());

                    animationState.time = delta * animationState.length;
                
                    animationClip.SampleAnimation(animation.gameObject, animationState.time);
                }
            }
        }
    }
}
