/*
 * A serializable plain class with the same three keyframe arrays as AnimPath, used as the element
 * type of AnimPathCollection. Clone builds a new object and copies each array.
 */
using System;
using Framework.Tools;
using UnityEngine;

namespace TriPeaks
{
    [Serializable]
    public class AnimPathClip : ISelfClone<AnimPathClip>
    {
        public Vector3[] PosArray;
        public Quaternion[] RotationArray;
        public Vector3[] ScaleArray;
        
        public AnimPathClip Clone()
        {
            AnimPathClip animPathClip = new AnimPathClip();
            animPathClip.PosArray = Utility.CloneStructArray(PosArray);
            animPathClip.RotationArray = Utility.CloneStructArray(RotationArray);
            animPathClip.ScaleArray = Utility.CloneStructArray(ScaleArray);
            return animPathClip;
        }
    }
}
