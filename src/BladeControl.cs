/*
 * Animates a harvesting head. While active, it steps its local X angle one degree per frame toward
 * -50 or -5, as chosen by _switch. Separately, it spins two blade objects and shows a dust effect.
 * ChangeSwitch reverses the tilt target and restarts motion, and ChanngeSwitchBlade toggles the
 * spinning. Update runs tilt, spin and then dust each frame, and GetSwitchBlade exposes the spin
 * state to other scripts.
 */
using UnityEngine;

public class BladeControl : MonoBehaviour {
    [SerializeField]
    private Vector3 angle;
    [SerializeField]
    private GameObject[] Blade;
    private float angleX;
    [SerializeField]
    private bool active;
    [SerializeField]
    private GameObject ParticalDust;   
    /// <summary>
    /// A value of 1 tilts toward -50 and -1 tilts toward -5. angleX starts at 0, so the first run
    /// takes 50 frames to reach -50 and then clears active.
    /// </summary>
    private int _switch = 1;
    private int Blade_Switch = 1;


    // Use this for initialization
    void Start()
    {
        active = true;
    }
    
	// Update is called once per frame
	void Update () {
        Active();
        TurnBlade();
        ActiveDust();
	}
    public void ChangeSwitch()
    {
        _switch = _switch == -1 ? 1 : -1;
        active = true;
    }
    public void ChanngeSwitchBlade()
    {
        Blade_Switch = Blade_Switch == -1 ? 1 : -1;
    }
    private void TurnBlade()
    {
        // A value of -1 means spinning. Each frame Blade[0] turns 5 degrees and Blade[1] turns -2,
        // so Blade needs at least two entries.
        if (Blade_Switch == -1)
        {
            Blade[0].transform.Rotate(5, 0, 0);
            Blade[1].transform.Rotate(-2 , 0 , 0);
        }
    }
    public int GetSwitchBlade()
    {
        return Blade_Switch;
    }
    public void ActiveDust()
    {
        if (_switch == -1 && Blade_Switch == -1)
        {
            ParticalDust.SetActive(true);
        }
        else
        {
            ParticalDust.SetActive(false);
        }
    }
    private void Active()
    {
        if(active)
        {
            if (_switch == 1)
            {
                if (angleX > -50f)
                {
                    angleX = angleX - 1f;
                }
                else if (angleX <= -50f)
                {
                    angleX = -50f;
                    active = false;
                }
            }
            if (_switch == -1)
            {
                if (angleX < -5f)
                {
                    angleX = angleX + 1f;
                }
                else if (angleX >= -5f)
                {
                    angleX = -5f;
                    active = false;
                }
            }
            angle = new Vector3(angleX, 0, 0);
            this.transform.localEulerAngles = angle;
        }
        
    }
}
