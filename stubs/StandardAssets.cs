// Stand-in for the Standard Assets' CarUserControl and AutoCam (UnityStandardAssets), which no
// registry serves: a vehicle that holds the on-screen inputs and drives along its facing, and a
// camera that stands at its target. Not Unity's code.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarUserControl : MonoBehaviour
    {
        const float speed = 10f, turnSpeed = 45f;
        public bool throttle, brake;
        /// <summary>-1 left, 0 straight, 1 right.</summary>
        public int steer;
        public int gear = 1;

        public void ChangeGear(int gear) { this.gear = gear; }
        public void Throttle() { throttle = true; }
        public void UnThrottle() { throttle = false; }
        public void Brake() { brake = true; }
        public void UnBrake() { brake = false; }
        public void TurnLeft() { steer = -1; }
        public void TurnRight() { steer = 1; }
        public void ReturnLeftRight() { steer = 0; }

        void FixedUpdate()
        {
            if (!throttle || brake) return;
            transform.position = transform.position + transform.forward * (gear * speed * Time.deltaTime);
            transform.Rotate(0, steer * turnSpeed * Time.deltaTime, 0);
        }
    }
}

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : MonoBehaviour
    {
        public Transform target;

        public void SetTarget(Transform newTransform) { target = newTransform; }

        void Update()
        {
            if (target == null) return;
            transform.position = target.position;
            transform.rotation = target.rotation;
        }
    }
}
