/*
 * On click, hides this object's grandparent, which closes its window.
 */
using UnityEngine;

public class CloseWindow : MonoBehaviour {
    public void OnClick()
    {
        transform.gameObject.transform.parent.parent.gameObject.SetActive(false);
    }
}
