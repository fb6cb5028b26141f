/*
 * Answers queries about a map's modifiers, encounter types, milestones, enemy pools and consumable
 * drops, reading from the map's serialized lists. Modifier lookups pair each entry of mapModifier
 * with the entry at the same index in modifierValue, and AddMapModifier keeps the two lists in
 * step. Encounter selection treats the last entry of waveThresholds as the final milestone. Drop
 * methods scale each usable drop's chance by a bonus, either as a floored expected count for mass
 * battles or by rolling once per kill.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine.SceneManagement;

#pragma warning disable 0649 // Serialized fields initiated through reflection
#pragma warning disable CS0108 // Hides inherited member.
#pragma warning disable CS0162 // Unreachable code

public partial class MapData
{
    public void AddMapModifier(MapModifier mod, double value)
    {
        // Both lists grow together, so index i in one matches index i in the other;
        // CheckForModifier and GetMonsterStrengthMod read values by this shared index.
        mapModifier.Add(mod);
        modifierValue.Add(value);
    }

    public double CheckForModifier(MapModifier mod)
    {
        // Returns the value paired with the first matching modifier, or -1 when the list is null
        // or the modifier is absent, so a stored value of -1 looks the same as no modifier.
        int i = 0;
        if (mapModifier == null)
            return -1;

        foreach (MapModifier modifier in mapModifier)
        {
            if (modifier == mod)
            {
                return modifierValue[i];
            }
            i++;
        }

        return -1;
    }

    //Determines what type the encounter will be based on the current wave
    public EventType DeterminePortalBattleEnemyType(int currentBattle)
    {
        //Get the final milestone threshold
        int maxThreshold = GetMaxThreshold();

        //if on the final threshold, show normal boss
        if (currentBattle == maxThreshold)
        {
            return EventType.boss;
        }

        //if after the final threshold, either show boss every 10, and miniboss every 5, otherwise show normal enemies

        if (currentBattle > maxThreshold)
        {
            // if on every 10th encounter, show a boss. Otherwise, show miniboss every 5th encounter
            if (currentBattle % 10 == 0)
            {
                return EventType.boss;
            }
            // Past the final threshold, battle 20 gives a boss, 25 a miniboss and 27 regular
            // enemies.
            if (currentBattle % 5 == 0)
            {
                return EventType.miniboss;
            }

            return EventType.enemies;
        }

        // at regular thresholds, every 10th fight is a miniboss, otherwise regular encounters
        if (currentBattle % 10 == 0)
        {
            return EventType.miniboss;
        }

        return EventType.enemies;
    }

    //increases chance of matching enemies by 5% per level over 5 
    public float GetEnemyChanceBoost()
    {
        if (mapLevel <= 5)
            return 1;

        // For example, map level 7 gives 1.05^2, about 1.1025.
        return UnityEngine.Mathf.Pow(1.05f, mapLevel - 5);

    }

    //Calculates the event level of the map from its level and type
    public double GetEventLevel()
    {
        switch (mapType)
        {
            case MapType.overworld:
                return mapLevel;
            case MapType.dungeon:
                // For example, a level 8 dungeon gives an event level of 10; any map type not
                // listed here gets 0.
                return mapLevel * 1.25d;
            case MapType.secret:
                return mapLevel * 1.4d;
            case MapType.tunnel:
                return mapLevel * 1.75d;
            case MapType.infinity:
                return mapLevel * 2.50d;
            default:
                return 0;
        }

    }

    public List<Drop> GetMassBattlesConsumableDrops(int numKills, double consumeableDropBonus = 1)
    {
        List<Drop> itemList = new List<Drop>();

        //Generate list of items
        foreach (Drop drop in usableDrops.drops)
        {
            // Takes the floored expected count instead of rolling: a chance of 0.15 with bonus 1
            // over 10 kills gives floor(1.5) = 1, which is then multiplied by the drop's quantity.
            int amountDropped = (int)Math.Floor(drop.dropChance * consumeableDropBonus * numKills);
            if (amountDropped > 0)
                itemList.Add(new Drop(drop.itemID, 0, amountDropped * drop.quantity));
        }

        return itemList;
    }

    public double GetMilestoneValue(ExploreMilestoneType type, float explore)
    {
        double value = 1;
        foreach (MapExploreMilestone milestone in milestones)
        {
            if (milestone.type == type && explore >= milestone.requiredExplore)
            {
                // Every reached milestone of this type multiplies in, so reached values of 1.1 and
                // 1.2 give 1.32; with none reached the result stays 1.
                value *= milestone.value;
            }
        }

        return value;

    }

    public bool GetMilestoneUnlock(ExploreMilestoneType type, float explore)
    {
        foreach (MapExploreMilestone milestone in milestones)
        {
            if (milestone.type == type && explore >= milestone.requiredExplore)
            {
                return true;
            }
        }

        return false;

    }


    public double GetMonsterStrengthMod()
    {
        int i = 0;

        foreach (MapModifier mod in mapModifier)
        {
            if (mod == MapModifier.strongerEnemies)
            {
                // Unlike CheckForModifier, this adds 1 to the stored value, so 0.3 becomes a 1.3
                // multiplier.
                return 1 + modifierValue[i];
            }
            i++;
        }

        return 1;

    }
    public int GetMaxThreshold()
    {
        // Assumes the list is non-empty and reads its last entry as the final milestone.
        return waveThresholds[waveThresholds.Count - 1];
    }
    public int GetNextThreshold(int currentWave)
    {
        foreach (int thresh in waveThresholds)
        {
            // Returns the first threshold at or above the wave in list order, so with thresholds
            // 10, 20 and 30, wave 15 gives 20; a wave beyond every threshold falls through to 0.
            if (thresh >= currentWave)
            {
                return thresh;
            }
        }

        //not found
        return 0;
    }

    public int GetRandomBossId()
    {
        return CustomFunx.GetRandomItemInList(boss);
    }

    public int GetRandomEnemyID()
    {
        return CustomFunx.GetRandomItemInList(enemiesEncountered);
    }

    public int GetRandomRareEnemyID()
    {
        // Falls back to the regular enemy pool when no rare entries are set.
        if (rareEnemies.drops.Count > 0)
        {
            return rareEnemies.GetRandomDrop();
        }
        else
        {
            return GetRandomEnemyID();
        }


    }

    public int GetRandomMinibossID()
    {
        return CustomFunx.GetRandomItemInList(miniBossesEncountered);
    }

    public List<Drop> GetSingleBattleItemDrops(int numKills, double consumeableDropBonus = 1)
    {
        List<Drop> itemList = new List<Drop>();

        for (int battle = 0; battle < numKills; battle++)
        {


            foreach (Drop drop in usableDrops.drops)
            {
                // Each usable drop gets its own roll per kill, and every success adds a separate
                // entry, so one item can appear several times instead of as a merged amount.
                if (CustomFunx.GetRandomNumber(0, 1) < drop.dropChance * consumeableDropBonus)
                {
                    itemList.Add(new Drop(drop.itemID, 0, drop.quantity));
                }
            }
        }

        return itemList;
    }
    public bool HasEnemy(int enemyID)
    {
        foreach (int id in enemiesEncountered)
        {
            if (id == enemyID)
                return true;
        }

        foreach (int id in miniBossesEncountered)
        {
            if (id == enemyID)
                return true;
        }

        foreach (int id in boss)
        {
            if (id == enemyID)
                return true;

            // Bosses also count their minions, looked up through EnemyDB, so a minion ID is
            // reported as present on this map.
            foreach (int minion in EnemyDB.GetEnemyData(id).minionID)
            {
                if (enemyID == minion)
                    return true;
            }

        }

        return false;
    }
}
