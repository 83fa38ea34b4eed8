/*
 * Merges several skinned meshes into one SkinnedMeshRenderer on a target object, rebinding their
 * bones to same-named transforms under a model. It remembers which meshes it built so it can
 * destroy them when it replaces them. A single optional callback, set and cleared separately, runs
 * after each merge.
 */
using UnityEngine;
using System.Collections.Generic;

public class NpcSkinManager : Singleton<NpcSkinManager>
{
    /// <summary>
    /// Called after each merge. Any exception it throws is caught and dropped.
    /// </summary>
    private System.Action _combineCallback;
    /// <summary>
    /// Meshes created by CombinSkin. Only these are destroyed when a merge replaces the renderer,
    /// so meshes from elsewhere are left alone.
    /// </summary>
    private readonly HashSet<Mesh> _combinedMeshes = new HashSet<Mesh>();

    public void SetCombineCallback(System.Action cb)
    {
        _combineCallback = cb;
    }

    public void ClearCombineCallback()
    {
        _combineCallback = null;
    }

    /// <summary>
    /// 合并皮肤
    /// </summary>
    /// <param name="npcObj"></param>模型预设
    /// <param name="skinobject"></param>挂载组件对象
    /// <param name="meshes"></param>蒙皮
    /// <param name="isCombine">皮肤合并</param>
    public void CombinSkin(GameObject npcObj, GameObject skinobject, SkinnedMeshRenderer[] meshes, bool isCombine)
    {
        Transform thisTransform = npcObj.transform;
        // Includes inactive children, so bones on disabled objects can still be matched.
        Transform[] bonesArrays = npcObj.GetComponentsInChildren<Transform>(true);

        List<Material> myMats = new List<Material>(8);
        List<CombineInstance> myCombileInstances = new List<CombineInstance>(8);
        List<Transform> bonesList = new List<Transform>();

        for (int i = 0; i < meshes.Length; i++)
        {
            SkinnedMeshRenderer skinnedMesh = meshes[i];

            // Meshes without materials add no submeshes, materials or bones.
            if (skinnedMesh.sharedMaterials == null || skinnedMesh.sharedMaterials.Length == 0)
                continue;

            // Adds one material per shared material and one combine entry per submesh. Example:
            // meshes with 2 and 1 submeshes and as many materials give 3 entries of each, which
            // line up when submeshes are kept separate.
            myMats.AddRange(skinnedMesh.sharedMaterials);

            for (int j = 0; j < skinnedMesh.sharedMesh.subMeshCount; j++)
            {
                CombineInstance cb = new CombineInstance();
                cb.mesh = skinnedMesh.sharedMesh;
                cb.subMeshIndex = j;

                myCombileInstances.Add(cb);
            }


            // Bones are appended per mesh in source order, so meshes with 20 and 15 bones give a
            // 35-entry list.
            for (int boneIndex = 0; boneIndex < skinnedMesh.bones.Length; boneIndex++)
            {
                bool isSearch = false;
                // The first transform with a matching name wins. A bone with no match binds to the
                // model root, so bone indices stay in line.
                for (int b = 0; b < bonesArrays.Length; b++)
                {
                    if (skinnedMesh.bones[boneIndex].name.Equals(bonesArrays[b].name))
                    {
                        bonesList.Add(bonesArrays[b]);
                        isSearch = true;
                        break;
                    }
                }
                if (!isSearch)
                    bonesList.Add(thisTransform);
            }
        }

        SkinnedMeshRenderer temp = skinobject.GetComponent<SkinnedMeshRenderer>();
        if (temp != null)
        {
            Mesh oldMesh = temp.sharedMesh;
            // DestroyImmediate removes the renderer at once, so AddComponent below can put a new
            // one on the same object.
            Object.DestroyImmediate(temp);
            if (oldMesh != null && _combinedMeshes.Remove(oldMesh))
                Object.Destroy(oldMesh);
        }
        SkinnedMeshRenderer skinnedMeshRenderer = skinobject.AddComponent<SkinnedMeshRenderer>();
        skinnedMeshRenderer.sharedMesh = new Mesh();
        _combinedMeshes.Add(skinnedMeshRenderer.sharedMesh);
        // A true isCombine merges all entries into one submesh, while false keeps one submesh per
        // entry. Transforms are not applied, so vertices stay in each source mesh's own space.
        skinnedMeshRenderer.sharedMesh.CombineMeshes(myCombileInstances.ToArray(), isCombine, false);
        skinnedMeshRenderer.bones = bonesList.ToArray();
        skinnedMeshRenderer.materials = myMats.ToArray();

        try
        {
            if (_combineCallback != null)
            {
                _combineCallback();
            }
        }
        catch { }
    }
}
