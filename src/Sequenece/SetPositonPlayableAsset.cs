/*
 * Timeline asset that builds a SetPositionPlayable. It copies the position and rotation set in the
 * inspector and resolves the target object through the graph's resolver.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class SetPositonPlayableAsset : PlayableAsset
    {
        public Vector3 position;
        public Vector3 rotate;
        public ExposedReference<GameObject> targetObj;
        
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<SetPositionPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.position = position;
            p.rotate = rotate;
            p.targetObject = targetObj.Resolve(graph.GetResolver());
            return playable;
        }
    }
}
