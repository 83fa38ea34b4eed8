/*
 * A game-side GCameraMoveUtils that wires in the camera-move singleton on init. It clamps
 * positions to that camera's bounds and hands room resource checks to BuildBlockControl.
 */
using ShineEngine;
using UnityEngine;

namespace Hotfix.src.hotfix.utils
{
    public class HCameraMoveUtils : GCameraMoveUtils
    {
        public override void init()
        {
            setCameraMove(Singleton<CameraMoveControl>.Instance.cameraMove);
        }

        /// <summary>
        /// Clamps x and z separately and leaves y unchanged. With min (0,_,0) and max (10,_,20),
        /// the position (12,5,-3) becomes (10,5,0).
        /// </summary>
        public override Vector3 CheckSinceBound(Vector3 position)
        {
            Vector3 minBound = Singleton<CameraMoveControl>.Instance.cameraMove.GetCameraMinBound();
            Vector3 maxBound = Singleton<CameraMoveControl>.Instance.cameraMove.GetCameraMaxBound();

            if (position.x < minBound.x)
            {
                position.x = minBound.x;
            }
            else if (position.x > maxBound.x)
            {
                position.x = maxBound.x;
            }
         
            if (position.z < minBound.z)
            {
                position.z = minBound.z;
            }
            else if (position.z > maxBound.z)
            {
                position.z = maxBound.z;
			}

            return position;
        }

        public override void CheckBlockRoomRes()
        {
            Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes();
        }

        private void reBounceAndCheckRoomRes()
        {
            _cameraMove.ReBounce();
            Singleton<BuildBlockControl>.Instance.CheckBlockRoomRes();
        }
    }
}
