/// <summary>
/// Declares a player's car states from opening the door to closing it.
/// </summary>
public enum PlayerCarStatus { Idle, OpenDoor, inCar, RollDoor, Sit, OutCar, CloseDoor};
