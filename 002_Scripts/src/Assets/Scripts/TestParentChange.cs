/*
 * Each time the right mouse button is released, this object moves under newParent. A message is
 * logged whenever its parent changes.
 */
using UnityEngine;

public class TestParentChange : MonoBehaviour
{
    public Transform newParent;
    void Update()
    {
        if(Input.GetMouseButtonUp(1))
        {
            transform.SetParent(newParent);
        }
    }

    private void OnTransformParentChanged()
    {
        Debug.Log(gameObject.name + "的Parent被改变了~！");
    }
}
