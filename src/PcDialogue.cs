using UnityEngine;

/// <summary>
/// The name a PC goes by in conversations.
/// </summary>
public class PcDialogue : MonoBehaviour
{
	public string overrideName = string.Empty;
}
