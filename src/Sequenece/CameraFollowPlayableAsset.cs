/*
 * Timeline asset for camera follow clips. It builds a CameraFollowPlayable with a default size of
 * 4 and following turned on, and resolves the target object through the graph's resolver.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class CameraFollowPlayableAsset : PlayableAsset
    {
        public int cameraSize = 4;
        public ExposedReference<GameObject> targetObj;
        public bool isFollow = true;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<CameraFollowPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.cameraSize = cameraSize;
            p.targetObj = targetObj.Resolve(graph.GetResolver());
            p.isFollow = isFollow;
            return playable;
        }
    }
}
