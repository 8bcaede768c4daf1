/*
 * When changeActive runs, it sets every object in objs active or inactive to match the active
 * flag. ButtonMethod names changeActive.
 */
using UnityEngine;

public class TestGameobjectActive : MonoBehaviour
{
    [ButtonMethod("changeActive","改变Active")]
    public bool active = false;
    public GameObject[] objs;

    void changeActive()
    {
        if(objs != null)
        {
            for (int i = 0,i_max = objs.Length; i < i_max; i++)
            {
                objs[i].SetActive(active);
            }
        }
    }
}
