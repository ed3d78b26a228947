/*
 * Drives a gear-toggle button for whichever vehicle "currentCar" in PlayerPrefs names. Each frame
 * ChooseCar reassigns carUserControl from Car[0..2], so gear changes go to the currently chosen
 * vehicle. ChangeGear flips between 1 and -1, swaps the sprite and forwards the value, while
 * ResetGear forces 1.
 */
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;
using UnityEngine;

public class Gear : MonoBehaviour
{
    [SerializeField]
    private Sprite[] gearSprite;
    [SerializeField]
    private CarUserControl carUserControl;
    [SerializeField]
    private Image m_GearBox;
    private int currentGear = 1;
    [SerializeField]
    private GameObject[] Car;

    // Use this for initialization
    void Start()
    {
        if (carUserControl == null)
        {
            carUserControl = Car[0].GetComponent<CarUserControl>();
        }
    }
    void Update()
    {
        ChooseCar();
    }
    public void ChangeGear()
    {
        currentGear = currentGear == -1 ? 1 : -1;
        // Gear -1 shows gearSprite[1] and gear 1 shows gearSprite[0], so two sprites are needed.
        m_GearBox.sprite = gearSprite[currentGear == -1 ? 1 : 0];
        carUserControl.ChangeGear(currentGear);
    }
    private void ChooseCar()
    {
        // Any other stored value leaves the previous controller in place.
        if (PlayerPrefs.GetInt("currentCar") == 1)
        {
            carUserControl = Car[0].GetComponent<CarUserControl>();
        }
        else if (PlayerPrefs.GetInt("currentCar") == 2)
        {
            carUserControl = Car[1].GetComponent<CarUserControl>();
        }
        else if (PlayerPrefs.GetInt("currentCar") == 3)
        {
            carUserControl = Car[2].GetComponent<CarUserControl>();
        }
    }
   
    void FixedUpdate()
    {
        
    }
    public void ResetGear()
    {
        currentGear = 1;
        m_GearBox.sprite = gearSprite[currentGear == -1 ? 1 : 0];
        carUserControl.ChangeGear(currentGear);
    }
}
