// Stand-in for NGUI (UIButtonActivate): not the real library. A click sets the target object active (or not).
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    private void OnClick()
    {
        if (target != null)
        {
            target.SetActive(state);
        }
    }
}
