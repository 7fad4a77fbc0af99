using UnityEngine;

/// <summary>
/// The banes a character carries outside combat, five slots.
/// </summary>
public class characterbasesheet : MonoBehaviour
{
	public banedata[] banelist = new banedata[5];
}
