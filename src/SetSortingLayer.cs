using UnityEngine;

/// <summary>
/// Sets the sorting layer info for a GameObject, works only for sprites
/// With this script we can control easily sorting level and better levels by name using prefabs.
/// </summary>
public class SetSortingLayer : MonoBehaviour
{

    public string sortingLayerName;

    public int sortingOrder;
    public int sort_id;
    public string sort_name;
    public int sort_order;

    /// <summary>
    /// These fields only copy the renderer's current sorting values for display, and the renderer
    /// itself is not changed.
    /// </summary>
    void Start()
    {
        var sr = GetComponent<Renderer>();
        sort_id = sr.sortingLayerID;
        sort_name = sr.sortingLayerName;
        sort_order = sr.sortingOrder;
    }
}
