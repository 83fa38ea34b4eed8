/*
 * MonoBehaviour component whose public atlas field holds a SpriteAtlas reference.
 */
using UnityEngine;
using UnityEngine.U2D;


namespace hotfix
{
    public class TBlockMono:MonoBehaviour
    {
        public SpriteAtlas atlas;
    }
}
