// Stand-in for the Unity engine's SearchableEnum package (RoboRyanTron.SearchableEnum namespace): plain working code written from what the game calls; not Unity.
using System;

namespace RoboRyanTron.SearchableEnum
{
    // The game only imports this namespace; the attribute marks an enum field for the inspector.
    [AttributeUsage(AttributeTargets.Field)]
    public class SearchableEnumAttribute : Attribute { }
}
