using UnityEngine;
using UnityEngine.Advertisements;

public class AdsMode : MonoBehaviour {
    /// <summary>
    /// Shows a video ad; Level calls it with each briefing.
    /// </summary>
    public void ShowVideo()
    {
        Advertisement.Show();
    }
}
