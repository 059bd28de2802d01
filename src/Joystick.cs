using System;
using UnityEngine;

/// <summary>
/// On-screen touch pad laid out by TxturePostionJoy through its GUITexture's pixel inset, which is in
/// screen pixels from the bottom left, as touches are. position runs -1 to 1 on each axis from the
/// pad's centre to its edges, and is zero while no touch is on the pad.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
    [NonSerialized]
    public static bool isPlayerMoveActive;
    public Vector2 position;

    void Update()
    {
        bool touched = false;
        position = Vector2.zero;
        Rect inset = guiTexture.pixelInset;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Vector2 touch = Input.GetTouch(i).position;
            if (inset.Contains(touch))
            {
                touched = true;
                position = new Vector2((touch.x - inset.x) / inset.width * 2 - 1, (touch.y - inset.y) / inset.height * 2 - 1);
            }
        }
        SetMoveActive(touched);
    }

    protected virtual void SetMoveActive(bool active)
    {
        isPlayerMoveActive = active;
    }

    public void Disable()
    {
        position = Vector2.zero;
        SetMoveActive(false);
        enabled = false;
    }
}
