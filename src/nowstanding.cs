/*
 * Sets the animator's "standing" bool to `valuetoset` on entering this state.
 */
using UnityEngine;

public class nowstanding : StateMachineBehaviour
{
    public bool valuetoset=true;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
		
		animator.SetBool("standing",valuetoset);
    }
}
