/*
 * Runs the menu, car-showroom and in-race buttons. Handlers load scenes by build index, toggle
 * dialog and button-group objects, and store choices in PlayerPrefs under keys "currentCar",
 * "CarColor" plus a car index, and "CurrentSave". Next/previous buttons change the static
 * currentCar, recolour that car and set condition, so Update slides the cars each frame in the
 * direction held by isNext. Each frame ChooseCar also rebinds carUserControl from the saved
 * "currentCar" value, and the driving handlers forward to that component.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
using System;
using UnityEngine.SocialPlatforms;

public class UIManager : MonoBehaviour {

    public GameObject failedTemp;           // Dialog failed.
    public GameObject completedTemp;        // Dialog completed.
    public Text M_Time;

    public GameObject dialogCompleted;
    public Text txtLostCargo;
    public Text txtReceiv;
    public Text txtDeduct;
    public Text txtTotal;

    public GameObject dialogFailed;
    public Text txtNotify;

    public GameObject dialogInforGame;
    public Text txtNotifyIngame;
    public Text txtPrice;

    public GameObject dialog;               // Windows when user click buy button.
    public GameObject dialog_2;     

    public GameObject mLock;

    public Text txtMoney;                   // Text Money.

    public GameObject chooseColorGroup;     // group button to bychoose 
    public GameObject upgradeGroup;         // group button to upgrade car stats

    public Transform viewPoint;             // the point of view of the player
    public GameObject mCamera;                      // Camera

    public GameObject[] carForm;

    /// <summary>
    /// Index of the car shown in the showroom. The next and previous buttons clamp it to 0..3.
    /// Being static, it keeps its value across scene loads.
    /// </summary>
    public static int currentCar;
    public GameObject[] carArray;
    public Image proSpeedCentral;                  // loading bar of speed
    public Image proHandlingCentral;
    public Image proBrakingCentral;
    public Image proSpeed;
    public Image proHandling;
    public Image proBraking;
    public Text txtSpeed;
    public Text txtHandling;
    public Text txtBraking;

    public GameObject Dialog;

    [SerializeField]
    GameObject[] Car;
    [SerializeField]    
    CarUserControl carUserControl;
    /// <summary>
    /// While true, Update moves the cars every frame.
    /// </summary>
    bool condition;
    /// <summary>
    /// Wall-clock second (0-59) when the last car switch began; sleep compares the clock against
    /// it.
    /// </summary>
    float mTime;
    /// <summary>
    /// Direction of the last switch. It chooses NextCar or PreCar in Update and which neighbour
    /// sleep2 hides.
    /// </summary>
    bool isNext = true;
    /// <summary>
    /// Static start flag. Start clears it and TapToContinue sets it.
    /// </summary>
    public static bool M_Start;
    float M_TimeCount;
    
    private float deduct;
    private float total;
    private float receiv;

    void Awake()
    {
         
    }
    // Use this for initialization
    void Start () {

        // Falls back to the first car's component when none is assigned, so the driving handlers
        // have a target from the start.
        if (carUserControl == null) {
            carUserControl = Car [0].GetComponent <CarUserControl>();
        }

        M_Start = false;
        
        // Only the scene at build index 1, the one clickPlayNow loads, applies saved colours and
        // the first car's information.
        if (Application.loadedLevel == 1) {
            LoadCarsColor ();
            setInformation(0);            
        }
       
    }

    public void setMTimeCount(float mTime) {
        this.M_TimeCount = mTime;
    }

    // Update is called once per frame
    void Update () {
        // Saved values 1, 2 and 3 select Car[0], Car[1] and Car[2]; any other value keeps the
        // current binding.
        ChooseCar();
        if (condition) {
            if (isNext) {
                NextCar();
            } else {
                PreCar();
            }
        }
    }

    public void btnOK() {
        // Hides Dialog, a different object from the lower-case dialog that btnBuy and btnNo
        // toggle.
        Dialog.SetActive(false);
    }
    
    void ChooseCar() {  
        if (PlayerPrefs.GetInt("currentCar") == 1) {
            carUserControl = Car [0].GetComponent<CarUserControl> ();



        } else if (PlayerPrefs.GetInt("currentCar") == 2) {
            carUserControl = Car [1].GetComponent<CarUserControl> ();
        } else if (PlayerPrefs.GetInt("currentCar") == 3) {
            carUserControl = Car [2].GetComponent<CarUserControl> ();
        }
    }

    public void btnSave() {
        // Copies currentLevel into CurrentSave, where Continue resumes. A missing currentLevel key
        // saves 0.
        PlayerPrefs.SetInt("CurrentSave", PlayerPrefs.GetInt("currentLevel"));
        // Logs the value just saved.
        Debug.Log (PlayerPrefs.GetInt ("CurrentSave"));
    }

    /// <summary>
    /// Starts sleep2 for the current index, waits two seconds, then clears condition only if the
    /// clock second equals mTime + 2. Example: a switch at second 10 sets mTime 10; the check runs
    /// at second 12 and stops the slide.
    /// </summary>
    IEnumerator sleep() {
        StartCoroutine(sleep2(currentCar));
        yield return new WaitForSeconds(2f);    
        
        if (System.DateTime.Now.Second == mTime + 2) {
            condition = false;
        }   
    }

    /// <summary>
    /// crCar is captured when the coroutine starts, so later presses don't change which car is
    /// hidden. After half a second it hides the car shown before: index - 1 after a forward move,
    /// index + 1 after a backward one.
    /// </summary>
    IEnumerator sleep2(int crCar) {
        if (crCar >= 0 && crCar <= 3) {
            yield return new WaitForSeconds(0.5f);
            if (isNext) {
                carArray[crCar-1].SetActive(false);
            } else {
                carArray[crCar+1].SetActive(false);
            }
        }
    }

    public void TapToContinue() {
        M_Start = true;
        // Lets the race begin by setting the start flag and closing the info dialog.
        dialogInforGame.SetActive(false);
    }

    public void YellowClick () {
        SaveColor (colorNumber: 3, _carNumber: currentCar);
        LoadColor (currentCar);
    }

    public void RedClick () {
        SaveColor (colorNumber: 2, _carNumber: currentCar);
        LoadColor (currentCar);
    }

    public void GreenClick () {
        SaveColor (colorNumber: 4, _carNumber: currentCar);
        LoadColor (currentCar);
    }

    public void DefaultClick () {
        SaveColor (colorNumber: 1, _carNumber: currentCar);
        LoadColor (currentCar);
    }

    /// <summary>
    /// Example: yellow on car 2 writes CarColor2 = 3.
    /// </summary>
    public static void SaveColor (int colorNumber, int _carNumber) {
        PlayerPrefs.SetInt("CarColor" + _carNumber, colorNumber);
    }

    public void LoadColor (int _carNumber) {
        // Index 0, nothing saved yet, is the default white like 1.
        Color[] colors = { Color.white, Color.white, Color.red, Color.yellow, Color.green };
        // The saved number indexes colors: 2 red, 3 yellow, 4 green. CarColor2 = 3 therefore
        // paints carForm[2] yellow through its renderer's own material instance.
        carForm[_carNumber].GetComponent<MeshRenderer>().material.color = colors[PlayerPrefs.GetInt("CarColor" + _carNumber)];
    }

    public void btnNextCar() {   
        // Example: at 3, next makes 4, which is set back to 3 with no slide or recolour.
        currentCar++;
        if (currentCar > 3) {
            currentCar = 3;
        } else {            
            LoadColor (currentCar);
            condition = true;
            // sleep runs at once up to its first yield and starts sleep2, but sleep2 reads isNext
            // only after its half-second wait. Setting isNext on the next line is therefore still
            // in time.
            StartCoroutine(sleep());
            isNext = true;
            this.mTime = System.DateTime.Now.Second;
            setInformation (currentCar);
        }
    }

    public void btnPreviousCar() {
        // Pressing previous at 0 stays at 0 with no slide.
        currentCar--;
        if (currentCar < 0) {
            currentCar = 0;
        } else {                                    
            LoadColor (currentCar);
            condition = true;
            StartCoroutine(sleep());
            isNext = false;
            this.mTime = System.DateTime.Now.Second;
            setInformation (currentCar);
        }
    }
    
    public void btnChooseColor () {

        upgradeGroup.SetActive (false);
        chooseColorGroup.SetActive (true);
    }

    public void btnUpgrade () {
        chooseColorGroup.SetActive (false);
        upgradeGroup.SetActive (true);
    }

    public void btnBuy () {

        dialog.SetActive (true);

    }

    public void btnYes () {
        
    }

    public void btnMainMenu () {
        Application.LoadLevel (0);
    }

    public void btnNo () {
        dialog.SetActive (false);
    }

    public void btnBack () {
        Application.LoadLevel (Application.loadedLevel - 1);
    }

    public void btnPlay () {

    }   

    // set information car.
    public void setInformation (int currentCar) {
        
    }
    
    public void NextCar() {
        // Pushes the previous car along the camera's x axis at 70 units per second. At 60 fps that
        // is about 1.17 units per frame. The new car is re-enabled if hidden and pinned to
        // viewPoint each frame.
        carArray[currentCar-1].transform.Translate(-Time.deltaTime * 70f, 0, 0, mCamera.transform);
        if (carArray[currentCar].activeSelf == false) {
            carArray[currentCar].SetActive(true);
        }
        carArray[currentCar].transform.position = viewPoint.position;
        
    }   

    public void PreCar() {
        // Mirror of NextCar: the car at index + 1 moves the other way.
        carArray[currentCar+1].transform.Translate(Time.deltaTime * 70f, 0, 0, mCamera.transform);
        if (carArray[currentCar].activeSelf == false) {
            carArray[currentCar].SetActive(true);
        }
        carArray[currentCar].transform.position = viewPoint.position;
    }

    public void btnPlusSpeed() {
        
    }

    public void btnPlusHandling() {
        
    }

    public void btnPlusBraking() {

    }

    void CreateDataBase () {
        
    }

    public void LoadCarsColor () {
        // Colours indices 0 to 3, so carForm needs at least four entries.
        for (int a = 0; a < 4; a++) {
            LoadColor (a);
        }
    }

    public void ShowDialogFailed () {

    }

    public void ShowDialogCompleted () {

    }

    public void ResetChooseCar () {

    }

    public void ShowDialogIngame () {
    }

    public void clickPlayNow () {
        Application.LoadLevel(1);
    }

    public void clickHowToPlay () {
        Application.LoadLevel(7);
    }

    public void clickWebsite () {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleGameStudio&hl=en");
    }

    public void clickMoreGame () {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleGameStudio&hl=en");
    }

    public void clickRace () {
        
    }

    public void Throttle() {
        // Driving handlers act on whichever CarUserControl ChooseCar bound last.
        carUserControl.Throttle ();        
    }

    public void TurnLeft() {
        carUserControl.TurnLeft ();        
    }

    public void TurnRight() {
        carUserControl.TurnRight ();        
    }

    public void ReturnLeftRight() {
        carUserControl.ReturnLeftRight ();        
    }

    public void Brake() {
        carUserControl.Brake ();        
    }

    public void UnThrottle() {
        carUserControl.UnThrottle ();        
    }

    public void UnBrake() {
        carUserControl.UnBrake ();        
    }

    public void btnExit() {
        // Same target scene as btnOKdialogCompleted.
        Application.LoadLevel(2);
    }

    public void btnTryAgain() {
        // Reloading the current scene resets its objects. Static fields survive the reload, though
        // Start clears M_Start again.
        Application.LoadLevel(Application.loadedLevel);        
    }

    public void btnOKdialogCompleted() {
        Application.LoadLevel(2);
    }

    public void btnExitGame() {

    }

    public void btnPause() {
        // Toggles between running and frozen. Any scale other than 1, such as 0.5, becomes 1.
        Time.timeScale = (Time.timeScale == 1f) ? 0 : 1;
    }


}
