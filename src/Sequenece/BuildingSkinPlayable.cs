/*
 * When its Timeline clip starts, it finds the building entity for the room and group and plays
 * that building's configured creation animation on it. If no entity is found, the clip does
 * nothing.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class BuildingSkinPlayable : PlayableBehaviour
    {
        public int RoomId;
        public int BuildingGroupId;
        
        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {
            base.OnBehaviourPlay(playable, info);

            PlayBuildingAnim();
        }

        private void PlayBuildingAnim()
        {
            var entity = Singleton<BuildNewControl>.Instance.GetBuildEntityByGroupAndRoomId(RoomId, BuildingGroupId);
            if (entity != null)
            {
                Singleton<BuildAnimControl>.Instance.Play(entity.gameObject, entity.buildingItemConfig.createAnimId);
            }
        }
    }
}
