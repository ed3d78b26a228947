/*
 * Counts contacts with "PointLevel1" markers, hiding each one so it counts once. The flag is set
 * when exactly three are counted, and it stays true afterwards.
 */
using UnityEngine;

public class Misson : MonoBehaviour
{
    int countPointLevel1;
    bool keyMission;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        FinishMisson1();
    }
    void OnTriggerEnter(Collider col)
    {
        switch(col.gameObject.tag)
        {
            case "PointLevel1":
                col.gameObject.SetActive(false);
                countPointLevel1++;
                break;
            default:
                break;
        }
    }

    void FinishMisson1()
    {
        // Checked every Update, so the flag is raised on the frame after the third point is
        // counted.
        if(countPointLevel1==3)
        {
            keyMission = true;
        }
    }
    public bool GetKeyMission()
    {
        return keyMission;
    }
}
