/// <summary>
/// Numbers three lane positions: center 1, right 2, left 3.
/// </summary>
public enum WayMove { Center=1, Right=2, Left=3 }
