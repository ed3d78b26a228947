/*
 * Tracks three delivery missions through trigger pairs. Each "Start" tag hides its marker, shows
 * the carried object and arms a counter. The matching "End" tag only counts once that counter is
 * armed, and then sets a flag that Level polls through the getters. The flags are never cleared.
 */
using UnityEngine;

public class Mission3 : MonoBehaviour
{
    [SerializeField]
    GameObject Stable, Boar, BoarReal, BoarBig;
    bool keyMisson3,keyMisson5,keyMisson8;
    int countPoint,countPoint5,countPoint8;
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
            case "StartMisson3":
                col.gameObject.SetActive(false);
                Stable.SetActive(true);
                countPoint = 1;
                break;
            // Ignored if reached before StartMisson3, so the marker stays active for a later
            // visit.
            case "EndMission3":
                if (countPoint == 1)
                {
                    col.gameObject.SetActive(false);
                    Stable.SetActive(false);
                    keyMisson3 = true;
                }
                break;
            case "StartMission5":
                col.gameObject.SetActive(false);
                Boar.SetActive(true);
                countPoint5 = 1;
                break;
            case "EndMission5":
                if (countPoint5 == 1)
                {
                    col.gameObject.SetActive(false);
                    Boar.SetActive(false);
                    // The delivered boar stays visible until StartMission8 swaps it for BoarBig.
                    BoarReal.SetActive(true);
                    keyMisson5 = true;
                Debug.Log(keyMisson5);
                    
                }
                break;
            case "StartMission8":
                col.gameObject.SetActive(false);
                // Replaces the boar left in place by mission 5 with the grown version to carry.
                BoarReal.SetActive(false);
                BoarBig.SetActive(true);
                countPoint8 = 1;
                break;
            case "EndMission8":
                if (countPoint8 == 1)
                {
                    col.gameObject.SetActive(false);
                    BoarBig.SetActive(false);
                    keyMisson8 = true;
                }
                break;
            default:
                break;
        }
    }
    public bool GetKeyMisson3()
    {
        return keyMisson3;
    }
    public bool GetKeyMiison5()
    {
        return keyMisson5;
    }
    public bool GetkeyMisson8()
    {
        return keyMisson8;
    }
}
