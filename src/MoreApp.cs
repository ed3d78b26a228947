using UnityEngine;
using UnityEngine.UI;

public class MoreApp : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Opens the developer's store listing.
    /// </summary>
    public void GetListApp()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex");
    }
}
