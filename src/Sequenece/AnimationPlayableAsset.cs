/*
 * Timeline asset that creates an AnimationPlayable and hands it the Animation reference and clip
 * name set in the inspector. Each CreatePlayable call builds a fresh behaviour.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class AnimationPlayableAsset : PlayableAsset
    {
        public Animation animation;
        
        public string animationClipName;
        
        public int animationId;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
        
        
            var playable = ScriptPlayable<AnimationPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.animationClipName = animationClipName;
            p.animation = animation;
            return playable;
        }
        
    }
}
