using UnityEngine;

namespace Hotfix.src.hotfix.utils
{
    /// <summary>
    /// The game's side of the building camera's moves: the hot-update layer derives from it to
    /// bound the camera and to load the rooms that come into view.
    /// </summary>
    public abstract class GCameraMoveUtils
    {
        /// <summary>The camera move it works on.</summary>
        protected CameraMove _cameraMove;

        /// <summary>Sets the camera move it works on.</summary>
        public void setCameraMove(CameraMove cameraMove)
        {
            _cameraMove = cameraMove;
        }

        /// <summary>Takes the camera move it works on.</summary>
        public abstract void init();

        /// <summary>A camera position kept inside the bounds.</summary>
        public abstract Vector3 CheckSinceBound(Vector3 position);

        /// <summary>Loads the resources of the rooms in view.</summary>
        public abstract void CheckBlockRoomRes();
    }
}
