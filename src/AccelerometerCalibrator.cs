using UnityEngine;

/// <summary>
/// Keeps the device tilt at the moment of calibration as the resting tilt, so the tilt the player
/// holds when the game resumes counts as level.
/// </summary>
public class AccelerometerCalibrator
{
    static Vector3 restingTilt;

    public static void Calibrate()
    {
        restingTilt = Input.acceleration;
    }
}
