// Stand-in for Adventure Creator (AC): characters, hotspots and constant IDs, written for this project from the game's call sites.
using UnityEngine;

namespace AC
{
    public class ConstantID : MonoBehaviour
    {
        public int constantID;
    }

    public class Char : MonoBehaviour
    {
        public Vector3 lookDirection;
        MoveSound footsteps;

        MoveSound Footsteps
        {
            get
            {
                if (footsteps == null)
                {
                    footsteps = new MoveSound(transform);
                }
                return footsteps;
            }
        }

        public void MoveToPoint(Vector3 point, bool run = false, bool usePathfinding = false)
        {
            // Sets the position at once and ignores run and usePathfinding, whereas in AC the
            // character walks to the point over the following frames.
            transform.position = point;
        }

        public void Teleport(Vector3 _position, bool recalculateActivePathFind = false)
        {
            transform.position = _position;
        }

        public void SetLookDirection(Vector3 _direction, bool isInstant)
        {
            lookDirection = _direction;
        }

        public void SetFloor(FloorType floorType)
        {
            Footsteps.SetFloor(floorType);
        }

        public FloorType GetFloor()
        {
            return Footsteps.GetFloor();
        }
    }

    public class Player : Char
    {
    }

    public class Hotspot : MonoBehaviour
    {
        bool isOn = true;

        public void TurnOn()
        {
            isOn = true;
        }

        public void TurnOff()
        {
            isOn = false;
        }

        public bool IsOn()
        {
            return isOn;
        }
    }
}
