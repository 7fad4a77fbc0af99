using UnityEngine;


//This is a test script to see how choice buttons of multiple choices communicate with a script
public class whatstate : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance shares the last clicked state.
	/// </summary>
	public static int iwhatstate = 0;

	public void Clickdone(int state)
	{
		iwhatstate = state;
		print(iwhatstate);
	}
}
