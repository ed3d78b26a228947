/*
 * Tracks a staged field mission through PlayerPrefs. Trigger hits on tagged markers count only
 * when "GradenLevel" and the tool in "CurrentUntensil" match the stage. Each counted marker is
 * deactivated so it counts once. Update checks each counter against 56 and advances GradenLevel
 * from 1 up to 5, setting a per-stage flag that the GetKeyMission methods expose. Start zeroes the
 * four counters but leaves GradenLevel as stored.
 */
using UnityEngine;

public class GradenFinish : MonoBehaviour
{
    public irrigationMachine irrigation;
    private bool keyMission2;
    private bool keyMission4;
    private bool keyMission6;
    private bool keyMission9;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("CountMiniGraden", 0);
        PlayerPrefs.SetInt("CountSeader", 0);
        PlayerPrefs.SetInt("CountIrrigation", 0);
        PlayerPrefs.SetInt("CountPlow", 0);
    }
    // Update is called once per frame
    void Update()
    {
        // Order matters here. SeaderFinish, Irrigation and Plow2Finish rewrite their level every
        // frame once their counter holds 56. Calling them in increasing stage order leaves the
        // highest earned level stored at the end of each frame.
        PlowFinish();
        SeaderFinish();
        Irrigation();
        Plow2Finish();
    }
    private void OnTriggerEnter(Collider col)
    {
        switch(col.gameObject.tag)
        {
            case "CountFinishGraden":
                if(PlayerPrefs.GetInt("CurrentUntensil") == 1 && PlayerPrefs.GetInt("GradenLevel") == 1)
                {
                    // Counts only at level 1 with tool 1. Deactivating the marker prevents a
                    // second count if it is entered again.
                    PlayerPrefs.SetInt("CountMiniGraden", PlayerPrefs.GetInt("CountMiniGraden") + 1);
                    Debug.Log(PlayerPrefs.GetInt("CountMiniGraden"));
                    col.gameObject.SetActive(false);
                }
                break;
            case "CountSeader":
                if(PlayerPrefs.GetInt("GradenLevel") ==2 && PlayerPrefs.GetInt("CurrentUntensil") ==2)
                {
                    PlayerPrefs.SetInt("CountSeader", PlayerPrefs.GetInt("CountSeader") + 1);
                    Debug.Log(PlayerPrefs.GetInt("CountSeader"));
                    col.gameObject.SetActive(false);
                }
                 break;
            case "CountIrrigation":
                // Irrigation markers count only at level 3 with tool 3 and when
                // irrigation.GetSwitch() returns 1. The call is reached only after the first two
                // checks pass.
                if (PlayerPrefs.GetInt("GradenLevel") == 3 && PlayerPrefs.GetInt("CurrentUntensil") == 3 && irrigation.GetSwitch() == 1)
                {
                    PlayerPrefs.SetInt("CountIrrigation", PlayerPrefs.GetInt("CountIrrigation") + 1);
                    Debug.Log(PlayerPrefs.GetInt("CountIrrigation"));
                    col.gameObject.SetActive(false);
                }
                 break;
            case "CountPlow2":
                if (PlayerPrefs.GetInt("GradenLevel") == 4 && PlayerPrefs.GetInt("CurrentUntensil") == 1)
                {
                    PlayerPrefs.SetInt("CountPlow", PlayerPrefs.GetInt("CountPlow") + 1);
                    Debug.Log(PlayerPrefs.GetInt("CountPlow"));
                    col.gameObject.SetActive(false);
                }
                break;
        }
    }
    private void PlowFinish()
    {
        // Example: the 56th plow marker at level 1 sets level 2, zeroes CountMiniGraden and sets
        // keyMission2, which stops this block from running again.
        if(PlayerPrefs.GetInt("CountMiniGraden") == 56 && keyMission2 == false)
        {
            PlayerPrefs.SetInt("GradenLevel", 2);
            Debug.Log(PlayerPrefs.GetInt("GradenLevel"));
            PlayerPrefs.SetInt("CountMiniGraden", 0);
            keyMission2 = true;
            Debug.Log("Hoan thanh1");
        }
    }
    private void SeaderFinish()
    {
        if (PlayerPrefs.GetInt("CountSeader") == 56)
        {
            PlayerPrefs.SetInt("GradenLevel", 3);
            keyMission4 = true;
            Debug.Log("Hoan thanh2");
        }
    }
    private void Irrigation()
    {
        if (PlayerPrefs.GetInt("CountIrrigation") == 56)
        {
            PlayerPrefs.SetInt("GradenLevel", 4);
            keyMission6 = true;
            Debug.Log("Hoan thanh3");
        }
    }
    private void Plow2Finish()
    {
        if (PlayerPrefs.GetInt("CountPlow") == 56)
        {
            PlayerPrefs.SetInt("GradenLevel", 5);
            keyMission9 = true;
            Debug.Log("Hoan thanh 4");
        }
    }
    public bool GetKeyMission2()
    {
        return keyMission2;
    }
    public bool GetKeyMission4()
    {
        return keyMission4;
    }
    public bool GetKeyMission6()
    {
        return keyMission6;
    }
    public bool GetkeyMission9()
    {
        return keyMission9;
    }
}
