/*
 * Each frame, copies the WheelCollider's simulated world position and rotation onto the visible
 * wheel mesh, so the mesh follows suspension and spin.
 */
using UnityEngine;
public class TurnWheel : MonoBehaviour
{
   [SerializeField]
    private WheelCollider _wheelCollider;
    [SerializeField]
    GameObject WheelMesh;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        Turn_Wheel();
    }
    private void Turn_Wheel()
    {
        Quaternion _quat;
        Vector3 _position;
        _wheelCollider.GetWorldPose(out _position, out _quat);
        WheelMesh.transform.position = _position;
        WheelMesh.transform.rotation = _quat;
        
    }
}
