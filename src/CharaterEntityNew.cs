/*
 * Holds a character's components, grouped by the type they were registered under, and drives their
 * lifecycle on top of the game object that BuildEntityBase loads. AddComponent calls OnAwake at
 * once and queues the component. The first OnUpdate after the game object exists gives each queued
 * component OnStart and OnEnable, and every call after that ticks all registered components.
 * Removal and OnDestory tear components down through their OnDestory, and SetEnable passes enable
 * or disable on to every component.
 */
using System.Collections.Generic;
using EngineCore;
using UnityEngine;
using ShineEngine;


public class CharaterEntityNew : BuildEntityBase
{
    /// <summary>
    /// Components keyed by registration type. One type may hold several instances, kept in the
    /// order they were added, which GetTopComponent relies on.
    /// </summary>
    protected Dictionary<System.Type, List<ComponentBase>> componentDic = new Dictionary<System.Type, List<ComponentBase>>();
    /// <summary>
    /// Flat list of every attached component, used for teardown and SetEnable. The add and remove
    /// methods keep it in step with componentDic.
    /// </summary>
    protected List<ComponentBase> tickComponentArray = new List<ComponentBase>();
    /// <summary>
    /// Shared empty list that GetComponentByType returns for an unknown type, so callers never get
    /// null. Anything added to it would then show up for every unknown type.
    /// </summary>
    List<ComponentBase> emptyComponent = new List<ComponentBase>();

    public GameObject gameObject { get { return m_gameobject; } }

    /// <summary>
    /// Components added but not yet started. OnUpdate drains this set once the game object is
    /// loaded.
    /// </summary>
    ShineEngine.SSet<ComponentBase> tmpComponentArray = new ShineEngine.SSet<ComponentBase>();

    public virtual void OnUpdate()
    {
        // Queued starts and updates are held back until the asset has loaded.
        if (m_gameobject != null)
        {
            foreach (var item in tmpComponentArray)
            {
                // m_isInit is set before the callbacks, so from here on a change to isEnable calls
                // OnEnable or OnDisable directly.
                item.m_isInit = true;
                item.OnStart();
                item.OnEnable();
            }

            tmpComponentArray.clear();

            // Updates walk componentDic rather than tickComponentArray. The add and remove paths
            // put the same components in both.
            foreach (var item in componentDic)
            {
                if (item.Value != null)
                {
                    foreach (var temp in item.Value)
                    {
                        temp.OnUpdate();
                    }
                }
            }
        }
    }

    public virtual void OnDestory()
    {
        // Each component gets OnDestory before both registries are cleared and the base entity's
        // Destroy runs.
        foreach (ComponentBase temp in tickComponentArray)
        {
            temp.OnDestory();
        }
        componentDic.Clear();
        tickComponentArray.Clear();
        Destroy();
    }

    /// <summary>
    /// Calls the callbacks directly without changing each component's isEnable flag, and it also
    /// reaches components that have not been started yet.
    /// </summary>
    public void SetEnable(bool isEnable)
    {
        foreach (ComponentBase temp in tickComponentArray)
        {
            if (isEnable)
            {
                temp.OnEnable();
            }
            else
            {
                temp.OnDisable();
            }
        }
    }

    /// <summary>
    /// type is the key for later lookups, normally typeof(T) from ComponentFactory, and it may
    /// differ from the component's runtime type. Adding the same instance twice puts it in the
    /// lists twice.
    /// </summary>
    public void AddComponent(ComponentBase componentBase, System.Type type)
    {
        if (componentDic.ContainsKey(type))
        {
            componentDic[type].Add(componentBase);
        }
        else
        {
            List<ComponentBase> list = new List<ComponentBase>();
            list.Add(componentBase);
            componentDic.Add(type, list);
        }

        // OnAwake runs immediately and sets the component's entity, while OnStart waits for the
        // next OnUpdate with a loaded object.
        componentBase.OnAwake(this);
        tmpComponentArray.add(componentBase);
        tickComponentArray.Add(componentBase);
    }

    /// <summary>
    /// Does nothing when the component is null or no list exists for type. Otherwise the component
    /// is unqueued, destroyed, then removed from both lists, and the type's list may be left empty
    /// in componentDic.
    /// </summary>
    public void RemoveComponent(ComponentBase componentBase, System.Type type)
    {
        if (componentBase == null)
        {
            return;
        }
        if (!componentDic.ContainsKey(type))
        {
            return;
        }
        tmpComponentArray.remove(componentBase);
        componentBase.OnDestory();
        componentDic[type].Remove(componentBase);
        tickComponentArray.Remove(componentBase);
    }

    public void RemoveComponentByType(System.Type type)
    {
        if (!componentDic.ContainsKey(type))
        {
            return;
        }
        // Each instance under the type is unqueued, destroyed and dropped from the flat list. The
        // dictionary entry itself is removed after the loop.
        foreach (ComponentBase item in componentDic[type])
        {
            tmpComponentArray.remove(item);
            item.OnDestory();
            tickComponentArray.Remove(item);
        }
        componentDic.Remove(type);
    }

    /// <summary>
    /// Returns the live internal list rather than a copy, so changes made by the caller alter the
    /// entity's registry. Lookup is by exact typeof(T), so a component registered under another
    /// type is not found.
    /// </summary>
    public List<ComponentBase> GetComponentByType<T>() where T : ComponentBase
    {
        System.Type type = typeof(T);
        if (componentDic.ContainsKey(type))
        {
            return componentDic[type];
        }
        else
        {
            return emptyComponent;
        }
    }

    /// <summary>
    /// Returns the first component registered under exactly typeof(T). It returns null when the
    /// type is unknown or its list is empty, for example after RemoveComponent took its last item.
    /// </summary>
    public T GetTopComponent<T>() where T : ComponentBase
    {
        System.Type type = typeof(T);
        if (!componentDic.ContainsKey(type))
        {
            return default(T);
        }
        if (componentDic[type].Count > 0)
        {
            return componentDic[type][0] as T;
        }
        return default(T);
    }
}
