/*
 * Timeline asset that builds a BuildingSkinPlayable and copies the room and building group ids
 * into the new behaviour whenever the graph is built.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
#pragma warning disable
    public class BuildingSkinPlayableAsset : PlayableAsset
    {
        public int RoomId;
        public int BuildingGroupId;
        
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var playable = ScriptPlayable<BuildingSkinPlayable>.Create(graph);
            var p = playable.GetBehaviour();
            p.RoomId = RoomId;
            p.BuildingGroupId = BuildingGroupId;
            return playable;
        }
    }
}
