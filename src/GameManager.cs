/*
 * Chooses which of three vehicles (tractor, truck, tervesting) the AutoCam follows, which
 * checkpoint and blade objects are visible, and which tractor tool is shown. Choices are published
 * through the PlayerPrefs keys "currentCar" and "CurrentUntensil", which Gear and GradenFinish
 * read. These keys act as state shared between the scripts. Start resets both keys to 1.
 */
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Cameras;
using UnityEngine;

public class GameManager : MonoBehaviour {
    [SerializeField]
    private GameObject tractor;
    [SerializeField]
    private GameObject truck;
    [SerializeField]
    private GameObject tervesting;
    [SerializeField]
    private GameObject _Camera;
    [SerializeField]
    private GameObject[] ViewCamera;
    [SerializeField]
    private GameObject[] Car;
    [SerializeField]
    private GameObject TurnBlade;
    [SerializeField]
    private GameObject RunBlade;
    [SerializeField]
    private GameObject[] ChekPoint;
    [SerializeField]
    private GameObject[] Untensil;
    public AutoCam _CameraTarget;
    /// <summary>
    /// Toggles on each TurnViewCamera call between 1, which targets the fixed view camera, and -1,
    /// which returns the camera to the vehicle.
    /// </summary>
    private int switch_camera = 1;
    /// <summary>
    /// Index of the vehicle the next ChangeCamera call selects, cycling 1..3. It starts at 2 while
    /// Start stores car 1, so the first call moves from tractor to truck: dem 2 selects truck and
    /// then becomes 3.
    /// </summary>
    private int dem = 2;
    /// <summary>
    /// The tractor's tool, as "CurrentUntensil" records it: 1 plow, 2 seeders, 3 irrigation.
    /// </summary>
    private int demUntensil = 1;
    // Use this for initialization
    void Start () {
        PlayerPrefs.SetInt("currentCar", 1);
        PlayerPrefs.SetInt("CurrentUntensil", 1);
        
    }
	
	// Update is called once per frame
	void Update () {
       
        
	}
    public void ChangeCamera()
    {
        if(dem==1)
        {
            _CameraTarget.SetTarget(tractor.transform);
            PlayerPrefs.SetInt("currentCar", 1);
            TurnBlade.SetActive(false);
            RunBlade.SetActive(false);
            ChekPoint[0].SetActive(true);
            ChekPoint[1].SetActive(false);
            ChekPoint[2].SetActive(false);

        }
        else if (dem==2)
        {
            _CameraTarget.SetTarget(truck.transform);
            PlayerPrefs.SetInt("currentCar", 2);
            TurnBlade.SetActive(false);
            RunBlade.SetActive(false);
            ChekPoint[0].SetActive(false);
            ChekPoint[1].SetActive(true);
            ChekPoint[2].SetActive(false);
        }
        else if(dem == 3)
        {
            PlayerPrefs.SetInt("currentCar", 3);
            _CameraTarget.SetTarget(tervesting.transform);
            TurnBlade.SetActive(true);
            RunBlade.SetActive(true);
            ChekPoint[0].SetActive(false);
            ChekPoint[1].SetActive(false);
            ChekPoint[2].SetActive(true);
        }
        // Advancing after selecting gives the cycle tractor, truck, tervesting, tractor, with 3
        // wrapping to 1.
        dem++;
        if(dem>3)
        {
            dem = 1;
        }
    }
    /// <summary>
    /// Cycles the tractor's tools: plow, seeders, irrigation machine, then back to the plow. Only the
    /// chosen tool is shown, and "CurrentUntensil" tells GradenFinish which one it is.
    /// </summary>
    public void ChangeUntensil()
    {
        // The increment comes before showing, so the first call moves from tool 1 to tool 2 and
        // activates Untensil[1]. Every other entry is deactivated.
        demUntensil++;
        if (demUntensil > 3)
        {
            demUntensil = 1;
        }
        for (int i = 0; i < Untensil.Length; i++)
        {
            Untensil[i].SetActive(i == demUntensil - 1);
        }
        PlayerPrefs.SetInt("CurrentUntensil", demUntensil);
    }
    public void TurnViewCamera()
    {
        // Reads the vehicle from PlayerPrefs rather than from dem, since dem already points at the
        // next vehicle. ViewCamera and Car each need three entries, indexed by vehicle number
        // minus one.
        if(PlayerPrefs.GetInt("currentCar")==1)
        {
            if (switch_camera==1)
            {
                _CameraTarget.SetTarget(ViewCamera[0].transform);
            }
            else if(switch_camera == -1)
            {
                _CameraTarget.SetTarget(Car[0].transform);
            }       
        }
        if(PlayerPrefs.GetInt("currentCar")==2)
        {
            if (switch_camera == 1)
            {
                _CameraTarget.SetTarget(ViewCamera[1].transform);
            }
            else if (switch_camera == -1)
            {
                _CameraTarget.SetTarget(Car[1].transform);
            }
        }
        if (PlayerPrefs.GetInt("currentCar") == 3)
        {
            if (switch_camera == 1)
            {
                _CameraTarget.SetTarget(ViewCamera[2].transform);
            }
            else if (switch_camera == -1)
            {
                _CameraTarget.SetTarget(Car[2].transform);
            }
        }
        // Toggled after targeting, so the first call on a vehicle shows its view camera and the
        // second returns to the car.
        switch_camera = switch_camera == -1 ? 1 : -1;
    }
    public void ButtonControlCar()
    {
    }
}
