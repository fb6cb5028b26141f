/*
 * Declares a partial ScriptableObject class with an empty public constructor.
 */
using RoboRyanTron.SearchableEnum;
using UnityEngine;

public partial class BuildingDB2 : ScriptableObject
{
    public BuildingDB2()
    {
    }
}
