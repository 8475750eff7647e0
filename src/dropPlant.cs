using UnityEngine;

public class dropPlant : StateMachineBehaviour
{

	//OnStateEnter is called when a transition starts and the state machine starts to evaluate this state
	override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
	// Fires "normal" as soon as this state is entered, so the animator moves on from the drop
	// state once it is reached.
	animator.SetTrigger("normal");
	}

	//OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {

}
}
