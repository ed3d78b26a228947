/*
 * Swings this object about its local X axis between 0 and 50 degrees, one degree per frame, and
 * shows or hides a dust object at the end positions. Start aims it at point1 and enables motion.
 * From the first Update on, Active writes localEulerAngles directly. ChangeSwitch flips the
 * direction and restarts motion, and GetSwitch reports the current direction.
 */
using UnityEngine;

public class DeviceConnection : MonoBehaviour {
    [SerializeField]
    private Transform point1;
    [SerializeField]
    private Vector3 angle;
    private float angleX;
    [SerializeField]
    private bool active;
    [SerializeField]
    private GameObject Dust;
    
    /// <summary>
    /// A value of 1 drives toward 50 and ends with Dust hidden; -1 drives toward 0 and ends with
    /// Dust shown. Since angleX starts at 0, the first run climbs for 50 frames and then hides
    /// Dust.
    /// </summary>
    private int _switch = 1;
	// Use this for initialization
	void Start () {
        Follow(point1, this.transform);
        angle = Vector3.zero;
        active = true;
	}
	
	// Update is called once per frame
	void Update () {
        Active();
	}
    private void Follow(Transform tr1, Transform tr2)
    {
        tr2.LookAt(tr1);
    }
    private void Connect(Vector3 p1, Vector3 p2)
    {
        p2 = p1;
    }
    private void Rotate()
    {
        this.transform.Rotate(angle);
    }
    private void TurnUp()
    {
        if (this.transform.rotation.x < 0.5)
        {
            this.transform.Rotate(1, 0, 0);
        }
    }
    private void TurnDown()
    {
        if (this.transform.rotation.x > 0)
        {
            this.transform.Rotate(-1, 0, 0);
        }
    }
    public void ChangeSwitch()
    {
        _switch = _switch == -1 ? 1 : -1;
        active = true;
    }
    private void Active()
    {
        if(active)
        {
            if (_switch == 1)
            {
                if (angleX < 50f)
                {
                    angleX = angleX + 1f;
                }
                else if (angleX >=50f)
                {
                    angleX = 50f;
                    Dust.SetActive(false);
                    active = false;
                }
            }
            if (_switch == -1)
            {
                if (angleX > 0f)
                {
                    angleX = angleX - 1f;
                }
                else if (angleX <= 0f)
                {
                    // Reaching either end clears active, so Active stops writing the angle until
                    // ChangeSwitch is called again.
                    angleX = 0f;
                    Dust.SetActive(true);
                    active = false;
                }
            }
            angle = new Vector3(angleX, 0, 0);
            this.transform.localEulerAngles = angle;
        }
       
    }
    public int GetSwitch()
    {
        return _switch;
    }
}
