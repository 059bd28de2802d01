using System;

/// <summary>
/// The turret's touch pad, laid out by TxturePostionJoy1: a Joystick with its own
/// isPlayerMoveActive.
/// </summary>
[Serializable]
public class Joystickforturret : Joystick
{
    [NonSerialized]
    public static new bool isPlayerMoveActive;

    protected override void SetMoveActive(bool active)
    {
        isPlayerMoveActive = active;
    }
}
