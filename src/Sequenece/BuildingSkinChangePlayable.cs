/*
 * When its Timeline clip starts, it asks the build item change proxy to swap the item for the
 * given room, building group and item id. Nothing happens per frame.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class BuildingSkinChangePlayable : PlayableBehaviour
    {
        public int RoomId;
        public int BuildingGroupId;
        public int BuildItemId;
        
        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            base.OnBehaviourPlay(playable, info);

            PlayBuildingAnim();
        }

        private void PlayBuildingAnim()
        {
            Singleton<BuildItemChangeProxy>.Instance.ChangeBuildItemForDirector(RoomId, BuildingGroupId, BuildItemId);
        }
    }
}
