using UnityEngine;

public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Loads scene 1 and sets "Continue" for Level.Start to read there.
    /// </summary>
    public void NewGame()
    {
        Application.LoadLevel(1);
        PlayerPrefs.SetInt("Continue", 0);
    }
    public void Continue()
    {
        Application.LoadLevel(1);
        PlayerPrefs.SetInt("Continue", 1);
    }
    public void About()
    {

    }
}
