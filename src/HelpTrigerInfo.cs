using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no behaviour of its own; its trigger handler is empty.
/// </summary>
public class HelpTrigerInfo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
{
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnTriggerEnter(Collider other)
    {
    }
}
