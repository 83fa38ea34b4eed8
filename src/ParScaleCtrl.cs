/*
 * Rescales additive particle materials from a parent ParScaleMgr. Start swaps the material's
 * shader for a scale-aware one once it loads. Before each render, the material gets the
 * camera-space position of the manager (or of the root) and the scale.
 */
using UnityEngine;
using ShineEngine;

[RequireComponent(typeof(ParticleSystem))]
public class ParScaleCtrl : MonoBehaviour
{
    public Vector3 scale = Vector3.one;

    ParScaleMgr particleScaleMgr;
    Material mat;

    void Start()
    {
        particleScaleMgr = GetComponentInParent<ParScaleMgr>();

        Renderer r = gameObject.GetComponent<Renderer>();
        // Reading Renderer.material gives this object its own material instance, which OnDestroy
        // destroys.
        mat = r.material;

        if (mat == null)
        {
            return;
        }

        if (mat.shader.name.IndexOf("Additive") >= 0)
        {
            // The shader loads asynchronously, so the object may already be gone when the callback
            // runs; Unity's null check on a destroyed material then skips the swap.
            LoadControl.loadOne("shader2/Particle-Add-Scale.shader", () =>
            {
                Shader s = LoadControl.getResource("shader2/Particle-Add-Scale.shader") as Shader;
                if (mat != null)
                {
                    mat.shader = s;
                }
            });
        }
    }

    void OnDestroy()
    {
        if (mat != null)
        {
            Destroy(mat);
        }
    }

    void OnWillRenderObject()
    {
        if (mat == null)
        {
            return;
        }

        Vector3 pos = transform.root.position;

        // With a ParScaleMgr ancestor, its position and scale override the root position and this
        // field on every render.
        if (particleScaleMgr)
        {
            pos = particleScaleMgr.transform.position;
            scale = particleScaleMgr.scale;
        }

        Vector3 tPos = Camera.current.worldToCameraMatrix.MultiplyPoint(pos);

        mat.SetVector("_Position", tPos);

        mat.SetVector("_Scale", scale);
    }
}
