/*
 * Refreshes the lords roster. When global integer 0 is above 30, HideLords first rebuilds the
 * hasHeardOf flags. Each assigned roster GameObject is then matched by name to a lord: it is shown
 * with refreshed icons if that lord is heard of, and hidden otherwise.
 */
using UnityEngine;
using AC;

public class LordsPanel : MonoBehaviour
{
    public GameObject[] lordGO = new GameObject[LordManager.MAX_LORDS];

    public void UpadateLords()
    {
        // Must come before the loop because it can rewrite the hasHeardOf flags that the loop
        // reads.
        HideLords();

        for (int i = 0; i < LordManager.MAX_LORDS; i++)
        {
            if(lordGO[i] != null)
            {
                for(int j = 0; j < LordManager.MAX_LORDS; j++)
                {
                    if(lordGO[i] != null)
                    {
                        // Empty lord names never match, and break stops at the first lord with the
                        // same name; a roster object with no matching lord keeps its current
                        // active state.
                        if(lordGO[i] != null && LordManager.instance.lordName[j] != string.Empty && lordGO[i].name == LordManager.instance.lordName[j])
                        {
                            if (LordManager.instance.hasHeardOf[j])
                            {
                                lordGO[i].GetComponent<LordButtonIcons>().UpdateLordIcons();
                                lordGO[i].SetActive(true);
                            }
                            else
                            {
                                lordGO[i].SetActive(false);
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    private void HideLords()
    {
        // At 30 or below the flags are left as they are. Above 30 every flag is cleared and only
        // the listed lords are set again, so any other lord heard of earlier becomes hidden.
        if(GlobalVariables.GetIntegerValue(0) > 30)
        {
            //Set all to false first
            for(int i = 0; i < LordManager.MAX_LORDS; i++)
            {
                LordManager.instance.hasHeardOf[i] = false;
            }

            //Set all should be heard of
            LordManager.instance.hasHeardOf[7] = true;
            LordManager.instance.hasHeardOf[24] = true;
            LordManager.instance.hasHeardOf[25] = true;

            // Lords 18 and 16 are set again only while they are not dead; lord 17 is set only when
            // popup 173 holds one of two values.
            if(LordManager.instance.isDead[18] == false)
            {
                LordManager.instance.hasHeardOf[18] = true;
            }

            //Lord of Dust
            if (GlobalVariables.GetPopupValue(172, 0) == "dustLord" && LordManager.instance.isDead[16] == false)
            {
                LordManager.instance.hasHeardOf[16] = true;
            }

            //Trader (Radovia)
            if (GlobalVariables.GetPopupValue(173, 0) == "buySpices" || GlobalVariables.GetPopupValue(173, 0) == "helpRadovia")
            {
                LordManager.instance.hasHeardOf[17] = true;
            }

        }
    }

}
