using System.Collections.Generic;

/// <summary>
/// The heroes sharing one activity.
/// </summary>
public class Party
{
    public List<Hero> heroes = new List<Hero>();
}
