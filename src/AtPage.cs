/// <summary>
/// Holds the display text for one Awesome Theory page, chosen by its numeric id in the constructor.
/// OverviewManager.ShowAtPage and PageMgr.ShowPageWindow build one per id and copy its name, desc
/// and bonus into tooltips and text boxes.
/// </summary>
public class AtPage
{
    public int id;
    public string name;
    public string desc;      // WHat the game thingy is
    public string bonus;     // What the bonuses are in detail



    public AtPage(int id)
    {
        this.id = id;

        // Only ids 5, 12 and 31 fill the strings. Any other id stores the id but leaves name, desc
        // and bonus null.
        switch (id)
        {
            case 5:
                name = "Foundational Page";
                desc = "This page contains secrets that will improve your blacksmithing efforts considerably!  You can also make out some words that appear to " +
                    "detail the foundation of the world and how that knowledge could help defeat the Stupidologists, but the important bits are obscured by stains.";
                // The bonus line is display text only, and nothing in this class applies the
                // multiplier.
                bonus = "1.69x to all blacksmith bonuses!";
                break;
            case 12:
                name = "Wanderlust Page";
                desc = "This page contains secrets that will improve your expedition efforts considerably!  You can also make out some words that appear to " +
                    "detail experiencing far corners of the world and how that knowledge could help defeat the Stupidologists, but the important bits are obscured by stains.";
                bonus = "1.42x to all expedition team upgrade bonuses!";
                break;
            case 31:
                name = "Metaphysical Page";
                desc = "This page contains secrets that will improve your artificing efforts considerably!  You can also make out some words that appear to " +
                    "describe how the concepts of being, knowing, substance, cause, identity, time, and space can work together to defeat the Stupidologists, but the important bits are obscured by stains.";
                bonus = "2x all charge speed and 1.069x artifact power!";
                break;
        }
    }
}
