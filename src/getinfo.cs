using UnityEngine;

/// <summary> 
/// This is from the demo where multiple buttons can send information through this script.
/// </summary>

public class getinfo : MonoBehaviour
{
	private int buttonvalue;
	private string sstring;
	void Start()
	{

	}

	/// <summary>
	/// The parameter hides the buttonvalue field. Values other than 1, 2 and 3 return the previous
	/// result, or null before the first match.
	/// </summary>
	public string MyFunc(int buttonvalue, string barry)
	{
		if (buttonvalue == 1)
		{
			sstring = "one" + barry;
		}
		if (buttonvalue == 2)
		{
			sstring = "two" + barry;
		}
		if (buttonvalue == 3)
		{
			sstring = "three" + barry;
		}
		return sstring;
	}

	// Update is called once per frame  
	void Update()
	{

	}
}
