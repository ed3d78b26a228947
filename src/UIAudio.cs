using UnityEngine;
using UnityEngine.UI;
public class UIAudio : MonoBehaviour {
    [SerializeField]
    AudioClip btnClickSound;
    [SerializeField]
    AudioClip bgSound;
	void Awake()
    {

    }

    /// <summary>
    /// Method that plays button click sound
    /// </summary>
    public void buttonClickSound()
    {
        // A fresh object carries the click sound so it keeps playing across scene loads;
        // DestroyAfterSecond is added to remove it.
        AudioSource audio = new GameObject().AddComponent<AudioSource>();
        audio.gameObject.AddComponent<DestroyAfterSecond>();
        audio.PlayOneShot(btnClickSound);
        DontDestroyOnLoad(audio);
    }
     void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
