/*
 * Copies the inspector's room, building group and build item ids into the skin playable assets on
 * the first output track of the attached PlayableDirector's timeline. Start does this once at
 * runtime and OnValidate repeats it when inspector values change, so clips see the ids set on this
 * component rather than those saved in the asset.
 */
using System.Collections.Generic;
using Sequenece;
using UnityEngine.Playables;
using UnityEngine.Timeline;

// 将皮肤配置 配置到场景物件的时序剪辑里

public class BuildSkinDirectorMgr : UnityEngine.MonoBehaviour
{
    public int RoomId;
    public int BuildingGroupId;
    public int BuildItemId;


    private PlayableDirector _director;
    IEnumerable<TimelineClip> _timelineClips;

    BuildingSkinChangePlayableAsset _changePlayable;
    BuildingSkinPlayableAsset _playPlayable;

    void Start()
    {
        _director = GetComponent<PlayableDirector>();
        // Only output track 0 is scanned, so skin clips on any other track keep whatever ids their
        // assets already hold. The cast assumes the director's playableAsset is a TimelineAsset.
        foreach (var item in ((TimelineAsset)_director.playableAsset).GetOutputTrack(0).GetClips())
        {
            if (item.asset is BuildingSkinChangePlayableAsset)
            {
                // Change clips receive all three ids; plain skin clips below receive only room and
                // group, never a build item id.
                var play = (BuildingSkinChangePlayableAsset)item.asset;
                play.RoomId = RoomId;
                play.BuildingGroupId = BuildingGroupId;
                play.BuildItemId = BuildItemId;
            }
            else if (item.asset is BuildingSkinPlayableAsset)
            {
                var play = (BuildingSkinPlayableAsset)item.asset;
                play.RoomId = RoomId;
                play.BuildingGroupId = BuildingGroupId;
            }
        }
    }

    void OnValidate()
    {
        // _director is assigned only in Start, so edits made before Start has run (for example in
        // edit mode) push nothing into the clips.
        if (null != _director)
        {
            foreach (var item in ((TimelineAsset)_director.playableAsset).GetOutputTrack(0).GetClips())
            {
                if (item.asset is BuildingSkinChangePlayableAsset)
                {
                    var play = (BuildingSkinChangePlayableAsset)item.asset;
                    play.RoomId = RoomId;
                    play.BuildingGroupId = BuildingGroupId;
                    play.BuildItemId = BuildItemId;
                }
                else if (item.asset is BuildingSkinPlayableAsset)
                {
                    var play = (BuildingSkinPlayableAsset)item.asset;
                    play.RoomId = RoomId;
                    play.BuildingGroupId = BuildingGroupId;
                }
            }
        }
    }
}
