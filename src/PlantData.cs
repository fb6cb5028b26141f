/*
 * Holds a fixed table of thirty garden plants, each with a tier, a resource type, a display name,
 * a base growth amount and a minimum growth duration, looked up by numeric id. GetPlantData builds
 * the entry for an id, and the two time helpers read its duration and scale it by a global bonus
 * and a per-plot bonus. Those helpers call GetPlantData first, so they depend on the id being one
 * the table knows.
 */
using UnityEngine;

/// <summary>
/// Plain data holder with public mutable fields; GetPlantData fills these fields through object
/// initializers.
/// </summary>
public class PlantData
{
	/// <summary>
	/// Equals the id passed to GetPlantData, so tiers run 1 to 30 in table order.
	/// </summary>
	public int tier;
	/// <summary>
	/// Each tier maps to the matching garden resource, from garden1 for tier 1 to garden30 for tier
	/// 30.
	/// </summary>
	public ResourceType type;
	public string displayName;
	public string desc;
	/// <summary>
	/// Falls as the tier rises, from 12 at tier 1 down to 0.5 at tier 30, while growth duration
	/// rises.
	/// </summary>
	public double baseGrowthAmount;
	/// <summary>
	/// Stored as a float built by CustomFunx.TimeInSeconds from hours and minutes; it grows from 30
	/// minutes at tier 1 to 12 hours at tier 30.
	/// </summary>
	public float minimumGrowthDuration;

