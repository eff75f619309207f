using UnityEngine;

/// <summary>
/// Loads prisoners.
/// </summary>
public class LoadPrisoners : MonoBehaviour
{
    /// <summary>
    /// Asks DungeonManager to refresh its cell slots.
    /// </summary>
    void LoadDungeonCells()
    {
        DungeonManager.instance.CheckCellSlots(); 
    }
}
