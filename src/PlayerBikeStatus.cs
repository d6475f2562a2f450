/// <summary>
/// Declares a bike-riding player's states: Idle, GettingOn, Sit, GettingOff.
/// </summary>
public enum PlayerBikeStatus { Idle, GettingOn, Sit, GettingOff};
