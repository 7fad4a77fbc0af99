using UnityEngine;

/// <summary>
/// Walks a character on the travel map: the lead PC heads for the point it is given, a step a frame.
/// </summary>
public class TtAnimation : MonoBehaviour
{
	public float fwalkspeed = 0.5f;
	private Vector3 vdestination;
	private bool bwalking = false;

	public void setleadpcdestination(Vector3 vpoint)
	{
		//keep to the character's own height
		vdestination = new Vector3(vpoint.x, transform.position.y, vpoint.z);
		bwalking = true;
	}

	void Update()
	{
		if (!bwalking) return;
		transform.position = Vector3.MoveTowards(transform.position, vdestination, fwalkspeed);
		if (Vector3.Distance(transform.position, vdestination) < 0.001f)
		{
			bwalking = false;
		}
	}
}
