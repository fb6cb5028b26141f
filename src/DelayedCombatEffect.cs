using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Combat effects that go off later: a bomb, or a skill or item repeating itself. A
/// DelayedEffectBox shows it and counts timeLeft down; at 0 its effects fire from characterSource.
/// replicationsLeft more times it then repeats for sure, after that by the skill's (or item's)
/// replicate chance, each time after startingTimeLeft again.
/// </summary>
public class DelayedCombatEffect
{
    public float timeLeft;
    public float startingTimeLeft;
    public List<CombatEffect> combatEffectList;
    public Character characterSource;
    public ItemData itemData;
    public SkillData skillData;
    public int replicationsLeft;
    public Sprite effectSprite;

    public DelayedCombatEffect(List<CombatEffect> combatEffectList, float delay, Character characterSource, ItemData itemData, SkillData skillData, int replicationsLeft, Sprite effectSprite)
    {
        this.combatEffectList = combatEffectList;
        timeLeft = delay;
        startingTimeLeft = delay;
        this.characterSource = characterSource;
        this.itemData = itemData;
        this.skillData = skillData;
        this.replicationsLeft = replicationsLeft;
        this.effectSprite = effectSprite;
    }
}
