/// <summary>
/// An enemy in a fight, made from its map: its HP, damage and block come from the map's enemy
/// stats, times how much stronger this one is (a miniboss, a boss, a tougher event...).
/// </summary>
public class Enemy : Character
{
    public EnemyData data;
    /// <summary>
    /// The map's base enemy stats times the strength: HP is 10 a point, damage 3 a point of the
    /// map's base damage, and block counts as toughness (10 a point).
    /// </summary>
    public double hp;
    public double damage;
    public double block;

    public Enemy(int id, MapData map, double strength)
    {
        data = EnemyDB.GetEnemyData(id);
        name = "Enemy " + id;
        hp = map.baseEnemyStats * 10 * strength;
        damage = map.baseDamage * 3 * strength;
        block = map.baseBlock * 10;
        maxHP = hp;
        currentHP = hp;
    }

    /// <summary>
    /// HP is its hp; every attacking stat is its damage, every defending one its block.
    /// </summary>
    public override double GetBaseStat(Stats stat)
    {
        switch (stat)
        {
            case Stats.maxHP: return hp;
            case Stats.toughness:
            case Stats.spirit:
            case Stats.block:
                return block;
            default:
                return damage;
        }
    }
}
