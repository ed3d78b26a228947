/*
 * A button that toggles pause, swapping its sprite and switching Time.timeScale between 1 and 0.
 */
using UnityEngine;
using UnityEngine.UI;
public class PauseGame : MonoBehaviour {
    int on = 1;
    [SerializeField]
    Sprite[] Pause;
	// Use this for initialization
	void Start () {
        GetComponent<Image>().sprite = Pause[on];
	}
	public void changePause()
    {
        if(on==1)
        {
            on = 0;
        }        
        else{
            on = 1;
        }
        // Any scale other than exactly 1, such as 0.5, becomes 1.
        Time.timeScale = Time.timeScale == 1 ? 0 : 1;
        GetComponent<Image>().sprite = Pause[on];
    }
	// Update is called once per frame
	void Update () {
		
	}
}
