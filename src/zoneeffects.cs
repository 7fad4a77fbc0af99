using UnityEngine;

/// <summary> 
/// This holds the sound, particles and stats of a zone.
/// </summary>

public class zoneeffects : MonoBehaviour
{

	public GameObject ozonesound;
	public GameObject ozoneparticle;
	public GameObject ozonesingleparticle;
	/// <summary>
	/// Seven stat slots, indexed 0 to 6.
	/// </summary>
	public int[] izonestats = new int[7];


	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

}
