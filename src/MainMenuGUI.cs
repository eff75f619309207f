/*
 * Button handlers that each open a fixed external web page in the system browser through
 * Application.OpenURL.
 */
using UnityEngine;

public class MainMenuGUI : MonoBehaviour
{
    public void WishlistNow()
    {
        Application.OpenURL("https://store.steampowered.com/app/1115690/Yes_Your_Grace");
    }

    public void SocialMedia()
    {
        Application.OpenURL("https://social.example/studio");
    }

    public void Sequel()
    {
        Application.OpenURL("https://store.steampowered.com/app/1373090/");
    }
}
