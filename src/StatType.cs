/// <summary>
/// Upgradable stats; UpgradeBox casts 0 to 3 to these in order.
/// </summary>
public enum StatType { health, energy, hunger, water }
