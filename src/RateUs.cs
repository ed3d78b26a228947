using UnityEngine;
using UnityEngine.UI;
public class RateUs : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Opens the same store page as MoreApp.
    /// </summary>
    public void Rate()
    {

            Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex");

    }
}
