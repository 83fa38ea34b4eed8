/*
 * Holds a camera size, a target object and a follow flag for each clip. PrepareFrame stops when
 * the target is missing and otherwise only branches on whether the game is playing.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class CameraFollowPlayable : PlayableBehaviour
    {
        public int cameraSize;
        public GameObject targetObj;
        public bool isFollow;
        public override void PrepareFrame(Playable playable, FrameData info)
        {
            if (targetObj == null) { return; }
            if (Application.isPlaying)
            {
                
            }
            else
            {
                
            }

        }
    }
}
