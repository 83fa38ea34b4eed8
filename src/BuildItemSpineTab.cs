/*
 * Maps an animation key plus an optional marker to a Spine animation name and loop flag, using
 * parallel arrays that share one index: key i, marker i, value i and loop i describe one entry.
 */
using UnityEngine;

/// <summary>
///    Spine标签
/// </summary>
public class BuildItemSpineTab : MonoBehaviour
{
    /// <summary>
    ///    Spine解锁的名字
    /// </summary>
    public string unLockSpineName = null;
    /// <summary>
    ///    Spine标签集
    /// </summary>
    public string[] spineNameKey = null;
    /// <summary>
    ///    Spine标签标志集
    /// </summary>
    public string[] spineNameMarker = null;
    /// <summary>
    ///    Spine名字集
    /// </summary>
    public string[] spineNameValue = null;
    /// <summary>
    ///    Spine动画是否循环播放
    /// </summary>
    public bool[] spineLoopArray = null;

    /// <summary>
    ///    根据key做动画名字替换
    /// </summary>
    public void GetSpineNameByKey(string spineKey, string spineMarker, out string spineValue, out bool isLoop)
    {
        spineValue = string.Empty;
        isLoop = false;
        if (spineNameKey == null || spineNameKey.Length == 0) { return; }
        if (spineNameValue == null || spineNameValue.Length == 0) { return; }
        // The first entry whose key matches and whose marker test passes wins. Scanning stops at
        // the end of the shorter of the key and value arrays, and no match leaves an empty name
        // and false.
        for (int i = 0; i < spineNameKey.Length; i++)
        {
            if (i >= spineNameValue.Length) { return; }
            if (spineNameKey[i].Equals(spineKey))
            {
                // The marker is ignored when either side lacks one. Example: keys {Idle, Idle},
                // markers {night, empty}, marker day: entry 0 fails, entry 1 matches.
                if (spineNameMarker == null || spineNameMarker.Length <= i || string.IsNullOrEmpty(spineMarker) || string.IsNullOrEmpty(spineNameMarker[i]))
                {
                    spineValue = spineNameValue[i];
                    isLoop = spineLoopArray[i];
                    return;
                }
                if (spineMarker.Equals(spineNameMarker[i]))
                {
                    spineValue = spineNameValue[i];
                    isLoop = spineLoopArray[i];
                    return;
                }
            }
        }
    }
}
