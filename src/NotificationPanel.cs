/*
 * Shows timed pop-up notifications with an icon, a text and a sound, one at a time. Callers
 * enqueue a type and a positive flag with ShowNotification or ShowAgentSendNotification. Update
 * then releases one queued entry at most once per second to ShowNotificationNow.
 * ShowNotificationNow builds a prefab instance, picks its sprite and text from the type, schedules
 * its destruction and plays the sound. The text and textID arrays also feed the AC.ITranslatable
 * methods at the end, so notification strings can be looked up for translation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class NotificationPanel : MonoBehaviour, AC.ITranslatable
{
	/// <summary>
	/// The integer value of each member is passed to SoundSystem.PlayNotification, so reordering
	/// members changes which sound plays. The three combined quest members get their own sprite but
	/// reuse a text entry of a single quest member.
	/// </summary>
	public enum NotificationType { None, Gold, Supplies, Army, Content,
		PigeonSend, PigeonReturn, GeneralHire, GeneralFire, GeneralSend,
		GeneralReturn, WitchHire, WitchFire, WitchSend, WitchReturn, HunterHire,
		HunterFire, HunterSend, HunterReturn,
		QuestNew, QuestUpdate, QuestComplete, QuestNewAndUpdate, QuestUpdateAndComplete, QuestNewAndUpdateAndComplete};

	public GameObject notificationPrefab;
	public GameObject notificationParentPanel;

	/// <summary>
	/// Only sizes text and textID when an instance is created; changing it afterwards leaves
	/// existing arrays at their old length.
	/// </summary>
	public static int MAX_NOTIFICATIONS = 20;

	/// <summary>
	/// Both are reassigned on every ShowNotificationNow call, so they refer to the children of the
	/// most recently created notification.
	/// </summary>
	private Image notificationImage;
	private Text notificationText;

	/// <summary>
	/// Starts at 0, so the first queued notification appears only once Time.time passes 1 second.
	/// </summary>
	private float timeOfLastNotification;

	private class Notification
	{
		public NotificationType type;
		public bool isPositive;

		public Notification (NotificationType _type, bool _isPositive)
		{
			type = _type;
			isPositive = _isPositive;
		}
	}

	public Sprite gold;
	public Sprite supplies;
	public Sprite army;
	public Sprite content;
	public Sprite pigeonSend;
	public Sprite pigeonReturn;
	public Sprite generalHire;
	public Sprite generalFire;
	public Sprite generalSend;
	public Sprite generalReturn;
	public Sprite witchHire;
	public Sprite witchFire;
	public Sprite witchSend;
	public Sprite witchReturn;
	public Sprite hunterHire;
	public Sprite hunterFire;
	public Sprite hunterSend;
	public Sprite hunterReturn;
	public Sprite questNew;
	public Sprite questUpdate;
	public Sprite questComplete;
	public Sprite questNewAndUpdate;
	public Sprite questUpdateAndComplete;
	public Sprite questNewAndUpdateAndComplete;

	/// <summary>
	/// InitNotificationStrings writes indices 0 to 16, so these arrays need at least 17 slots; the
	/// display code reads text and textID at the same index.
	/// </summary>
	public string[] text = new string[MAX_NOTIFICATIONS];
	public int[] textID = new int[MAX_NOTIFICATIONS];

	/// <summary>
	/// Lifetime in seconds of each created notification object before Destroy removes it.
	/// </summary>
	float timer = 8f;

	Queue<Notification> NotificationQueue = new Queue<Notification>();

	/// <summary>
	/// Assigns fixed indices from 0 rather than appending, so repeated calls from
	/// ShowNotificationNow and GetTranslatableString give the same contents each time. Any values
	/// set elsewhere for indices 0 to 16 are replaced.
	/// </summary>
	public void InitNotificationStrings ()
	{
		int i = 0;

		text [i] = "Invitation Sent";
		i++;
		text [i] = "Pigeon Available";
		i++;
		text [i] = "General Hired";
		i++;
		text [i] = "General Fired";
		i++;
		text [i] = "General Sent (";
		i++;
		text [i] = "General Returned";
		i++;
		text [i] = "Witch Hired";
		i++;
		text [i] = "Witch Fired";
		i++;
		text [i] = "Witch Sent (";
		i++;
		text [i] = "Witch Returned";
		i++;
		text [i] = "Hunter Hired";
		i++;
		text [i] = "Hunter Fired";
		i++;
		text [i] = "Hunter Sent (";
		i++;
		text [i] = "Hunter Returned";
		i++;

		text [i] = "New Entry";
		i++;
		text [i] = "Entry Updated";
		i++;
		text [i] = "Entry Completed";
		i++;
	}

	/// <summary>
	/// General, Witch, Hunter and Pigeon each map to their Send type and go through the queue.
	/// None, or a value not listed, enqueues nothing.
	/// </summary>
	public void ShowAgentSendNotification (AgentManager.AgentType agentType)
	{
		switch (agentType) {
		case (AgentManager.AgentType.None):
			break;
		case (AgentManager.AgentType.General):
			ShowNotification (NotificationType.GeneralSend);
			break;
		case (AgentManager.AgentType.Witch):
			ShowNotification (NotificationType.WitchSend);
			break;
		case (AgentManager.AgentType.Hunter):
			ShowNotification (NotificationType.HunterSend);
			break;
		case (AgentManager.AgentType.Pigeon):
			ShowNotification (NotificationType.PigeonSend);
			break;
		}
	}

	/// <summary>
	/// Only queues the request; nothing appears until a later Update dequeues it. Called with no
	/// arguments it queues None, which still creates an object and plays a sound.
	/// </summary>
	public void ShowNotification (NotificationType notificationType = NotificationType.None, bool isPositive = false)
	{
		NotificationQueue.Enqueue (new Notification (notificationType, isPositive));
	}

	void Update ()
	{
		if (NotificationQueue.Count < 1) {
			return;
		}
		// The gap must be strictly over 1 second, and at most one entry leaves per frame. Example:
		// the last one was shown at 10.0 and three are queued at 10.2; they appear on the first
		// frames after about 11.0, 12.0 and 13.0.
		if (Time.time - timeOfLastNotification > 1f) {
			Notification newNotification = NotificationQueue.Dequeue ();
			ShowNotificationNow (newNotification.type, newNotification.isPositive);
			timeOfLastNotification = Time.time;
		}
	}

	/// <summary>
	/// Skips the queue and the one-second spacing, so direct calls can stack several notifications
	/// at once.
	/// </summary>
	public void ShowNotificationNow (NotificationType notificationType = NotificationType.None, bool isPositive = false)
	{
		InitNotificationStrings ();
		GameObject notification = Instantiate (notificationPrefab, notificationParentPanel.transform);
		// Made the first sibling, so the newest notification comes before older ones in the
		// parent's child order.
		notification.transform.SetAsFirstSibling ();
		Destroy (notification, timer);
		// The prefab must have a first child whose first child holds an Image and whose second
		// child holds a Text; otherwise these lookups fail.
		notificationImage = notification.gameObject.transform.GetChild (0).GetChild (0).GetComponent<Image> ();
		notificationText = notification.gameObject.transform.GetChild (0).GetChild (1).GetComponent<Text> ();
		// Computed for every type, though only the three Send cases use it.
		string wStr = TranslationManager.instance.TranslateToAll (TranslationManager.instance.W, TranslationManager.instance.WID);

		switch (notificationType) {
		// The four resource types show a global integer (8, 9, 10 or 11) prefixed by "+" when
		// isPositive is true and "-" otherwise. For example, a value of 25 with isPositive true
		// shows "+25".
		case NotificationType.Gold:
			notificationText.text = (!isPositive) ? "-" + AC.GlobalVariables.GetIntegerValue (8).ToString () : "+" + AC.GlobalVariables.GetIntegerValue (8).ToString ();
			notificationImage.sprite = gold;
			break;
		case NotificationType.Supplies:
			notificationText.text = (!isPositive) ? "-" + AC.GlobalVariables.GetIntegerValue (9).ToString () : "+" + AC.GlobalVariables.GetIntegerValue (9).ToString ();
			notificationImage.sprite = supplies;
			break;
		case NotificationType.Army:
			notificationText.text = (!isPositive) ? "-" + AC.GlobalVariables.GetIntegerValue (10).ToString () : "+" + AC.GlobalVariables.GetIntegerValue (10).ToString ();
			notificationImage.sprite = army;
			break;
		case NotificationType.Content:
			notificationText.text = (!isPositive) ? "-" + AC.GlobalVariables.GetIntegerValue (11).ToString () : "+" + AC.GlobalVariables.GetIntegerValue (11).ToString ();
			notificationImage.sprite = content;
			break;
		// From PigeonSend to HunterReturn the text index runs 0 to 13 in enum order.
		case NotificationType.PigeonSend:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [0], textID [0]);
			notificationImage.sprite = pigeonSend;
			break;
		case NotificationType.PigeonReturn:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [1], textID [1]);
			notificationImage.sprite = pigeonReturn;
			break;
		case NotificationType.GeneralHire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [2], textID [2]);
			notificationImage.sprite = generalHire;
			break;
		case NotificationType.GeneralFire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [3], textID [3]);
			notificationImage.sprite = generalFire;
			break;
		// The opening parenthesis comes from the text entry itself. Global integer 13 and wStr are
		// appended, then ")" closes it; the Witch and Hunter Send cases are built the same way.
		case NotificationType.GeneralSend:
			string t1 = TranslationManager.instance.TranslateToAll (text [4], textID [4]);
			string g = AC.GlobalVariables.GetIntegerValue (13).ToString ();
			notificationText.text = t1 + g + wStr + ")";
			notificationImage.sprite = generalSend;
			break;
		case NotificationType.GeneralReturn:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [5], textID [5]);
			notificationImage.sprite = generalReturn;
			break;
		case NotificationType.WitchHire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [6], textID [6]);
			notificationImage.sprite = witchHire;
			break;
		case NotificationType.WitchFire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [7], textID [7]);
			notificationImage.sprite = witchFire;
			break;
		case NotificationType.WitchSend:
			string t2 = TranslationManager.instance.TranslateToAll (text [8], textID [8]);
			string w = AC.GlobalVariables.GetIntegerValue (13).ToString ();
			notificationText.text = t2 + w + wStr + ")";
			notificationImage.sprite = witchSend;
			break;
		case NotificationType.WitchReturn:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [9], textID [9]);
			notificationImage.sprite = witchReturn;
			break;
		case NotificationType.HunterHire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [10], textID [10]);
			notificationImage.sprite = hunterHire;
			break;
		case NotificationType.HunterFire:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [11], textID [11]);
			notificationImage.sprite = hunterFire;
			break;
		case NotificationType.HunterSend:
			string t3 = TranslationManager.instance.TranslateToAll (text [12], textID [12]);
			string h = AC.GlobalVariables.GetIntegerValue (13).ToString ();
			notificationText.text = t3 + h + wStr + ")";
			notificationImage.sprite = hunterSend;
			break;
		case NotificationType.HunterReturn:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [13], textID [13]);
			notificationImage.sprite = hunterReturn;
			break;
		case NotificationType.QuestNew:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [14], textID [14]);
			notificationImage.sprite = questNew;
			break;
		case NotificationType.QuestUpdate:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [15], textID [15]);
			notificationImage.sprite = questUpdate;
			break;
		case NotificationType.QuestComplete:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [16], textID [16]);
			notificationImage.sprite = questComplete;
			break;

		// The combined types differ only in sprite. QuestNewAndUpdate shows entry 14, while the
		// other two show entry 16.
		case NotificationType.QuestNewAndUpdate:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [14], textID [14]);
			notificationImage.sprite = questNewAndUpdate;
			break;
		case NotificationType.QuestUpdateAndComplete:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [16], textID [16]);
			notificationImage.sprite = questUpdateAndComplete;
			break;
		case NotificationType.QuestNewAndUpdateAndComplete:
			notificationText.text = TranslationManager.instance.TranslateToAll (text [16], textID [16]);
			notificationImage.sprite = questNewAndUpdateAndComplete;
			break;
		// None leaves whatever image and text the prefab already has.
		case NotificationType.None:
			break;
		}
		// Runs for every type, None included.
		SoundSystem.PlayNotification ((int)notificationType, isPositive, false);
	}

	/// <summary>
	/// Fills the strings first, so lookups work even before any notification has been shown. An
	/// index of 20 or more throws.
	/// </summary>
	public string GetTranslatableString (int index)
	{
		InitNotificationStrings ();
		return text [index];
	}

	/// <summary>
	/// Unlike GetTranslatableString, this does not call InitNotificationStrings first.
	/// </summary>
	public int GetTranslationID (int index)
	{
		return textID [index];
	}
}
