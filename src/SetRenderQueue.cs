/*
 * Applies renderQueue to the materials of the Renderers under this object, but only when the value
 * changed since the last write. In play mode it changes each renderer's own material instance. In
 * edit mode it changes the shared material asset, which affects every user of it, and logs the new
 * queue.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetRenderQueue : MonoBehaviour
{
    public int renderQueue = 3000;

    private Renderer[] _renderers;
    /// <summary>
    /// Starts at 0. The default 3000 therefore differs on the first FixedUpdate and is applied, but
    /// a renderQueue of 0 is never written.
    /// </summary>
    private int _lastQueue;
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

        if (_lastQueue != _queue)
        {
            _lastQueue = _queue;

            foreach (Renderer renderer in _renderers)
            {
                if (Application.isPlaying)
                {
                    renderer.material.renderQueue = _lastQueue;
                }
                else
                {
					renderer.sharedMaterial.renderQueue = _lastQueue;
					Debug.Log(renderer.sharedMaterial.renderQueue);
                }
            }
        }
    }
}
