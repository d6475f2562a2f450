/// <summary>
/// Numbers traffic modes 1 to 3 and declares four vehicle occupancy states.
/// </summary>
public enum TrafficMode { Go = 1, Wait = 2, Stop = 3 }
public enum VehicleStatus { EmptyOff, EmptyOn, AI, Player }
