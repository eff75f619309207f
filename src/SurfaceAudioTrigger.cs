/*
 * Turns a trigger zone into an area that switches an AC character's floor type. On entry it
 * remembers the character's current floor and applies its own floor type. On exit it restores the
 * remembered floor, but only when SetOnExit is set.
 */
using UnityEngine;

public class SurfaceAudioTrigger : MonoBehaviour
{
    public FloorType floorType;
    /// <summary>
    /// Holds the floor of the last character to enter.
    /// </summary>
    FloorType surroundingFloorType;
    public bool SetOnExit = false;

    private void Awake()
    {
        Transform trans = transform;
        trans.position = new Vector3(trans.position.x, trans.position.y, 1);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        AC.Char character = other.gameObject.GetComponent<AC.Char>();
        if (character != null)
        {
            surroundingFloorType = character.GetFloor();
            character.SetFloor(floorType);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if(!SetOnExit)
        {
            return;
        }

        AC.Char character = other.gameObject.GetComponent<AC.Char>();
        if (character != null)
        {
            character.SetFloor(surroundingFloorType);
        }
    }
}
