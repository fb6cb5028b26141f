/*
 * Builds one faction's definition from its id alone; Faction.GetData makes a new one on each call,
 * so nothing here is cached or shared.
 */
using UnityEngine;

/// <summary>
/// Catalogue of the factions: the constructor fills the definition of one id.
/// </summary>
public class FactionData
{
    public int id;
    public string factionName = "";
    public string description = "";
    public Sprite icon;

    public FactionData(int id)
    {
        this.id = id;
        // Loads the icon by id from Resources; with no sprite at that path, icon stays null.
        icon = Resources.Load<Sprite>("Icons/Factions/" + id);
        // Any id without a case keeps the empty name and description.
        switch (id)
        {
            case 1:
                factionName = "The Mullet Brotherhood";
                description = "Business in the front, party in the back, and loyalty all the way through";
                break;
            case 2:
                factionName = "Order of the Ooze";
                description = "Slow, sticky and impossible to get rid of";
                break;
            case 3:
                factionName = "Turd Liberation Front";
                description = "Nobody knows what they are liberating the turds from";
                break;
        }
    }
}
