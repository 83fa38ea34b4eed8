/*
 * Draws an outline around a character by appending two extra materials, a mask and a fill, to each
 * child renderer and driving them through shader properties. Awake queues the two material assets
 * with LoadControl. LoadCom then makes per-component copies, writes smoothed normals into each
 * mesh's fourth UV channel, adds a combined submesh and attaches the outline if the component is
 * enabled. OnEnable, OnDisable, Close and ReRush add or strip the outline materials, and ReRush
 * also rebuilds the renderer list after the model changes. Setters and attach calls only raise
 * needsUpdate; Update then pushes color, width and depth-test settings to the materials once.
 */
using ShineEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The type Npc outline.
/// </summary>
[DisallowMultipleComponent]
public class NpcOutline : MonoBehaviour {

    [SerializeField]
    Mode outlineMode = Mode.OutlineVisible;

    [SerializeField]
    Color outlineColor = new Color(0.11f, 0.11f, 0.11f, 0.27f);

    [SerializeField, Range(0f, 50f)]
    float outlineWidth = 0.23f;

    [Header("Optional")]

    [TooltipAttribute("Precompute enabled: Per-vertex calculations are performed in the editor and serialized with the object. Precompute disabled: Per-vertex calculations are performed at runtime in Awake(). This may cause a pause for large meshes.")]
    [SerializeField]
    bool precomputeOutline;

    /// <summary>
    /// bakeKeys and bakeValues are parallel: the normals at index i belong to the mesh at index i,
    /// and OnValidate clears both when their counts differ.
    /// </summary>
    [SerializeField, HideInInspector]
    List<Mesh> bakeKeys = new List<Mesh>();

    [SerializeField, HideInInspector]
    List<ListVector3> bakeValues = new List<ListVector3>();

    /// <summary>
    /// Captured in Awake and ReRush; children added later are not outlined until ReRush runs.
    /// </summary>
    List<Renderer> renderers;
    Material outlineMaskMaterial;
    Material outlineFillMaterial;
    bool needsUpdate;

    private IntList _recordResourceSet = new IntList();

    void Awake()
    {
        // Index 0 is the fill material and index 1 the mask; LoadCom reads them in this order.
        _recordResourceSet.add(LoadControl.getResourceIDByName("mat/OutlineFill.mat"));
        _recordResourceSet.add(LoadControl.getResourceIDByName("mat/OutlineMask.mat"));
        
        renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
        LoadControl.loadList(_recordResourceSet, this.LoadCom);
    }
    
    private void LoadCom() {
        // Instantiate gives this component its own material copies, so setting properties on them
        // leaves the loaded assets unchanged, and OnDestroy destroys these copies.
        outlineFillMaterial = Instantiate(LoadControl.getUnityObjectByType<Material>(_recordResourceSet[0]));
        outlineMaskMaterial = Instantiate(LoadControl.getUnityObjectByType<Material>(_recordResourceSet[1]));
        outlineFillMaterial.name = "OutlineFill (Instance)";
        outlineMaskMaterial.name = "OutlineMask (Instance)";
        LoadSmoothNormals();
        if (this.enabled) {
            ShowOutLine();
        }
    }

    void OnEnable()
    {
        // Until LoadCom has run there is nothing to attach, and LoadCom attaches the outline
        // itself; calling Close first prevents a second mask and fill pair.
        if (outlineMaskMaterial == null) {
            return;
        }
        Close();
        ShowOutLine();
    }
    void ShowOutLine() {
        foreach (var renderer in renderers) {
            if (renderer == null) {
                continue;
            }
            // Renderers named shadow are left without an outline.
            if (renderer.name == "shadow") {
                continue;
            }
            var materials = renderer.sharedMaterials.ToList();

            materials.Add(outlineMaskMaterial);
            materials.Add(outlineFillMaterial);

            // Assigning materials replaces the array, with mask then fill added after the existing
            // materials.
            renderer.materials = materials.ToArray();
        }
        needsUpdate = true;
    }

    void OnValidate()
    {
        needsUpdate = true;

        // && binds tighter than ||, so both lists are cleared when precompute is off but baked
        // data remains, or when their counts differ.
        if (!precomputeOutline && bakeKeys.Count != 0 || bakeKeys.Count != bakeValues.Count)
        {
            bakeKeys.Clear();
            bakeValues.Clear();
        }

        // Bakes once when precompute is on and nothing is stored yet.
        if (precomputeOutline && bakeKeys.Count == 0)
        {
            Bake();
        }
    }

