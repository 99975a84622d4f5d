/// <summary>
/// Names three gun kinds, with underlying values 0, 1 and 2 in declaration order.
/// </summary>
public enum GunType { Pistol, MachineGun, RocketLauncher }
