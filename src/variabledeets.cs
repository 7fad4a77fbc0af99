/*
 * Parallel arrays, ten slots by default, of variable names, int values, bools and sequences per
 * instance, plus a static set shared by all.
 */
using UnityEngine;


public class variabledeets : MonoBehaviour
{
	public int ivariablecount = 0;
	public string[] svariablenamess = new string[10];
	public int[] ivariablevals = new int[10];
	public bool[] bvariablebools = new bool[10];
	public int[] isequences = new int[10];

	public static int istaticvariablecount = 0;
	public static string[] sstaticvariablenamess = new string[10];
	public static int[] istaticvariablevals = new int[10];
	public static bool[] bstaticvariablebools = new bool[10];

}
