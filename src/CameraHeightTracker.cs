/*
 * Each frame, sends the active transform's height to the sound system as a fraction between two
 * heights read once at Start.
 */
using UnityEngine;

public class CameraHeightTracker : MonoBehaviour
{
    public Transform lowest;
    public Transform highest;
    public Transform active;

    float minY;
    float maxY;

	void Start()
    {
        minY = lowest.position.y;
        maxY = highest.position.y;
    }

    void Update()
    {
        // For example, lowest at 0, highest at 10 and active at 2.5 give 0.25; nothing clamps the
        // result.
        SoundSystem.SetCameraHeight(
                                    (active.position.y - minY)
                                    /
                                    (maxY - minY)
            );
    }
}
