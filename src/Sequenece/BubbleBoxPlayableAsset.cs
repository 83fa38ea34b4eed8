/*
 * Timeline asset for speech bubble clips: it builds a BubbleBoxPlayable and copies the target,
 * text and bubble type into it.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class BubbleBoxPlayableAsset : PlayableAsset
    {
#pragma warning disable
        public ExposedReference<GameObject> target;
        public string content;
        public BubbleBoxType boxType;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<BubbleBoxPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            // Exposed references resolve through the graph's resolver to the scene object bound
            // for this director.
            p.target = target.Resolve(graph.GetResolver());
            p.content = content;
            p.boxType = boxType;
            
            return playable;
        }
    }
}
