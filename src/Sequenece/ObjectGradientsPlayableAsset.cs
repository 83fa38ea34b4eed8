/*
 * Timeline asset for fade clips. It copies the fade direction into a new ObjectGradientsPlayable
 * and resolves the target adapter through the graph's resolver, so the clip acts on whichever
 * adapter the director binds.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class ObjectGradientsPlayableAsset : PlayableAsset
    {
        public GradientType gradientType;
        
        public ExposedReference<GameSequenceAdapterBase> targetObj;
        
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<ObjectGradientsPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.gradientType = gradientType;
            p.adapterBase = targetObj.Resolve(graph.GetResolver());
            return playable;
        }
    }
}
