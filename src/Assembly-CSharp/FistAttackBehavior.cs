using UnityEngine;

/// <summary>
/// Animator state hook. All callbacks are empty, so entering, updating or leaving the state has no
/// side effects.
/// </summary>
public class FistAttackBehavior : StateMachineBehaviour
{
    // OnStateEnter is called when the state machine enters the state
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

    // OnStateExit is called when the state machine exits the state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
