// Stand-ins for two plug-ins the game names: the GoogleAnalyticsV4 analytics component (only a field's type)
// and the FullSerializer library (only named in using lines). Written for this project from the game's call sites.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
}

namespace FullSerializer
{
    // A namespace needs a type in it for `using FullSerializer;` to compile; nothing uses this marker.
    internal class Marker
    {
    }
}
