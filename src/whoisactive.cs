using UnityEngine;

//This is a test script to see how choice buttons of multiple choices communicate with a script
public class whoisactive : MonoBehaviour
{
	public static GameObject owhosactive;
	private void Clickdone(GameObject clicker)
	{
		// Static, so every instance shares the last clicker.
		owhosactive = clicker;
		print(clicker);
	}
}
