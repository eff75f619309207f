// Stand-in for Adventure Creator (AC): KickStarter, dialogue, inventory, languages, options and events, written for this project from the game's call sites.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AC
{
    public enum InputMethod { MouseAndKeyboard, KeyboardOrController, TouchScreen }

    public enum LoadingGame { No, InSameScene, InNewScene, JustSwitchingPlayer }

    public interface ITranslatable
    {
        string GetTranslatableString(int index);
        int GetTranslationID(int index);
    }

    public static class KickStarter
    {
        static Player _player;

        /// <summary>The Player set by the host, else the one found in the scene.</summary>
        public static Player player
        {
            get
            {
                if (_player == null)
                {
                    _player = UnityEngine.Object.FindObjectOfType<Player>();
                }
                return _player;
            }
            set { _player = value; }
        }

        public static Dialog dialog { get; private set; } = new Dialog();
        public static SettingsManager settingsManager { get; private set; } = new SettingsManager();
        public static RuntimeInventory runtimeInventory { get; private set; } = new RuntimeInventory();
        public static RuntimeLanguages runtimeLanguages { get; private set; } = new RuntimeLanguages();
        public static SceneChanger sceneChanger { get; private set; } = new SceneChanger();
        public static LevelStorage levelStorage { get; private set; } = new LevelStorage();

        /// <summary>Host: fresh framework state (for tests).</summary>
        public static void Reset()
        {
            _player = null;
            dialog = new Dialog();
            settingsManager = new SettingsManager();
            runtimeInventory = new RuntimeInventory();
            runtimeLanguages = new RuntimeLanguages();
            sceneChanger = new SceneChanger();
            levelStorage = new LevelStorage();
            GlobalVariables.Reset();
            PlayerMenus.Reset();
            Options.SetLanguage(0);
        }
    }

    public class Speech
    {
        public readonly Char speaker;
        public readonly string text;

        public Speech(Char speaker, string text)
        {
            this.speaker = speaker;
            this.text = text;
        }
    }

    public class Dialog
    {
        /// <summary>Every line spoken, as "speaker: line".</summary>
        public readonly List<string> lines = new List<string>();

        public Speech StartDialog(Char _speaker, string _text, SpeechFlavourConfig flavour = null, bool isBackground = false)
        {
            string line = (_speaker != null ? _speaker.name : "") + ": " + _text;
            lines.Add(line);
            // The line goes to the console and the call returns at once, and flavour and
            // isBackground are ignored; AC instead shows the line as speech that stays up for a
            // while.
            Console.WriteLine(line);
            return new Speech(_speaker, _text);
        }
    }

    public class SettingsManager
    {
        public InputMethod inputMethod;
    }

    public class RuntimeInventory
    {
        readonly HashSet<int> items = new HashSet<int>();

        public bool IsCarryingItem(int _invID)
        {
            return items.Contains(_invID);
        }

        /// <summary>Host: give the player an item.</summary>
        public void Add(int _invID)
        {
            items.Add(_invID);
        }

        /// <summary>Host: take an item away.</summary>
        public void Remove(int _invID)
        {
            items.Remove(_invID);
        }
    }

    public class RuntimeLanguages
    {
        readonly Dictionary<(int, int), string> translations = new Dictionary<(int, int), string>();

        /// <summary>Language 0 gives the text; a known translation of the line in that language gives it; else the text.</summary>
        public string GetTranslation(string originalText, int _lineID, int language)
        {
            if (language != 0 && translations.TryGetValue((_lineID, language), out string text))
            {
                return text;
            }
            return originalText;
        }

        /// <summary>Host: make a translation of a line known.</summary>
        public void AddTranslation(int _lineID, int language, string text)
        {
            translations[(_lineID, language)] = text;
        }
    }

    public static class Options
    {
        static int language;

        public static int GetLanguage()
        {
            return language;
        }

        /// <summary>Host: choose the language.</summary>
        public static void SetLanguage(int _language)
        {
            language = _language;
        }
    }

    public static class EventManager
    {
        public delegate void Delegate_AfterChangeScene(LoadingGame loadingGame);
        public delegate void Delegate_SaveID(int saveID);
        public delegate void Delegate_OnBeginActionList(ActionList actionList, ActionListAsset actionListAsset, int startingIndex, bool isSkipping);
        public delegate void Delegate_NoParameters();

        public static event Delegate_AfterChangeScene OnAfterChangeScene;
        public static event Delegate_SaveID OnBeforeSaving;
        public static event Delegate_OnBeginActionList OnBeginActionList;
        public static event Delegate_NoParameters OnFinishLoading;

        public static void RaiseAfterChangeScene(LoadingGame loadingGame)
        {
            OnAfterChangeScene?.Invoke(loadingGame);
        }

        public static void RaiseBeforeSaving(int saveID)
        {
            OnBeforeSaving?.Invoke(saveID);
        }

        public static void RaiseBeginActionList(ActionList actionList, ActionListAsset actionListAsset, int startingIndex, bool isSkipping)
        {
            OnBeginActionList?.Invoke(actionList, actionListAsset, startingIndex, isSkipping);
        }

        public static void RaiseFinishLoading()
        {
            OnFinishLoading?.Invoke();
        }
    }
}
