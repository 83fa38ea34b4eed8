/*
 * Activity item argument that adds preItems, a map from int keys to Transforms.
 */
using System.Collections.Generic;
using UnityEngine;
namespace hotfix
{
        public class ActivityInfoItemWinningCardArg: ActivityInfoItemInfoArg
        {
                public Dictionary<int, Transform> preItems;
        }
}
