/*
 * Creates components by type and attaches them to a character entity, and removes them either one
 * at a time or by type. New components are registered under typeof(T). Single removal looks up the
 * component's runtime type, while removal by type uses typeof(T).
 */
using UnityEngine;
using System;

public class ComponentFactory
{
    /// <summary>
    /// With a null entity the error is logged and the created component is still returned,
    /// unattached and without OnAwake.
    /// </summary>
    public static T AddComponent<T>(CharaterEntityNew charaterEntity) where T : ComponentBase
    {
        Type type = typeof(T);
        T component = CreateComponent<T>();
        if (charaterEntity != null)
        {
            charaterEntity.AddComponent(component, type);
        }
        else
        {
            Debug.LogError("试图往一个空物体上添加组件");
        }
        return component;
    }

    public static void RemoveComponent(CharaterEntityNew charaterEntity, ComponentBase componentBase)
    {
        if (charaterEntity == null || componentBase == null)
            return;
        // Keyed by the runtime type, so the component is found only when it was added with T equal
        // to that type.
        Type type = componentBase.GetType();
        charaterEntity.RemoveComponent(componentBase, type);
    }

    public static void RemoveComponentType<T>(CharaterEntityNew charaterEntity)
    {
        if (charaterEntity == null)
            return;
        Type type = typeof(T);
        charaterEntity.RemoveComponentByType(type);
    }

    /// <summary>
    /// Activator.CreateInstance needs a public parameterless constructor on T.
    /// </summary>
    private static T CreateComponent<T>() where T : ComponentBase
    {
        return Activator.CreateInstance(typeof(T)) as T;
    }
}
