using System.Collections.Generic;

/// <summary>
/// One choice a dungeon event offers: what the player reads (a desc and, per outcome, a result
/// text: one of each list is shown), the chances of success and failure (neither is neutral), the
/// stat it tests, and the consequences of each outcome with what they act on: the heroes affected
/// (the whole party when none are named), status effects and buffs, damage, the enemies' strength
/// per outcome, ambush and surprise times, and an aux value (rest time, a price factor, treasure
/// size...).
/// </summary>
public class DungeonChoice
{
    public List<string> choiceDesc = new List<string>();
    public List<string> successResultDesc = new List<string>();
    public List<string> neutralResultDesc = new List<string>();
    public List<string> failResultDesc = new List<string>();
    public List<Consequences> posConsequence = new List<Consequences>();
    public List<Consequences> neutralConsequence = new List<Consequences>();
    public List<Consequences> negConsequence = new List<Consequences>();
    public float successChance;
    public float failChance;
    public Stats statCheck;
    /// <summary>
    /// The enemies' strength after a success, a neutral outcome and a failure.
    /// </summary>
    public List<double> enemyStrength = new List<double> { 1, 1, 1 };
    public List<Hero> affectedHeroes = new List<Hero>();
    public List<StatusEffect> heroStatusEffects = new List<StatusEffect>();
    public List<StatusEffect> enemyStatusEffects = new List<StatusEffect>();
    public List<Buff> heroBuffs = new List<Buff>();
    public List<Buff> enemyBuffs = new List<Buff>();
    /// <summary>
    /// Damage as a multiple of a tenth of each affected hero's max HP.
    /// </summary>
    public double damageValue;
    public double auxValue;
    /// <summary>
    /// How many action times the ambushed heroes (or surprised enemies) lose.
    /// </summary>
    public float ambushTime;
    public float surpriseTime;
    /// <summary>
    /// Per outcome (success, neutral, failure), whether the event stays where it is to be met
    /// again.
    /// </summary>
    public List<bool> preserveEvent = new List<bool> { false, false, false };
    /// <summary>
    /// A fight this choice starts ends with afterCombatMessageContent.
    /// </summary>
    public bool afterCombatMessage;
    public string afterCombatMessageContent = "";
}
