/*
 * Counts cherries harvested by trigger contact, but only while the referenced BladeControl reports
 * its blades spinning (-1). Each counted cherry is deactivated so it counts once. Once Count
 * reaches 56, keyMission7 is set and stays true, and GetKeyMission exposes it.
 */
using UnityEngine;

public class HarvestCherry : MonoBehaviour
{
    private int Count;
    public BladeControl blade;
    private bool keyMission7;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        FinishHarvest();
    }
    private void OnTriggerEnter(Collider col)
    {
        switch (col.gameObject.tag)
        {
            case "Cherry":
                if (blade.GetSwitchBlade() == -1)
                {
                    col.gameObject.SetActive(false);
                    Count++;
                    Debug.Log(Count);
                }
                break;
        }
    }
    private void FinishHarvest()
    {
        if (Count == 56)
        {
            keyMission7 = true;
            Debug.Log("Hoan thanh thu hoach");
        }
    }
    public bool GetKeyMission()
    {
        return keyMission7;
    }

}
