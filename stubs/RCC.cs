// Stand-ins for the Realistic Car Controller types the scripts use: the shared settings object
// with its two steering flags, the car controller's speed, and the mobile buttons type. No driving.
using UnityEngine;

public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
}

public class RCC_MobileButtons : MonoBehaviour
{
}
