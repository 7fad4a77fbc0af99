/*
 * Holds a description string and a texture for a scene object.
 */
using UnityEngine;

public class worldobject : MonoBehaviour
{
	public string sdescript;
	public Texture ttexture;


}
