/// <summary>
/// Declares the two shapes a gizmo can take: cube or sphere.
/// </summary>
public enum GizmoShape { Cube, Sphere };
