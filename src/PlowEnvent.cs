/*
 * Retextures a plot when a tool's trigger touches it. The texture changes only if "GradenLevel",
 * written by Level, matches that tool's stage. So ploughing, sowing, watering and clearing each
 * take effect only during their own level.
 */
using UnityEngine;
public class PlowEnvent : MonoBehaviour
{
    [SerializeField]
    Texture mainTextture, mainTextture2, mainTextture3, mainTextture4;
    public irrigationMachine irrigation;
      int count;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter(Collider col)
    {
        switch (col.gameObject.tag)
        {
            case "Plow":
                if (PlayerPrefs.GetInt("GradenLevel") == 1)
                {
                    // Sets the texture on this renderer's own material instance. Entering the
                    // trigger again just reassigns the same texture.
                    gameObject.GetComponent<MeshRenderer>().material.mainTexture = mainTextture;
                }

                break;
            case "Seeders":
                if (PlayerPrefs.GetInt("GradenLevel") == 2)
                {
                    gameObject.GetComponent<MeshRenderer>().material.mainTexture = mainTextture2;
                }
                break;
            case "Irrigation":
              
                // Watering also needs the irrigation machine's switch to report 1. Otherwise the
                // tool passes over without changing anything.
                if (PlayerPrefs.GetInt("GradenLevel") == 3 && irrigation.GetSwitch()==1)
                {
                    gameObject.GetComponent<MeshRenderer>().material.mainTexture = mainTextture3;
                }
                break;
            case "Plow2":
                if (PlayerPrefs.GetInt("GradenLevel") == 4)
                {
                    gameObject.GetComponent<MeshRenderer>().material.mainTexture = mainTextture4;
                    Debug.Log("Doi Textture");
                }
                break;
            default:
                break;
        }
    }
}
