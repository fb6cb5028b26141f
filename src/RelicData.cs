using Febucci.UI.Core;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Relics;

#pragma warning disable 0649 // Serialized fields initiated through reflection
#pragma warning disable CS0108 // Hides inherited member.
#pragma warning disable CS0162 // Unreachable code

//CLASS DATA
[Serializable]
public class RelicData
{
    /// <summary>
    /// Serializable lets Unity store these fields in assets, and initializer values such as
    /// maxLevel 50 only apply where no saved value exists.
    /// </summary>
    public int id;
    public string name;
    public string desc;
    public Sprite icon;
    public Feature feature;

    //Piggyback and produce
    public IncreaseType productionIncreaseMethod;

    //Stat Boost
    public IncreaseType bonusIncreaseMethod;
    /// <summary>
    /// Lists start empty instead of null, so code can iterate them before any data is filled in.
    /// </summary>
    public List<GlobalModTypes> bonusType = new(); //Bonus Type
    public List<double> baseBonus = new List<double>();

    //Produce
    public List<ResourceType> productionRes = new List<ResourceType>(); //Production Res Type - used for certain modifiers with specific stats - different modifer
    public List<int> productionItemID = new List<int>(); //Production kill ID - used for drops, relics, etc
    public List<double> baseProduction = new List<double>(); //base production before increasing per level


    //PQTE
    public float activationTimeReqd;
    public RelicChargeMode chargeMode;
    public float chargeForFirstLevel;
    public IncreaseType chargeIncreaseMethod;
    public float chargeIncreaseAmount;

    //Matador
    public List<GlobalModTypes> heroDrawback = new();
    public List<double> baseDrawback = new List<double>();

    //Level info
    public int maxLevel = 50;

    // #### GUI Relevant Fields ####
    public UpgradeDisplayType upgDisplayType = UpgradeDisplayType.xMultiplier; //meaning of displayed amounts (1.25x or +5%)

    public List<double> productionPerLevel = new List<double>(); //production per level of the relic
    public List<double> bonusPerLevel = new List<double>();

}
