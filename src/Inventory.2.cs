/// <summary>
/// The part of the inventory that reads the fortress storage's upgrades (Building and its
/// upgrades come with the fortress).
/// </summary>
public partial class Inventory
{
    partial void GetStorageUpgradeLevel(GameManager GM, int upgradeId, ref int level)
    {
        Building storage = GM.player.fortress.GetBuilding(60);
        if (storage != null && storage.GetBuildingUpgrade(upgradeId) != null)
            level = storage.GetBuildingUpgrade(upgradeId).level;
    }
}
