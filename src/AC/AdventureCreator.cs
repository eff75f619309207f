/*
 * Declares the enumerations shared across the AC namespace, inside one region and with no
 * behaviour of their own. None sets explicit values, so each member's underlying int is its
 * position counting from zero, and a field left unassigned holds the first member.
 */
using UnityEngine;
using AC;
using System;

namespace AC
{
    #region Enums

    public enum AC_DisplayType { IconOnly, TextOnly, IconAndText };

    public enum AC_LabelType { Normal, Hotspot, DialogueLine, DialogueSpeaker, GlobalVariable, ActiveSaveProfile, InventoryProperty, DocumentTitle };
    public enum AC_InventoryBoxType { Default, HotspotBased, CustomScript, DisplaySelected, DisplayLastSelected, Container, CollectedDocuments };
    public enum AC_SliderType { Speech, Music, SFX, CustomScript, FloatVariable };
    public enum AC_GraphicType { Normal, DialoguePortrait, DocumentTexture };
	
	public enum AC_InputType { AlphaNumeric, NumbericOnly, AllowSpecialCharacters };
    /// <summary>
    /// PauseGameplay is the zero member and so the default list type.
    /// </summary>
    public enum ActionListType { PauseGameplay, RunInBackground };
    public enum ActionListSource { InScene, AssetFile };

    /// <summary>
    /// None is first, so a direction that was never assigned reads as None rather than Up.
    /// </summary>
    public enum AC_Direction { None, Up, Down, Left, Right };

    public enum AC_TimerType { Conversation, QuickTimeEventProgress, QuickTimeEventRemaining, LoadingProgress };
    /// <summary>
    /// On is the zero member, so a default AC_OnOff is On, not Off.
    /// </summary>
    public enum AC_OnOff { On, Off };
    public enum AC_ButtonClickType { TurnOffMenu, Crossfade, OffsetElementSlot, RunActionList, CustomScript, OffsetJournal, SimulateInput };
	public enum AC_SaveListType { Save, Load, Import };
	public enum AC_ShiftInventory { ShiftPrevious, ShiftNext };
	public enum AC_PositionType { Centred, Aligned, Manual, FollowCursor, AppearAtCursorAndFreeze, OnHotspot, AboveSpeakingCharacter, AbovePlayer };
    public enum AC_PositionType2 { Aligned, AbsolutePixels, RelativeToMenuSize };
	public enum AC_ToggleType { Subtitles, CustomScript, Variable };

	public enum AC_SizeType { Automatic, Manual, AbsolutePixels };
	public enum AC_InteractionMethod { ContextSensitive, ChooseInteractionThenHotspot, ChooseHotspotThenInteraction, CustomScript };
	public enum AC_NavigationMethod { UnityNavigation, meshCollider, PolygonCollider, Custom };
	public enum AC_PathType { Loop, PingPong, ForwardOnly, IsRandom, ReverseOnly };
	public enum AC_2DFrameFlipping { None, LeftMirrorsRight, RightMirrorsLeft };
    public enum AC_CycleType { Language, CustomScript, Variable };
    public enum ActionListEditorScrollWheel { PansWindow, ZoomsWindow }

    /// <summary>
    /// Members number from zero in declaration order; inserting one anywhere but the end shifts
    /// every later value, so a text type kept as a number would then name a different member.
    /// </summary>
    public enum AC_TextType
    {
        Speech,
        Hotspot,
        DialogueOption,
        InventoryItem,
        CursorIcon,
        MenuElement,
        HotspotPrefix,
        JournalEntry,
        InventoryItemProperty,
        Variable,
        Character,
        Document,
        Custom,
        QuestLog,
        CustomGUI,
        Letter,
        GeneralTranslations,
        Transfer,
        Evidence,
        CustomParamater,
        TextPrompt,
        MapLabels,
        LordNames,
        AgentNames
    };

    /// <summary>
    /// None is first, so no snapping is the default.
    /// </summary>
    public enum AngleSnapping { None, NinetyDegrees, FortyFiveDegrees };

    /// <summary>
    /// Custom sits last at 19; a category added before it moves Custom to 20 or more.
    /// </summary>
    public enum ActionCategory
    {
        ActionList,
        Camera,
        Character,
        Container,
        Dialogue,
        Document,
        Engine,
        Hotspot,
        Input,
        Inventory,
        Menu,
        Moveable,
        Object,
        Player,
        Save,
        Scene,
        Sound,
        ThirdParty,
        Variable,
        Custom
        
    };

    public enum AnimMethod
    {
        PlayCustom,
        StopCustom,
        BlendShape
    };

    public enum AnimMethodCharMecanim
    {
        ChangeParameterValue,
        SetStandard,
        PlayCustom
    };

    /// <summary>
    /// Base is 0 and the values run in declaration order up to Mouth at 7.
    /// </summary>
    public enum AnimLayer
    {
        Base,
        UpperBody,
        LeftArm,
        RightArm,
        Neck,
        Head,
        Face,
        Mouth
    };

    public enum AlignType
    {
        YAxisOnly,
        CopyFullRotation
    };

    public enum AlignDragMovement
    {
        AlignToCamera,
        AlignToPlane
    };

    #endregion


}
