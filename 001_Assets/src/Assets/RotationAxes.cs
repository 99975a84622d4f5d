/// <summary>
/// Three rotation-axis choices with fixed values 0, 1 and 2, so an int in that range casts to one
/// of them.
/// </summary>
public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
