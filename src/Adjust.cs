/*
 * When the animator enters the state carrying this behaviour, the animated object's parent moves
 * 0.43 units along world z, keeping x and y.
 */
using UnityEngine;
using DG.Tweening;

public class Adjust : StateMachineBehaviour {
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Vector3 newpos = new Vector3(animator.gameObject.transform.parent.position.x, animator.gameObject.transform.parent.position.y, animator.gameObject.transform.parent.position.z + 0.43f);
        animator.gameObject.transform.parent.position = newpos;
    }
}
