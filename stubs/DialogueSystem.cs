// Stand-in for the Dialogue System (PixelCrushers.DialogueSystem), the asset-store dialogue
// library, which no registry serves. There is no conversation database: a trigger starts its
// conversation by telling both participants (OnConversationStart), as the library does, and a
// bark is logged with its speaker. The end of a conversation is the OnConversationEnd message,
// which the host sends.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public static class DialogueManager
	{
		public static void Bark(string conversationTitle, Transform speaker)
		{
			Debug.Log(speaker.name + " barks: " + conversationTitle);
		}

		public static void StartConversation(string title, Transform actor, Transform conversant)
		{
			Debug.Log("conversation started: " + title);
			conversant.gameObject.SendMessage("OnConversationStart", actor);
			actor.gameObject.SendMessage("OnConversationStart", actor);
		}
	}

	public class ConversationTrigger : MonoBehaviour
	{
		public string conversation = string.Empty;
		public Transform actor;
		public Transform conversant;

		public void OnUse()
		{
			DialogueManager.StartConversation(conversation, actor, conversant ? conversant : transform);
		}
	}
}
