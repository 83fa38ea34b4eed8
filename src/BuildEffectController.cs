/*
 * Keeps a registry of running build effects keyed by a long id, creating and loading each effect
 * on request and driving all of them every frame through the TimeDriver update that Init
 * registers. Callers keep the returned id so they can remove an effect later, with or without
 * destroying its object. A finished effect also removes itself through RemoveBuildEffect and then
 * destroys itself. Clear unregisters the update and destroys every entity still held.
 */
using ShineEngine;
using UnityEngine;
using System;
using Spine.Unity;

public class BuildEffectController : Singleton<BuildEffectController>
{
    private LongObjectMap<BuildEffectEntity> buildEffects = new LongObjectMap<BuildEffectEntity>();
    private int m_tickInex = -1;

    public void Init()
    {
        // Tick only runs after Init has registered it, so effects created before Init load but
        // never advance.
        m_tickInex = TimeDriver.instance.setUpdate((Tick));
    }

    public long PlayBuildEffect(int effectId, Transform parent)
    {
        // The id starts from the current UTC tick count in 100 ns units and is raised until no
        // running effect holds it. Callers keep it to remove the effect.
        long entityId = System.DateTime.UtcNow.Ticks;
        while (buildEffects.contains(entityId))
            entityId++;
        BuildEffectEntity effect = new BuildEffectEntity(entityId,effectId, parent);
        effect.LoadAsset();
        buildEffects.put(entityId, effect);
        return entityId;
    }

    public void RemoveBuildEffectAndDetory(long id)
    {
        if (!buildEffects.contains(id))
            return;
        // The entity is destroyed before its entry is removed, while it can still be looked up.
        buildEffects.get(id).Destroy();
        buildEffects.remove(id);
    }

    /// <summary>
    /// Removes only the registry entry and leaves the object alive; BuildEffectEntity.Clear relies
    /// on this and destroys itself afterwards.
    /// </summary>
    public void RemoveBuildEffect(long id)
    {
        if (!buildEffects.contains(id))
            return;
        buildEffects.remove(id);
    }

    public void Clear()
    {
        // The stored handle starts at -1, so Clear without an earlier Init skips the unregister
        // step.
        if (m_tickInex > 0)
            TimeDriver.instance.clearTimeOut(m_tickInex);
        foreach (BuildEffectEntity effect in buildEffects)
        {
            effect.Destroy();
        }

        buildEffects.clear();
    }

    private void Tick()
    {
        foreach (BuildEffectEntity effect in buildEffects)
        {
            effect.Tick();
        }
    }
}
