using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts its child Animator in the "slip" state.
/// </summary>
public class Brathe_slip : MonoBehaviour
{
    public Animator _anim;
    // Start is called before the first frame update
    void Start()
    {
        _anim = GetComponentInChildren<Animator>();
        _anim.SetBool("slip", true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
