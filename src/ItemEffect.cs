/// <summary>
/// Declares the visual effects an item can show, including none.
/// </summary>
public enum ItemEffect { Pulsing, Fade, None };
