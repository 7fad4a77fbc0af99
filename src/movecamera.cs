using UnityEngine;

/// <summary>
/// Sits on the camera target: follows walkmaster.vfocus, with the camera (child 0) held above it at the zoom distance.
/// </summary>
public class movecamera : MonoBehaviour
{
	public float fdefaultzoom = -30f;
	private float fzoom;

	void Awake()
	{
		fzoom = fdefaultzoom;
	}

	public void setzoom(float fnewzoom)
	{
		fzoom = fnewzoom;
	}

	public void resetzoom()
	{
		fzoom = fdefaultzoom;
	}

	void Update()
	{
		transform.position = walkmaster.vfocus;
		transform.GetChild(0).localPosition = new Vector3(0, -fzoom, 0);
	}
}
