/*
 * Any damage call removes the whole object, which Unity destroys after the current update loop.
 */
using UnityEngine;

public class enemHealth : MonoBehaviour
{

    public virtual void TakeDamage()
    {

        Destroy(gameObject);

    }

}
