/*
 * In play mode, writes renderQueue on every FixedUpdate to the material of each Renderer found
 * under this object at Start. Reading renderer.material gives each renderer its own material
 * instance; in edit mode nothing is written.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RenderQueueModifier : MonoBehaviour
{
    public int renderQueue;

    private Renderer[] _renderers;
    // Use this for initialization
    void Start()
    {
        init();
    }

    void FixedUpdate()
    {
        updateRender();
    }

    public void init()
    {
        _renderers = GetComponentsInChildren<Renderer>();
    }

    public void updateRender()
    {
        int _queue = renderQueue;

        foreach (Renderer renderer in _renderers)
        {
            if (Application.isPlaying)
            {
                renderer.material.renderQueue = _queue;
            }
        }
    }
}
