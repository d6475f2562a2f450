/// <summary>
/// Declares the two control modes, numbered 1 for simple, 2 for touch.
/// </summary>
public enum ControlMode { simple = 1, touch = 2 };
