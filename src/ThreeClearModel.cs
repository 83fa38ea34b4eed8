/*
 * Serializable level layout data for the tile game. Nodes carry a layer index, an icon index and
 * lists of upper and lower node links; layers carry a move offset; the ScriptableObject collection
 * holds all nodes, layers and the icon list. InitLayer clones the loaded collection, groups node
 * icons by LayerIndex and reads each layer's MoveDelta.
 */
using Framework.Tools;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public sealed class ThreeClearNodeInfo : ISelfClone<ThreeClearNodeInfo>
{
    public int SiblingIndex;
    public int LayerIndex;
    public int IconIndex;
    public List<int> UpNodes;
    public List<int> BottomNodes;
    public ThreeClearNodeInfo Clone()
    {
        return new ThreeClearNodeInfo
        {
            SiblingIndex= SiblingIndex,
            LayerIndex = LayerIndex,
            IconIndex = IconIndex,
            UpNodes = Framework.Tools.Utility.CloneStructList(UpNodes),
            BottomNodes = Framework.Tools.Utility.CloneStructList(BottomNodes)
        };
    }
}
[Serializable]
public sealed class ThreeClearLayerInfo : ISelfClone<ThreeClearLayerInfo>
{
    public int SiblingIndex;
    public Vector2 MoveDelta;
    public ThreeClearLayerInfo Clone()
    {
        return new ThreeClearLayerInfo
        {
            SiblingIndex = SiblingIndex,
            MoveDelta = MoveDelta
        };
    }
}
public class ThreeClearInfoCollection : ScriptableObject
{
    public ThreeClearNodeInfo[] NodeInfoArray;
    public ThreeClearLayerInfo[] LayerInfoArray;
    public int[] IconIndexArray;
    /// <summary>
    /// Builds a new ScriptableObject via CreateInstance and copies the icon array element by
    /// element into a fresh array, so the copy's icon array is separate from this one's.
    /// </summary>
    public ThreeClearInfoCollection Clone()
    {
        ThreeClearInfoCollection threeClearInfoCollection = CreateInstance<ThreeClearInfoCollection>();
        threeClearInfoCollection.NodeInfoArray = Framework.Tools.Utility.CloneClassArray(NodeInfoArray);
        threeClearInfoCollection.LayerInfoArray = Framework.Tools.Utility.CloneClassArray(LayerInfoArray);
        int iconLength = IconIndexArray.Length;
        threeClearInfoCollection.IconIndexArray = new int[iconLength];
        for(int i = 0; i < iconLength; i++)
        {
            threeClearInfoCollection.IconIndexArray[i] = IconIndexArray[i];
        }
        return threeClearInfoCollection;
    }
}
