/*
 * Starts the load of two highlight materials once and stores each one by path when its load
 * callback finds the resource, and looks up the _Color and _Brightness shader property ids on
 * first use. Clear does nothing.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class BuildCacheControl : Singleton<BuildCacheControl>
{
    private bool hasInit = false;
    public const string HEIGH_MATERIAL = "mat/spriteSelect.mat";
    public const string HEIGH_DEFAULT_MATERIAL = "mat/sprite_diffuse_select.mat";
    
    private int m_colorPropertyID = -1;
    public int ColorPropertyID
    {
        get
        {
            // -1 marks an id that has not been looked up yet.
            if (m_colorPropertyID < 0)
            {
                m_colorPropertyID = Shader.PropertyToID("_Color");
            }
            return m_colorPropertyID;
        }
    }

    private int m_brightnessPropertyID = -1;
    public int BrightnessPropertyID
    {
        get
        {
            if (m_brightnessPropertyID < 0)
            {
                m_brightnessPropertyID = Shader.PropertyToID("_Brightness");
            }
            return m_brightnessPropertyID;
        }
    }

    public void Init()
    {
        if (hasInit)
        {
            return;
        }
        // The flag is set before loading, so later Init calls never retry a load that failed.
        hasInit = true;
        LoadMaterial();
    }

    public void Clear()
    {
        
    }

    void LoadMaterial()
    {
        // Loads each highlight material key into cacheMaterial.
        foreach (var key in new[] { HEIGH_MATERIAL, HEIGH_DEFAULT_MATERIAL })
        {
            LoadMaterial(key);
        }
    }
    void LoadMaterial(string key)
    {
        LoadControl.loadOne(key, () =>
        {
            object mOb = LoadControl.getResource(key);
            if (mOb == null)
            {
                return;
            }
            // A resource that is not a Material is stored as a null entry.
            cacheMaterial[key] = mOb as Material;
        }, -1);
    }

    Dictionary<string, Material> cacheMaterial = new Dictionary<string, Material>();
}
