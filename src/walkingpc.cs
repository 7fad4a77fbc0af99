using UnityEngine;

/// <summary>
/// Holds only the PC select button; Start and Update do nothing.
/// </summary>
public class walkingpc : MonoBehaviour
{
	public GameObject opcselectbutton;
	//this is the button used to click on the PC to control him in TW. It should be deactivated in combat
	// Use this for initialization
	void Start()
	{
		

	}

	// Update is called once per frame
	void Update()
	{

	}

}
