/*
 * Sets the pickplantstill trigger each time the animator leaves this state.
 */
using UnityEngine;

public class pickPlant : StateMachineBehaviour
{


	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex){
		animator.SetTrigger ("pickplantstill");
	}

}
