using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Vehicles.Car
{
    [RequireComponent(typeof (CarController))]
    public class CarUserControl : MonoBehaviour
    {
        private CarController m_Car; // the car controller we want to use


        private void Awake()
        {
            // get the car controller
            m_Car = GetComponent<CarController>();
        }


        /// <summary>
        /// Input is read in the physics step, where it is passed to the car.
        /// </summary>
        private void FixedUpdate()
        {
            // pass the input to the car!
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");
            float Jump = CrossPlatformInputManager.GetAxis("Jump");


            // The vertical axis goes in as both the second and third arguments, and the Jump axis
            // as the fourth.
            m_Car.Move(h, v, v, Jump);
        }
    }
}
