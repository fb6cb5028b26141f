/// <summary>
/// The game's short random texts: exclamations, insults, congratulations, rejections, fortress
/// names and what the characters say.
/// </summary>
public static class RandGen
{
    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes its upper bound, so the index runs from
    /// 0 to Length-1 and each entry is equally likely. An empty array would make the index out of
    /// range.
    /// </summary>
    private static string Pick(string[] lines)
    {
        return lines[UnityEngine.Random.Range(0, lines.Length)];
    }

    public static string GetExclamation()
    {
        // The array is built anew on each call, and one entry is returned.
        return Pick(new[] { "Awesome!", "Sweet!", "Radical!", "Booyah!", "Mullet-tastic!", "Huzzah!", "Tubular!", "Oh yeah!" });
    }

    public static string GetInsult()
    {
        return Pick(new[] { "Nice going, genius.", "Were you dropped as a baby?", "Even a Stupidologist would know better.",
            "Try using your brain next time.", "Smooth move.", "Your mullet is embarrassed for you." });
    }

    public static string GetCongrats()
    {
        return Pick(new[] { "Well done!", "Congratulations!", "Way to go!", "You're on fire!", "Look at you go!", "Nailed it!" });
    }

    /// <summary>
    /// PortalUpgNode.Upgrade shows this when the player's portal knowledge is short of the cost.
    /// </summary>
    public static string GetRejection()
    {
        return Pick(new[] { "You're too poor for that.", "Come back when you have the goods.", "Nice try, but no.",
            "Your wallet says no.", "Not enough resources, not enough luck.", "Maybe next time, cheapskate." });
    }

    public static string GetRandomFortressName()
    {
        string[] first = { "Castle", "Fort", "Keep", "Citadel", "Bastion", "Stronghold" };
        string[] second = { "Mulletmore", "Turdington", "Oozeborough", "Awesomeville", "Barfington", "Gembottom", "Logjam" };
        // The two picks are independent, so there are 6 × 7 = 42 possible names, such as "Fort
        // Logjam".
        return Pick(first) + " " + Pick(second);
    }

    /// <summary>
    /// What the hero says on finding supplies.
    /// </summary>
    public static string GetResupply(string heroName)
    {
        // The hero's name is put in front of the phrase as given. Each phrase starts with a space,
        // so the two words stay apart.
        return heroName + Pick(new[] { " found some supplies lying around!", " raided an abandoned camp for supplies!",
            " restocked the party's packs!", " dug up a stash of provisions!" });
    }

    public static string GetCartographerTalk()
    {
        // One of four fixed lines, chosen through Pick like the others.
        return Pick(new[] { "Every portal leads somewhere.  Most of them lead somewhere terrible.",
            "Bring me knowledge of the portals and I will make it worth your while.",
            "I mapped the whole world once.  Then somebody spilled ooze on it.",
            "The further you go, the stranger it gets.  I love it." });
    }
}
