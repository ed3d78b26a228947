/*
 * Captures the object's rotation at Start and exposes it read-only.
 */
using UnityEngine;
public class ReturnQuaternion : MonoBehaviour
{
    public Quaternion TargetRotation 
    { 
        get {return targetRotation;}
    }
     Quaternion targetRotation;

    // Use this for initialization
    void Start()
    {
        targetRotation = transform.rotation;
    }
}
