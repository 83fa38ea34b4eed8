/*
 * Adds a ParScaleCtrl to each child particle system without a TrailRenderer, so this scale drives
 * them.
 */
using UnityEngine;

public class ParScaleMgr : MonoBehaviour
{
    public Vector3 scale = Vector3.one;

    void Start()
    {
        ParticleSystem[] ps = gameObject.GetComponentsInChildren<ParticleSystem>();

        for (int i = 0; i < ps.Length; i++)
        {
            if (!ps[i].GetComponent<TrailRenderer>())
            {
                ps[i].GetComponent<Renderer>().gameObject.AddComponent<ParScaleCtrl>();
            }
        }
    }
}
