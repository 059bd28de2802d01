/// <summary>
/// Three movement states, forward, reverse and stop, numbered zero to two.
/// </summary>
[System.Serializable]
public enum directionMove
{
forward = 0,
reverse = 1,
stop = 2
}
