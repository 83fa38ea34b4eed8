/*
 * A ScriptableObject holding an array of AnimPathClip. Clone creates a new instance and copies the
 * array through Utility.CloneClassArray.
 */
using Framework.Tools;
using UnityEngine;

namespace TriPeaks
{
    public class AnimPathCollection : ScriptableObject, ISelfClone<AnimPathCollection>
    {
        public AnimPathClip[] AnimPathArray;
        
        public AnimPathCollection Clone()
        {
            AnimPathCollection animPathCollection = CreateInstance<AnimPathCollection>();
            animPathCollection.AnimPathArray = Utility.CloneClassArray(AnimPathArray);
            return animPathCollection;
        }
    }
}