    void Update()
    {
        if (needsUpdate)
        {
            needsUpdate = false;
            UpdateMaterialProperties();
        }
    }

    void OnDisable()
    {
        foreach (var renderer in renderers) {
            if (renderer == null) {
                continue;
            }
            var materials = renderer.sharedMaterials.ToList();
            
            // Matches by prefix because the outline materials' names carry an instance suffix.
            // The loop stops above index 0, so the first material is never removed.
            for (int i = materials.Count - 1;i > 0;i--) {
                if (materials[i].name.StartsWithFast("Outline")) {
                    materials.RemoveAt(i);
                }
            }
            renderer.materials = materials.ToArray();
        }
    }

    /// <summary>
    /// Same removal as OnDisable, callable from outside while the component stays enabled.
    /// </summary>
    public void Close() {
        foreach (var renderer in renderers) {
            if (renderer == null) {
                continue;
            }

            var materials = renderer.sharedMaterials.ToList();
            for (int i = materials.Count - 1; i > 0; i--)
            {
                if (materials[i].name.StartsWithFast("Outline"))
                {
                    materials.RemoveAt(i);
                }
            }
            renderer.materials = materials.ToArray();
        }
    }
    public void ReRush() {
        Close();
        // Close runs before the list is rebuilt, so outlines are stripped from the old renderers,
        // which may be gone after a skin swap.
        renderers = new List<Renderer>(GetComponentsInChildren<Renderer>());
        if (outlineMaskMaterial == null) {
            return;
        }
        LoadSmoothNormals();
        // A disabled component gets no outline here. OnEnable attaches it later.
        if (!this.enabled) {
            return;
        }
        foreach (var renderer in renderers)
        {
            if (renderer.name == "shadow") {
                continue;
            }
            var materials = renderer.sharedMaterials.ToList();

            materials.Add(outlineMaskMaterial);
            materials.Add(outlineFillMaterial);

            renderer.materials = materials.ToArray();
        }
        needsUpdate = true;
    }

    void OnDestroy()
    {
        // Destroy material instances
        if (outlineMaskMaterial != null)
        {
            Destroy(outlineMaskMaterial);
        }

        if (outlineFillMaterial != null)
        {
            Destroy(outlineFillMaterial);
        }

        // Releases the two resources registered in Awake.
        LoadControl.unloadList(_recordResourceSet);
        renderers.Clear();
    }

    /// <summary>
    /// Runs from OnValidate and stores one entry per distinct shared mesh.
    /// </summary>
    void Bake()
    {
        var bakedMeshes = new HashSet<Mesh>();

        foreach (var meshFilter in GetComponentsInChildren<MeshFilter>())
        {
            // Skip duplicates
            if (!bakedMeshes.Add(meshFilter.sharedMesh))
            {
                continue;
            }

            // Serialize smooth normals
            var smoothNormals = SmoothNormals(meshFilter.sharedMesh);

            bakeKeys.Add(meshFilter.sharedMesh);
            bakeValues.Add(new ListVector3() { data = smoothNormals });
        }
    }

    void LoadSmoothNormals()
    {
        // registeredMeshes is static, so all outline components share it; clearing it here limits
        // the skip below to meshes seen within this one call.
        registeredMeshes.Clear();

        foreach (var meshFilter in GetComponentsInChildren<MeshFilter>())
        {
            // Skip if smooth normals have already been adopted
            if (!registeredMeshes.Add(meshFilter.sharedMesh))
            {
                continue;
            }
            // Baked normals are used when present, otherwise they are computed now.
            int index = bakeKeys.IndexOf(meshFilter.sharedMesh);
            // Retrieve or generate smooth normals
            var smoothNormals = (index >= 0) ? bakeValues[index].data : SmoothNormals(meshFilter.sharedMesh);

            // uv4
            meshFilter.sharedMesh.SetUVs(3, smoothNormals);

            // Combine submeshes
            var renderer = meshFilter.GetComponent<Renderer>();

            if (renderer != null)
            {
                CombineSubmeshes(meshFilter.sharedMesh, renderer.sharedMaterials);
            }
        }

        // Skinned meshes get an all-zero uv4 instead of smooth normals, unless the same mesh was
        // already handled through a MeshFilter above.
        foreach (var skinnedMeshRenderer in GetComponentsInChildren<SkinnedMeshRenderer>())
        {
            // Skip if smooth normals have already been adopted
            if (!registeredMeshes.Add(skinnedMeshRenderer.sharedMesh))
            {
                continue;
            }
            // Clear uv4 manually if you are using Mesh Deformation
            skinnedMeshRenderer.sharedMesh.uv4 = new Vector2[skinnedMeshRenderer.sharedMesh.vertexCount];

            // Combine submeshes
            CombineSubmeshes(skinnedMeshRenderer.sharedMesh, skinnedMeshRenderer.sharedMaterials);
        }
    }

