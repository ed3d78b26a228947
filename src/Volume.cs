using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Mutes or unmutes all audio; on doubles as the listener volume (0 or 1) and the sprite index.
/// </summary>
public class Volume : MonoBehaviour {
    int on = 1;
    [SerializeField]
    Sprite[] volume;
	// Use this for initialization
	void Start () {
        GetComponent<Image>().sprite = volume[on];
	}
	public void ChangeVolume()
    {
        if(on==1)
        {
            on = 0;
        }        
        else{
            on = 1;
        }
        AudioListener.volume = on;
        GetComponent<Image>().sprite = volume[on];
    }
	// Update is called once per frame
	void Update () {
		
	}
}
