using UnityEngine;

namespace HighlightPlus {

    /// <summary>
    /// Delegate for supplying a custom highlight start event.
    /// </summary>
    public delegate bool OnObjectHighlightStartEvent(GameObject obj);

    /// <summary>
    /// Delegate for supplying a custom highlight end event.
    /// </summary>
    public delegate void OnObjectHighlightEndEvent(GameObject obj);

    ///<summary>Delegate for supplying a custom highlight event per renderer.</summary>
    public delegate bool OnRendererHighlightEvent(Renderer renderer);
}
