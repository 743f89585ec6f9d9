using UnityEngine;

/// <summary>
/// Spawner position and other attributes class to be used in SpawnData at Scene makereference
/// </summary>
public class SpawnDef : MonoBehaviour
{

    /// <summary>
    /// This holds data only and has no behaviour.
    /// </summary>
    public int level;
    public int step;
    public int number;
    public SpawnType type = SpawnType.UNKNOWN;
}
