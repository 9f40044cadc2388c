/*
 * Base pickup: the first Collect destroys its object and returns true, and any later call returns
 * false.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    private bool iscollected =false;

    public bool Collect ()
    {
        if (iscollected)
        {
            return false;
        }
        else
        {
            iscollected = true;
            Destroy(this.gameObject);
            return true;
        }
    }
}
