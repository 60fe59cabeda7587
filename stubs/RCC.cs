// Stand-in for the car controller asset (RCC) that drives the taxi: the sound limits and steering modes
// that PlayerContoler sets, and the dashboard's speed, which the host's car physics would set.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public float maxBrakeSoundVolume, maxCrashSoundVolume, maxEngineSoundPitch, maxEngineSoundVolume, maxGearShiftingSoundVolume;
	public float maxWindSoundVolume, minEngineSoundPitch, minEngineSoundVolume, maxSkidSoundVolume;
	public bool useAccelerometerForSteer, steeringWheelControl;
}

public class RCCDashboardInputs : MonoBehaviour
{
	public float KMH;
}
