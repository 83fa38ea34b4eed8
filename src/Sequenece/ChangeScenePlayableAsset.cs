/*
 * Timeline asset for scene transition clips. It copies the transition kind and direction into a
 * new ChangeScenePlayable and resolves the target object through the graph's resolver.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class ChangeScenePlayableAsset : PlayableAsset
    {
        public TransitionType transitionType;
        
        public GradientType gradientType;
        
        public ExposedReference<GameObject> targetObj;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<ChangeScenePlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.transitionType = transitionType;
            p.gradientType = gradientType;
            p.targetObj = targetObj.Resolve(graph.GetResolver());

            return playable;
        }
    }
}
