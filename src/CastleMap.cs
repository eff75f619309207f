/*
 * Closes the castle map and tutorial menus, then walks the player to a point 1.2 units to the side
 * of the scene object named King Eryk, on the side nearer x = 0.
 */
using UnityEngine;

public class CastleMap : MonoBehaviour
{

    public void CloseCastleMap()
    {
        AC.PlayerMenus.GetMenuWithName("Castle Map").DisableUI();
        GameObject King = GameObject.Find("King Eryk");
        Vector3 targetPosition = new Vector3(0, 0, 0);
        // For example, the King at x = 3 gives a target of 1.8, and at x = -2 gives -0.8.
        if(King.transform.position.x > 0)
        {
            targetPosition = new Vector3(King.transform.position.x - 1.2f, King.transform.position.y, King.transform.position.z);
        }
        else
        {
            targetPosition = new Vector3(King.transform.position.x + 1.2f, King.transform.position.y, King.transform.position.z);
        }
        AC.PlayerMenus.GetMenuWithName("Tutorial Box").TurnOff(true);
        AC.KickStarter.player.MoveToPoint(targetPosition, false);
    }
}
