/// <summary>
/// Same three movement states as directionMove, with identical values zero to two.
/// </summary>
[System.Serializable]
public enum directionMove1
{
forward = 0,
reverse = 1,
stop = 2
}
