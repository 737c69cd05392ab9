/*
 * Turns its object's mesh into a wireframe when it starts, by replacing the mesh with a
 * line-topology copy whose indices trace every triangle's three edges. It then tints the renderer
 * with the stored color. The Color property always stores the value but only pushes it to the
 * material once Start has set the renderer, so a color assigned before Start is applied then.
 */
using System.Collections.Generic;
using MSCLoader;
using UnityEngine;

internal class AttachmentPointRenderer : MonoBehaviour
{
    public Renderer renderer; 
    private Color color;

    private void Start()
    {
        ModConsole.Log("Initializing wireframe renderer...");
        var meshFilter = GetComponent<MeshFilter>();
        if (meshFilter != null)
        {
            ModConsole.Log("Creating wireframe...");
            meshFilter.mesh = CreateWireframe(meshFilter.sharedMesh);
            renderer = GetComponent<Renderer>();
            renderer.material.color = color;
        }
    }

    private Mesh CreateWireframe(Mesh src)
    {
        Mesh mesh = new Mesh();
        int[] trianglesOld = src.triangles;
        // Each triangle (a, b, c) becomes the pairs a-b, b-c and c-a, so every 3 triangle indices
        // yield 6 line indices; edges shared by neighbouring triangles are emitted once per
        // triangle.
        var edgesIndices = new List<int>(trianglesOld.Length * 2);
        for (int i = 0; i < trianglesOld.Length; i += 3)
        {
            edgesIndices.Add(trianglesOld[i]);
            edgesIndices.Add(trianglesOld[i + 1]);
            edgesIndices.Add(trianglesOld[i + 1]);
            edgesIndices.Add(trianglesOld[i + 2]);
            edgesIndices.Add(trianglesOld[i + 2]);
            edgesIndices.Add(trianglesOld[i]);
        }
        mesh.vertices = src.vertices;
        mesh.uv = src.uv;
        mesh.normals = src.normals;
        mesh.tangents = src.tangents;
        // All lines go into submesh 0, while the vertex attributes above are copied unchanged so
        // the indices still refer to the same vertices.
        mesh.SetIndices(edgesIndices.ToArray(), MeshTopology.Lines, 0);
        return mesh;
    }

    public Color Color
    {
        get => color;
        set
        {
            color = value;
            if (renderer != null) renderer.material.color = color;
        }
    }
}
