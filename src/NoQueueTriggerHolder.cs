using UnityEngine;
using AC;

/// <summary>
/// Triggers a cutscene upon detecting no queue.
/// </summary>
public class NoQueueTriggerHolder : MonoBehaviour
{
    /// <summary>
    /// Action list run when the queue is found empty.
    /// </summary>
    public ActionList noQueueTriggerActionList;
}
