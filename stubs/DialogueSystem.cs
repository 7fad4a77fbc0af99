// Stand-in for the Dialogue System (PixelCrushers.DialogueSystem), the asset-store dialogue
// library, which no registry serves. There is no conversation database: a conversation is started
// by its trigger and stopped by the host, telling both participants as the library does
// (OnConversationStart/OnConversationEnd), and a bark is logged with its speaker.
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public static class DialogueManager
	{
		private static Transform tactor, tconversant;

		public static void Bark(string conversationTitle, Transform speaker)
		{
			Debug.Log(speaker.name + " barks: " + conversationTitle);
		}

		public static void StartConversation(string title, Transform actor, Transform conversant)
		{
			tactor = actor;
			tconversant = conversant;
			Debug.Log("conversation started: " + title);
			conversant.gameObject.SendMessage("OnConversationStart", actor);
			actor.gameObject.SendMessage("OnConversationStart", actor);
		}

		public static void StopConversation()
		{
			if (!tconversant) return;
			Debug.Log("conversation ended");
			tconversant.gameObject.SendMessage("OnConversationEnd", tactor);
			tactor.gameObject.SendMessage("OnConversationEnd", tactor);
			tconversant = null;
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