	/// <summary>
	/// Allocates a new PlantData on every call, so a caller can change the returned fields without
	/// affecting later lookups; any id outside 1 to 30 yields null.
	/// </summary>
	public static PlantData GetPlantData(int id)
	{
		// The discard arm returns null for zero, negative or over-range ids, so callers must check
		// the result before reading its fields.
		return id switch
		{
			1 => new PlantData
			{
				tier = id,
				type = ResourceType.garden1,
				displayName = "Cobbed Corn",
				baseGrowthAmount = 12,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(minutes: 30)
			},
			2 => new PlantData
			{
				tier = id,
				type = ResourceType.garden2,
				displayName = "Mullet Blossom",
				baseGrowthAmount = 11,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(minutes: 45)
			},
			3 => new PlantData
			{
				tier = id,
				type = ResourceType.garden3,
				displayName = "Neon Mushroom",
				baseGrowthAmount = 10,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 1)
			},
			4 => new PlantData
			{
				tier = id,
				type = ResourceType.garden4,
				displayName = "Sour Apple",
				baseGrowthAmount = 9,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 1, minutes: 30)
			},
			5 => new PlantData
			{
				tier = id,
				type = ResourceType.garden5,
				displayName = "Tentacle Vine",
				baseGrowthAmount = 8,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 2)
			},
			6 => new PlantData
			{
				tier = id,
				type = ResourceType.garden6,
				displayName = "Booty Pepper",
				baseGrowthAmount = 7.5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 2, minutes: 30)
			},
			7 => new PlantData
			{
				tier = id,
				type = ResourceType.garden7,
				displayName = "Sour Potato",
				baseGrowthAmount = 7,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 3)
			},
			8 => new PlantData
			{
				tier = id,
				type = ResourceType.garden8,
				displayName = "Turdgerine",
				baseGrowthAmount = 6.5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 3, minutes: 20)
			},
			9 => new PlantData
			{
				tier = id,
				type = ResourceType.garden9,
				displayName = "Petite Palm",
				baseGrowthAmount = 6,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 3, minutes: 40)
			},
			10 => new PlantData
			{
				tier = id,
				type = ResourceType.garden10,
				displayName = "Garlick",
				baseGrowthAmount = 5.5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 4)
			},
			11 => new PlantData
			{
				tier = id,
				type = ResourceType.garden11,
				displayName = "Sparkle Pear",
				baseGrowthAmount = 5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 4, minutes: 20)
			},
			12 => new PlantData
			{
				tier = id,
				type = ResourceType.garden12,
				displayName = "Cosmic Dongfruit",
				baseGrowthAmount = 4.667,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 4, minutes: 40)
			},
			13 => new PlantData
			{
				tier = id,
				type = ResourceType.garden13,
				displayName = "Jerk-O'-Lantern",
				baseGrowthAmount = 4.333,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 5)
			},
			14 => new PlantData
			{
				tier = id,
				type = ResourceType.garden14,
				displayName = "Varicose Tomatoes",
				baseGrowthAmount = 4,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 5, minutes: 20)
			},
			15 => new PlantData
			{
				tier = id,
				type = ResourceType.garden15,
				displayName = "Waturdmelon",
				baseGrowthAmount = 3.75,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 5, minutes: 40)
			},
			16 => new PlantData
			{
				tier = id,
				type = ResourceType.garden16,
				displayName = "Spooky Beet",
				baseGrowthAmount = 3.5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 6)
			},
			17 => new PlantData
			{
				tier = id,
				type = ResourceType.garden17,
				displayName = "Cababbage",
				baseGrowthAmount = 3.25,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 6, minutes: 20)
			},
			18 => new PlantData
			{
				tier = id,
				type = ResourceType.garden18,
				displayName = "Portal Blossom",
				baseGrowthAmount = 3,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 6, minutes: 40)
			},
			19 => new PlantData
			{
				tier = id,
				type = ResourceType.garden19,
				displayName = "Purple Peas",
				baseGrowthAmount = 2.8,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 7)
			},
			20 => new PlantData
			{
				tier = id,
				type = ResourceType.garden20,
				displayName = "Manly Mandrake",
				baseGrowthAmount = 2.6,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 7, minutes: 20)
			},
			21 => new PlantData
			{
				tier = id,
				type = ResourceType.garden21,
				displayName = "Cactus Bulb",
				baseGrowthAmount = 2.4,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 7, minutes: 40)
			},
			22 => new PlantData
			{
				tier = id,
				type = ResourceType.garden22,
				displayName = "Tumor Fruit",
				baseGrowthAmount = 2.2,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 8)
			},
			23 => new PlantData
			{
				tier = id,
				type = ResourceType.garden23,
				displayName = "Lightning Pepper",
				baseGrowthAmount = 2,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 8, minutes: 20)
			},
			24 => new PlantData
			{
				tier = id,
				type = ResourceType.garden24,
				displayName = "Rancid Radish",
				baseGrowthAmount = 1.8,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 8, minutes: 40)
			},
			25 => new PlantData
			{
				tier = id,
				type = ResourceType.garden25,
				displayName = "Frosty Nuts",
				baseGrowthAmount = 1.6,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 9)
			},
			26 => new PlantData
			{
				tier = id,
				type = ResourceType.garden26,
				displayName = "Eggplant",
				baseGrowthAmount = 1.4,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 9, minutes: 20)
			},
			27 => new PlantData
			{
				tier = id,
				type = ResourceType.garden27,
				displayName = "Blob Berry",
				baseGrowthAmount = 1.2,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 9, minutes: 40)
			},
			28 => new PlantData
			{
				tier = id,
				type = ResourceType.garden28,
				displayName = "Spiked Spore",
				baseGrowthAmount = 1,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 10)
			},
			29 => new PlantData
			{
				tier = id,
				type = ResourceType.garden29,
				displayName = "Deviled Egg",
				baseGrowthAmount = 0.75,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 11)
			},
			30 => new PlantData
			{
				tier = id,
				type = ResourceType.garden30,
				displayName = "White Lotus",
				baseGrowthAmount = 0.5,
				minimumGrowthDuration = CustomFunx.TimeInSeconds(hours: 12)
			},
			_ => null
		};
	}
	
	/// <summary>
	/// Evaluated left to right as ((D / global) * plot) / 0.5, where D is the minimum growth
	/// duration, so the result is 2 × D × plot / global: a higher global bonus shortens the time
	/// and a higher plot bonus lengthens it. For example, with global 2 and plot 1.5 the result is
	/// 1.5 × D. Both bonuses are narrowed to float first. An unknown id makes GetPlantData return
	/// null, and reading its duration throws NullReferenceException. A global bonus of zero gives
	/// float infinity, or NaN when D is also zero.
	/// </summary>
	public static float GetEffectivePrepTime(int id, double globalBonus, double plotBonus) =>
		GetPlantData(id).minimumGrowthDuration / (float)globalBonus * (float)plotBonus / .50f;
	/// <summary>
	/// Uses the same formula as the prep time but divides by 1.25 instead of 0.5, so the result is
	/// 0.8 × D × plot / global, which is 0.4 times the prep time for the same inputs. With global 2
	/// and plot 1.5 this gives 0.6 × D. The preconditions on the id and on the global bonus are the
	/// same as for the prep time.
	/// </summary>
	public static float GetEffectiveReplantTime(int id, double globalBonus, double plotBonus) =>
		GetPlantData(id).minimumGrowthDuration / (float)globalBonus * (float)plotBonus / 1.25f;
}
