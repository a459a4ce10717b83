/*
 * Shows up to three life icons from AllScore.CurentPlayerHelth; each slot switches between its
 * full image and its grey image by its own threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthImage : MonoBehaviour
{
    public GameObject ImgLife1;
    public GameObject ImgLife2;
    public GameObject ImgLife3;
    public GameObject GRpic1;
    public GameObject GRpic2;
    public GameObject GRpic3;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        int _h = AllScore.CurentPlayerHelth;
        // Example: health 2 shows lives 1 and 2 and a grey slot 3; 0 or below greys all three;
        // anything above 3 still shows only three.
        if (_h >= 3)
        {
            ImgLife3.SetActive(true);
            GRpic3.SetActive(false);

        }
        else
        {
            ImgLife3.SetActive(false);
            GRpic3.SetActive(true);
        }
        if (_h >= 2)
        {
            ImgLife2.SetActive(true);
            GRpic2.SetActive(false);

        }
        else
        {
            ImgLife2.SetActive(false);
            GRpic2.SetActive(true);
        }
        if (_h >= 1)
        {
            ImgLife1.SetActive(true);
            GRpic1.SetActive(false);
        }
        else
        {
            ImgLife1.SetActive(false);
            GRpic1.SetActive(true);
        }
        }
}
