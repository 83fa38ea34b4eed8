/*
 * Timeline asset that builds a BuildingSkinChangePlayable and copies its room, building group and
 * build item ids into the new behaviour exactly as they are set in the inspector.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
#pragma warning disable
    public class BuildingSkinChangePlayableAsset : PlayableAsset
    {
        public int RoomId;
        public int BuildingGroupId;
        public int BuildItemId;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<BuildingSkinChangePlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.RoomId = RoomId;
            p.BuildingGroupId = BuildingGroupId;
            p.BuildItemId = BuildItemId;
            return playable;
        }
    }
}
