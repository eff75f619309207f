// Stand-in for Adventure Creator (AC): menus, written for this project from the game's call sites.
using System.Collections.Generic;

namespace AC
{
    public class MenuElement
    {
        public string title;
        public bool IsVisible { get; set; } = true;
    }

    public class MenuToggle : MenuElement
    {
        public bool isOn;
    }

    public class Menu
    {
        public string title;
        public readonly Dictionary<string, MenuElement> elements = new Dictionary<string, MenuElement>();
        bool isOn;
        bool uiDisabled;

        /// <summary>Returns true if the menu was off.</summary>
        public bool TurnOn(bool doFade = true)
        {
            bool changed = !isOn;
            isOn = true;
            uiDisabled = false;
            return changed;
        }

        /// <summary>Returns true if the menu was on.</summary>
        public bool TurnOff(bool doFade = true)
        {
            bool changed = isOn;
            isOn = false;
            return changed;
        }

        public bool IsOn()
        {
            return isOn;
        }

        public bool IsVisible()
        {
            return isOn && !uiDisabled;
        }

        public void DisableUI()
        {
            uiDisabled = true;
        }
    }

    /// <summary>Menus and their elements are made the first time they are named.</summary>
    public static class PlayerMenus
    {
        static readonly Dictionary<string, Menu> menus = new Dictionary<string, Menu>();

        public static Menu GetMenuWithName(string menuName)
        {
            if (!menus.TryGetValue(menuName, out Menu menu))
            {
                menu = new Menu { title = menuName };
                menus[menuName] = menu;
            }
            return menu;
        }

        public static MenuElement GetElementWithName(string menuName, string menuElementName)
        {
            Menu menu = GetMenuWithName(menuName);
            if (!menu.elements.TryGetValue(menuElementName, out MenuElement element))
            {
                element = new MenuToggle { title = menuElementName };
                menu.elements[menuElementName] = element;
            }
            return element;
        }

        /// <summary>Host: forget every menu (for tests).</summary>
        public static void Reset()
        {
            menus.Clear();
        }
    }
}
