/*
 * Returns to the scene at build index 0 when StepMenu runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinelMenu : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}

    public void StepMenu()
    {
        SceneManager.LoadScene(0);
    }
}
