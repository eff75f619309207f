using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stores the active scene for move-to-scene function.
/// </summary>
public class GetActiveScene : MonoBehaviour
{
    /// <summary>
    /// Static so the stored scene survives across instances and loads.
    /// </summary>
    public static Scene scene;

    public static void GetScene()
    {
        scene = SceneManager.GetActiveScene();
    }
}
