/*
 * Base for character components. CharaterEntityNew calls OnAwake when a component is added,
 * OnStart and OnEnable on the first update after its object loads, OnUpdate on each tick and
 * OnDestory on removal. The isEnable flag starts true and toggles the enable callbacks only once
 * the component is initialised.
 */
using UnityEngine;

public abstract class ComponentBase
{
    public int componentType;
    public bool isEnable
    {
        get { return m_enable; }

        // Setting the same value does nothing. Before m_isInit is set only the flag changes, and
        // the entity's first start then calls OnEnable whatever the flag holds.
        set
        {
            if (m_enable == value)
                return;

            m_enable = value;
            if (m_isInit)
            {
                if (m_enable == true)
                    OnEnable();
                else
                    OnDisable();
            }
        }
    }
    private bool m_enable = true;
    protected CharaterEntityNew m_entity;
    /// <summary>
    /// Set by CharaterEntityNew just before OnStart, and public so the entity can write it.
    /// </summary>
    public bool m_isInit = false;

    public virtual void OnAwake(CharaterEntityNew entity)
    {
        m_entity = entity;
    }

    public virtual void OnDestory()
    {

    }

    public virtual void OnEnable()
    {

    }

    public virtual void OnStart()
    {

    }

    public virtual void OnDisable()
    {

    }

    public virtual void OnUpdate()
    {

    }
}
