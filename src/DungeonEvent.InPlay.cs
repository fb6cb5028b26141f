using System.Collections.Generic;

/// <summary>
/// The adventure's current event: a fight (enemies, a miniboss or a boss) or, in a dungeon, a
/// dungeon event whose choices the party picks from. rewardWindowActive is up while a won fight's
/// rewards show.
/// </summary>
public partial class DungeonEvent
{
    public EventType eventType;
    public double strength = 1;
    public bool rewardWindowActive;

    public bool isDungeonEvent;
    public DungeonEventType dungeonEventType;
    /// <summary>
    /// The hero the choices' texts name as the one acting.
    /// </summary>
    public Hero choosingHero;
    public List<DungeonChoice> choices = new List<DungeonChoice>();
    /// <summary>
    /// The choice taken and its outcome (0 success, 1 neutral, 2 failure); null and -1 before.
    /// </summary>
    public DungeonChoice chosen;
    public int outcome = -1;
    public string resultText = "";

    public const int maxChoices = 3;

    public DungeonEvent(EventType eventType, double strength)
    {
        this.eventType = eventType;
        this.strength = strength;
    }

    /// <summary>
    /// Makes this a dungeon event of that type and offers up to maxChoices choices, each testing
    /// a stat the ones before it don't (fewer when the event has no more).
    /// </summary>
    public void OfferChoices(DungeonEventType type, GameManager GM, bool automation)
    {
        isDungeonEvent = true;
        dungeonEventType = type;
        choosingHero = GM.adventureMgr.adventureParty.RandomPartyHero();
        choices = new List<DungeonChoice>();
        for (int i = 0; i < maxChoices; i++)
        {
            DungeonChoice choice = GetDungeonChoice(type, choices, GM, choosingHero, automation);
            if (choice == null)
                break;
            choices.Add(choice);
        }
    }

    /// <summary>
    /// Takes a choice: success comes at its chance (raised by the event success bonus), else
    /// failure at its chance (lowered by the fail reduction), else the neutral outcome. Returns
    /// the outcome's consequences; resultText gets one of its texts.
    /// </summary>
    public List<Consequences> Choose(int index, GameManager GM)
    {
        chosen = choices[index];
        if (CustomFunx.GetRandomNumber(0, 1) < chosen.successChance * GM.GetGlobalModValue(GlobalModTypes.dungeonEventSuccess))
            outcome = 0;
        else if (CustomFunx.GetRandomNumber(0, 1) < chosen.failChance / GM.GetGlobalModValue(GlobalModTypes.dungeonEventFailRedux))
            outcome = 2;
        else
            outcome = 1;
        List<string> texts = outcome == 0 ? chosen.successResultDesc : outcome == 1 ? chosen.neutralResultDesc : chosen.failResultDesc;
        resultText = texts.Count > 0 ? CustomFunx.GetRandomItemInList(texts) : "";
        return outcome == 0 ? chosen.posConsequence : outcome == 1 ? chosen.neutralConsequence : chosen.negConsequence;
    }
}
