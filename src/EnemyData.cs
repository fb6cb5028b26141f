using System.Collections.Generic;

/// <summary>
/// One enemy's definition, from EnemyDB. An enemy with nothing of its own keeps the defaults: no
/// minions and an empty drop table, which callers walk without checking.
/// </summary>
public class EnemyData
{
    public int id;
    /// <summary>What the enemy lists show once the player has killed one; "" when unnamed.</summary>
    public string name = "";
    public string desc = "";
    public EnemyType enemyType = EnemyType.normal;
    /// <summary>The enemies a boss brings along; they count as being on the boss's maps.</summary>
    public List<int> minionID = new List<int>();
    /// <summary>What this enemy drops besides its map's tables.</summary>
    public DropTable dropTable = new DropTable();
}
