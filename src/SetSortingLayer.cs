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
    /// Puts the renderer on the layer and order set here; the sort_ fields then show its values.
    /// </summary>
    void Start()
    {
        var sr = GetComponent<Renderer>();
        sr.sortingLayerName = sortingLayerName;
        sr.sortingOrder = sortingOrder;
        sort_id = sr.sortingLayerID;
        sort_name = sr.sortingLayerName;
        sort_order = sr.sortingOrder;
    }
}
