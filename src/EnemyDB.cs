using System.Collections.Generic;

/// <summary>
/// Catalogue of the enemies the maps name by id. Each call builds a new EnemyData, so a caller
/// may change it freely.
/// </summary>
public static class EnemyDB
{
    /// <summary>
    /// An id with no entry gives an EnemyData with every default (id 0 included) rather than null.
    /// </summary>
    public static EnemyData GetEnemyData(int id)
    {
        switch (id)
        {
            // Level 1: the barfies of the 100s block, the tunnel's stray 1, the slimes the
            // infinity portal borrows from level 2 with 1007, the rare 5000, the trial's 100000s
            // and the bosses' minions. None brings minions or drops of its own.
            case 1:
            case 100: case 101: case 102: case 103: case 104: case 105: case 106:
            case 180: case 190: case 191:
            case 200: case 201: case 202: case 204: case 206: case 208: case 1007:
            case 280: case 281: case 282: case 290: case 291:
            case 5000:
            case 100001: case 100002: case 100003: case 100004: case 100005:
            case 100000:
                return new EnemyData { id = id };

            // The level-1 bosses bring minions from their block's 190s (290s for the portal's
            // slime boss).
            case 195:
                return new EnemyData { id = id, minionID = new List<int> { 190, 191 } };
            case 295:
                return new EnemyData { id = id, minionID = new List<int> { 290, 291 } };

            default:
                return new EnemyData();
        }
    }
}
