/*
 * Fades a target's alpha over a Timeline clip. In play mode it hands progress to the target's
 * adapter, fading in for Show and out for any other type. In edit mode it writes alpha straight
 * onto sprites, Spine skeletons and the "_Alpha" value of mesh and skinned mesh renderers, and
 * inverts only for Hide.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.Playables;

namespace Sequenece
{
    public class ObjectGradientsPlayable : PlayableBehaviour
    {
        public GradientType gradientType;
        
        public GameSequenceAdapterBase adapterBase;

       
        
        public override void OnBehaviourPlay(Playable playable, FrameData info)
        {

        }

        public override void PrepareFrame(Playable playable, FrameData info)
        {
            // This is clip progress from 0 to 1. For example, 0.5 s into a 2 s clip gives 0.25, so
            // a fading-out clip sets alpha 0.75.
            float delta = (float) (playable.GetTime() / playable.GetDuration());
            
            
            if (Application.isPlaying)
            {
                if (adapterBase == null)
                {
                    return;
                }
                // Unlike edit mode, any type other than Show fades out here.
                if (gradientType == GradientType.Show)
                {
                  adapterBase.SetAlpha(delta);
                }
                else
                {
                    adapterBase.SetAlpha(1 - delta);
                }
                
            }
            else
            {
                if (adapterBase == null) { return; }
                
                
                if (gradientType == GradientType.Hide)
                {
                    delta = 1 - delta;
                }
                
                // Child components are collected again every frame, so objects added under the
                // target while scrubbing are picked up.
                var sprites = adapterBase.gameObject.GetComponentsInChildren<SpriteRenderer>();
                
                foreach (var sprite in sprites)
                {
                    // Keeps the sprite's RGB and replaces only its alpha.
                    sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, delta);
                }

                var skeletonAnimationList = adapterBase.gameObject.GetComponentsInChildren<Spine.Unity.SkeletonAnimation>();
                foreach (var skeletonAnimation in skeletonAnimationList)
                {
                    var skeletonRenderer = (Spine.Unity.SkeletonRenderer) skeletonAnimation;
                
                    // Reads the skeleton tint, replaces its alpha and writes it back, leaving RGB
                    // as it was.
                    var color = skeletonRenderer.skeleton.GetColor();
                    color.a = delta;
                    skeletonRenderer.skeleton.SetColor(color);
                } 
            
                var meshRendererList = adapterBase.gameObject.GetComponentsInChildren<MeshRenderer>();
            
                foreach (var meshRenderer in meshRendererList)
                {
                    // Writes through a property block, so the alpha stays on this renderer and the
                    // material assets are left untouched.
                    var block = new MaterialPropertyBlock();
                    meshRenderer.GetPropertyBlock(block);
                    block.SetFloat("_Alpha", delta);
                    meshRenderer.SetPropertyBlock(block);
                }
                
                var skinnedMeshRendererList = adapterBase.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                
                foreach (var skinnedMeshRenderer in skinnedMeshRendererList)
                {
                    // Skinned meshes get the same per-renderer alpha as the mesh renderers above.
                    var block = new MaterialPropertyBlock();
                    skinnedMeshRenderer.GetPropertyBlock(block);
                    block.SetFloat("_Alpha", delta);
                    skinnedMeshRenderer.SetPropertyBlock(block);
                }
            }

        }
    }
}
