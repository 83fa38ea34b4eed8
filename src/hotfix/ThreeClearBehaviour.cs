/*
 * Awake calls AotHelper.EnsureList for five element types, so Newtonsoft.Json can build lists of
 * them on ahead-of-time platforms.
 */
using UnityEngine;
using Newtonsoft.Json.Utilities;

namespace hotfix
{
    public class ThreeClearBehaviour : MonoBehaviour
    {
        private void Awake()
        {
            AotHelper.EnsureList<ThreeClearOperation>();
            AotHelper.EnsureList<ThreeClearGameItemData>();
            AotHelper.EnsureList<int>();
            AotHelper.EnsureList<BlockSetMapInfoData>();
            AotHelper.EnsureList<BlockMemento>();
        }
    }
}
