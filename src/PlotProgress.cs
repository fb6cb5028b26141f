/// <summary>
/// One step of the story: unlocked once its plot box has been shown, after which it can be read
/// again from the overview's story review list.
/// </summary>
public class PlotProgress
{
    /// <summary>
    /// The story steps a new game starts with, in id order.
    /// </summary>
    public static readonly int[] storyIds = { 6, 7, 11, 14, 16, 32, 50, 101, 130 };

    /// <summary>
    /// Picks the title and text below. The ids a new game starts with are listed in storyIds.
    /// </summary>
    public int id;
    /// <summary>
    /// Starts false. While it is false, PlotButtonSlot shows "???" and disables the button, and
    /// ShowPlot does nothing.
    /// </summary>
    public bool unlocked;

    /// <summary>
    /// Sets only the id, so every step starts locked.
    /// </summary>
    public PlotProgress(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// Maps each id in storyIds to a fixed title. Any other id falls back to a generic label, so id
    /// 40 gives "Story 40".
    /// </summary>
    public string GetTitle()
    {
        switch (id)
        {
            case 6: return "The Fortress";
            case 7: return "The Tavern Opens";
            case 11: return "Room to Grow";
            case 14: return "Bigger and Better";
            case 16: return "The First Blueprint";
            case 32: return "Running Out of Room";
            case 50: return "A Proper Stronghold";
            case 101: return "Something Shiny";
            case 130: return "Time Mullets";
        }
        return "Story " + id.ToString();
    }

    /// <summary>
    /// Covers the same ids as GetTitle, but unlike it there is no readable fallback: any other id
    /// gets no story text.
    /// </summary>
    public string GetText()
    {
        switch (id)
        {
            // The two string literals are joined with + into one text.
            case 6:
                return "So this is your fortress.  It is mostly rubble and a couple of foremen who look like they have not built anything since the last Stupidologist raid.  " +
                    "Here is a pile of wood - start with a tavern, heroes will not fight for you sober.";
            case 7:
                return "The tavern is open!  Word travels fast when the drinks are cheap, and a few would-be heroes have already wandered in looking for work.";
            case 11:
                return "Your foremen have learned a new trick.  Another building plot is cleared and ready for construction.";
            case 14:
                return "The fortress keeps growing and so does your ambition.  A new building is ready to be built.";
            case 16:
                return "Your first real upgrade is done and the foremen found an old blueprint in the rubble.  A new building can be built.";
            case 32:
                return "The fortress is filling up fast.  The tunnels under it are full of junk and monsters - clear them out to make more building space.";
            case 50:
                return "With this many buildings, your fortress is starting to look like a real stronghold.  The Stupidologists will have to think twice.  Well, they will have to think once.";
            case 101:
                return "Something shiny is bouncing around out there.  Click these roamers when you see them - they carry all sorts of goodies.";
            case 130:
                return "You found a way to bend time with mullets.  Spend Time Mullets to make everything go faster for a while.";
        }
        return "";
    }
}
