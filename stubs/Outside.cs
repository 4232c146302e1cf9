// Stand-ins for outside code that the scripts use and that can't be had here (not the real
// packages): the ad plugin's AdsManager, the first-person player asset's WeaponBehavior, Unity
// Standard Assets' CarController and CrossPlatformInputManager, and the DOTween namespace.
using UnityEngine;

/// <summary>The ad networks are not rebuilt: each call shows no ad and logs one line naming it.</summary>
public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();
    public void ShowInterstitial() => Debug.Log("AdsManager.ShowInterstitial: no ad shown");
    public void ShowUnityAdmobHeyzap() => Debug.Log("AdsManager.ShowUnityAdmobHeyzap: no ad shown");
    public void ShowHeyzappadd() => Debug.Log("AdsManager.ShowHeyzappadd: no ad shown");
}

/// <summary>The weapon component of the first-person player asset, as far as the scripts use it.</summary>
public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}

namespace UnityStandardAssets.Vehicles.Car
{
    /// <summary>The car's physics is not rebuilt: Move keeps what it was last given.</summary>
    public class CarController : MonoBehaviour
    {
        public float steering, accel, footbrake, handbrake;

        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            this.steering = steering;
            this.accel = accel;
            this.footbrake = footbrake;
            this.handbrake = handbrake;
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>Reads the axes from the engine's Input, as on a desktop build.</summary>
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}

// locking.cs imports this namespace and calls nothing in it.
namespace DG.Tweening { }
