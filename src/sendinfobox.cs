using UnityEngine;


/// <summary> 
/// This is from the demo where multiple buttons can send information through this script.
/// </summary>

public class sendinfobox : MonoBehaviour
{
	public int buttonvalue;
	public string barry;
	public GameObject otarget;
	private string moo;
	private void OnClick()
	{

		// otarget must carry a getinfo component; the result is only printed.
		getinfo gs = otarget.GetComponent<getinfo>();

		moo = gs.MyFunc(buttonvalue, barry);
		print(moo);
	}
}
