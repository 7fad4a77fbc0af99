/*
 * Clears the Animator's "reaction" bool when its animator state exits.
 */
using UnityEngine;


public class waittoflee : StateMachineBehaviour
{

	public override void OnStateExit(Animator animator,
	                                 AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool("reaction", false);
	}
}
