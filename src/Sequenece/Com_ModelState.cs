/*
 * Fades an entity's model by writing an "_Alpha" shader value to the materials of each
 * MeshRenderer under the entity. OnEnable caches the renderers and the property id, so
 * SetAlpha(float) does nothing before the first enable on a live entity. SetAlpha(bool) only
 * records a target alpha and sets needTick.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Sequenece
{
    public class Com_ModelState : ComponentBase
    {
        private MeshRenderer[] m_renderers = null;

        bool needTick = false;
        int alphaID = 0;

        public override void OnDestory()
        {

        }

        public override void OnDisable()
        {

        }

        public override void OnEnable()
        {
            if(m_entity == null || !m_entity.gameObject ) { return; }

            alphaID = Shader.PropertyToID("_Alpha");
            m_renderers = null;
            // The renderers are cached once per enable, so renderers added under the entity later
            // are not reached until the next OnEnable.
            m_renderers = m_entity.gameObject.GetComponentsInChildren<MeshRenderer>();
        }

        // Update is called once per frame
        public override void OnUpdate()
        {
            if (!needTick)
                return;
           

        }


        public void SetAlpha(float alpha)
        {
            if(m_renderers == null) { return; }
            foreach (MeshRenderer meshRenderer in m_renderers)
            {
                if (meshRenderer == null) { continue; }
                foreach (var material in meshRenderer.materials)
                {
                    if (material != null)
                        material.SetFloat(alphaID, alpha);
                }
            }
        }

        private bool m_isVisible = true;
        private float endAlpha = 1f;
        public void SetAlpha(bool isVisible)
        {
            // m_isVisible starts true, so a first SetAlpha(true) returns here, and repeating the
            // current state never re-arms the tick.
            if (isVisible == m_isVisible) { return; }
            needTick = true;
            m_isVisible = isVisible;
            if (isVisible)
            {
                endAlpha = 1f;
            }
            else
            {
                endAlpha = 0f;
            }
        }
    }
}
