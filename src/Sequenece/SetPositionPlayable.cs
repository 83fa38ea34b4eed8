/*
 * Snaps a target to a fixed world position and Euler rotation on each PrepareFrame, then marks the
 * playable done. Without a target it does nothing.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class SetPositionPlayable : PlayableBehaviour
    {
        public Vector3 position;
        public Vector3 rotate;
        public GameObject targetObject;
        
        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {

        }

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            if (targetObject == null) { return; }
            targetObject.transform.position = position;
            // The rotation is given as degrees per axis.
            targetObject.transform.rotation = Quaternion.Euler(rotate);
            playable.SetDone(true);
        }
    }
}
