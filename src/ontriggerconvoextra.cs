using UnityEngine;
using PixelCrushers.DialogueSystem;

/// <summary>
/// Sits beside a conversation trigger and tells walkmaster when its conversation starts and ends.
/// </summary>
public class ontriggerconvoextra : MonoBehaviour
{
	private walkmaster walkscript;

	void Awake()
	{
		walkscript = GameObject.Find("U1").GetComponent<walkmaster>();
	}

	//sent by the dialogue system to the participants
	void OnConversationStart(Transform actor)
	{
		walkscript.beginconversation(GetComponent<ConversationTrigger>(), this);
	}

	void OnConversationEnd(Transform actor)
	{
		walkscript.endconversation();
	}
}