    /// <summary>
    /// Returns one normal per vertex: vertices at exactly the same position get the normalized
    /// average of their normals. Example: two coincident vertices with normals (1,0,0) and (0,1,0)
    /// both get about (0.71,0.71,0).
    /// </summary>
    List<Vector3> SmoothNormals(Mesh mesh)
    {
        // Group vertices by location
        var groups = mesh.vertices.Select((vertex, index) => new KeyValuePair<Vector3, int>(vertex, index)).GroupBy(pair => pair.Key);

        // Copy normals to a new list
        var smoothNormals = new List<Vector3>(mesh.normals);

        // Average normals for grouped vertices
        foreach (var group in groups)
        {
            // Skip single vertices
            if (group.Count() == 1)
            {
                continue;
            }

            // Calculate the average normal
            var smoothNormal = Vector3.zero;

            foreach (var pair in group)
            {
                // Guards meshes whose normals list is shorter than the vertex list; such vertices
                // are left out of the average.
                if (pair.Value < smoothNormals.Count)
                {
                    smoothNormal += smoothNormals[pair.Value];
                }
            }

            smoothNormal.Normalize();

            // Assign smooth normal to each vertex
            foreach (var pair in group)
            {
                if (pair.Value < smoothNormals.Count)
                {
                    smoothNormals[pair.Value] = smoothNormal;
                }
            }
        }

        return smoothNormals;
    }

    /// <summary>
    /// Adds one submesh holding all of the mesh's triangles, so materials past the original
    /// submeshes draw over the whole mesh. Example: 2 submeshes with 2 materials become 3
    /// submeshes, the last made of every triangle.
    /// </summary>
    void CombineSubmeshes(Mesh mesh, Material[] materials)
    {
        // Skip meshes with a single submesh
        if (mesh.subMeshCount == 1)
        {
            return;
        }

        // Skip if submesh count exceeds material count
        if (mesh.subMeshCount > materials.Length)
        {
            return;
        }

        // Append combined submesh
        mesh.subMeshCount++;
        mesh.SetTriangles(mesh.triangles, mesh.subMeshCount - 1);
    }

    void UpdateMaterialProperties()
    {
        if (outlineFillMaterial == null)
        {
            return;
        }
        // Apply properties according to mode
        outlineFillMaterial.SetColor("_OutlineColor", outlineColor);

        // Mask and fill each get a depth test: Always ignores occluders, LessEqual draws only
        // visible parts, and Greater draws only hidden ones.
        switch (outlineMode)
        {
            case Mode.OutlineAll:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth);
                break;

            case Mode.OutlineVisible:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth);
                break;

            case Mode.OutlineHidden:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Greater);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth);
                break;

            case Mode.OutlineAndSilhouette:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Always);
                outlineFillMaterial.SetFloat("_OutlineWidth", outlineWidth);
                break;

            case Mode.SilhouetteOnly:
                outlineMaskMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.LessEqual);
                outlineFillMaterial.SetFloat("_ZTest", (float)UnityEngine.Rendering.CompareFunction.Greater);
                // Width 0 leaves only the silhouette.
                outlineFillMaterial.SetFloat("_OutlineWidth", 0);
                break;
        }
    }
   
    public enum Mode
    {
        OutlineAll,
        OutlineVisible,
        OutlineHidden,
        OutlineAndSilhouette,
        SilhouetteOnly
    }
    
    /// <summary>
    /// Setters only raise needsUpdate; the material change lands in the next Update.
    /// </summary>
    public Mode OutlineMode
    {
        get { return outlineMode; }
        set
        {
            outlineMode = value;
            needsUpdate = true;
        }
    }

    public Color OutlineColor
    {
        get { return outlineColor; }
        set
        {
            outlineColor = value;
            needsUpdate = true;
        }
    }

    public float OutlineWidth
    {
        get { return outlineWidth; }
        set
        {
            outlineWidth = value;
            needsUpdate = true;
        }
    }

    /// <summary>
    /// Wrapper so a list of normals can be an element of a serialized list, which Unity cannot do
    /// with a nested List directly.
    /// </summary>
    [System.Serializable]
    private class ListVector3
    {
        public List<Vector3> data;
    }


    private static HashSet<Mesh> registeredMeshes = new HashSet<Mesh>();
}
