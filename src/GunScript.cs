using System;
using UnityEngine;

/// <summary>
/// Holds the drone's shared flags: isDroneView while the drone camera is up, isDroneActive while a
/// drone strike is pending.
/// </summary>
[Serializable]
public class GunScript : MonoBehaviour
{
    [NonSerialized]
    public static bool isDroneView;
    [NonSerialized]
    public static bool isDroneActive;
}
