/*
 * Assembly-internal enums choosing the driven wheels and the speed unit, MPH or KPH.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
    internal enum CarDriveType
    {
        FrontWheelDrive,
        RearWheelDrive,
        FourWheelDrive
    }


    internal enum SpeedType
    {
        MPH,
        KPH
    }
}
