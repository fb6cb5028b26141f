/// <summary>
/// The reliquary's shared definitions, which RelicData reads unqualified through `using static
/// Relics;`. It holds nothing yet that RelicData needs.
/// </summary>
public static class Relics
{
}
