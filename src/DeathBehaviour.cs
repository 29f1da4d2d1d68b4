/*
 * Releases the animated enemy when the Animator leaves this state.
 */
using UnityEngine;

public class DeathBehaviour : StateMachineBehaviour
{
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.GetComponent<Enemies>().Release();
    }
}
