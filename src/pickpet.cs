/*
 * Sets the petstill trigger each time the animator leaves this state.
 */
using UnityEngine;

public class pickpet : StateMachineBehaviour
{
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animator.SetTrigger ("petstill");
	}
}
