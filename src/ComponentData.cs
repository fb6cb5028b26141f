/*
 * Builds one catalogue entry for a computing component from its numeric id and answers questions
 * about it. The constructor's switch fills every readonly field at once, with ids grouped by
 * hundreds: 1xx power, 2xx heat, 3xx production, 4xx ram, 5xx storage and 6xx utility. Each entry
 * holds an ordered list of ComponentEffect values and a base cost in chip resources. GetBaseValue
 * and GetPatternImage read the effect list, and GetImage turns the id into a sprite path under
 * Resources. GetTrueCost scales the base cost by how many of this component the player has created
 * and by the computing manager's cost bonus, and none of the methods write to the fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComponentData {
	/// <summary>
	/// Key that selects the constructor's case. It is also appended to the icon path in GetImage
	/// and passed to the player's computing lookup in GetTrueCost.
	/// </summary>
	public readonly int id;

	/// <summary>
	/// Category assigned by the constructor's case. For an id with no case it keeps the enum's
	/// default value.
	/// </summary>
	public readonly ComponentType type;

	public readonly string name;

	public readonly string desc;

	/// <summary>
	/// Level at which the component becomes available. The first entry in each of the power, heat,
	/// production, ram and storage groups never sets it, so it stays 0, while the utility entries
	/// start at 8.
	/// </summary>
	public readonly int unlockLevel;

	/// <summary>
	/// Ordered list of effects. Order matters, because GetBaseValue and GetPatternImage both stop
	/// at the first matching entry.
	/// </summary>
	public readonly List<ComponentEffect> effects;

	/// <summary>
	/// Base prices before GetTrueCost applies the created-count multiplier and the cost bonus. Each
	/// entry is a chip resource type with an amount.
	/// </summary>
	public readonly List<Resource> cost;

	/// <summary>
	/// Looks the id up in a hard-coded table, and each case sets type, name, desc, effects and
	/// cost. An id with no case, such as 108 or 0, leaves name, desc, effects and cost null and
	/// unlockLevel 0. For such an instance, the foreach loops in GetBaseValue, GetPatternImage and
	/// GetTrueCost would hit a null list.
	/// </summary>
	public ComponentData(int id){
		this.id = id;
		switch(id){
			// Power
			case 100:
				// Each power entry pairs a positive flat power effect with a positive flat heat
				// effect, both with 0 as the third argument. Both values rise tier by tier, from
				// 10 power for 2 heat here to 325 power for 195 heat at 107.
				type = ComponentType.power;
				name = "Potato Battery";
				desc = "Didn't you know you can get a little bit of power out of a potato if you jam a chip into it?";
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 10f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 2f, 0, id, ModType.flat)
				};
				// The base tier pays in a single chip type. Later power tiers pay 20 of chip n and
				// 5 of chip n+1, so 101 costs 20 chip1 and 5 chip2, and 107 costs 20 chip7 and 5
				// chip8.
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 5)
				};
				break;
			case 101:
				type = ComponentType.power;
				name = "Slimy Slug";
				desc = "A slug crawling across a diode is step up from a potato, but really that much of one";
				unlockLevel = 2;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 20f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 5f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 20),
					new Resource(ResourceType.chip2, 5)
				};
				break;
			case 102:
				type = ComponentType.power;
				name = "Wind Turbine";
				desc = "Where does this wind come from?  Farts, of course!";
				unlockLevel = 5;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 40f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 12f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip2, 20),
					new Resource(ResourceType.chip3, 5)
				};
				break;
			case 103:
				type = ComponentType.power;
				name = "Turd Furnace";
				desc = "You actually get a decent amount of power from burning turds... just wear some nose plugs!";
				unlockLevel = 10;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 60f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 20f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip3, 20),
					new Resource(ResourceType.chip4, 5)
				};
				break;
			case 104:
				type = ComponentType.power;
				name = "Natural Gas";
				desc = "What is the most natural of gasses?  You guessed it, farts.  Plenty of those to harvest around here.";
				unlockLevel = 15;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 100f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 40f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip4, 20),
					new Resource(ResourceType.chip5, 5)
				};
				break;
			case 105:
				type = ComponentType.power;
				name = "Uranusium-4269";
				desc = "A rare isotope of a mineral that produces a large amount of power... and a large amount of stench for some reason";
				unlockLevel = 20;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 150f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 70f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip5, 20),
					new Resource(ResourceType.chip6, 5)
				};
				break;
			case 106:
				type = ComponentType.power;
				name = "Radioactive Rune";
				desc = "Generates a lot of power, but also a lot of heat... and that heat melts people's faces for some reason";
				unlockLevel = 27;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 225f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 115f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip6, 20),
					new Resource(ResourceType.chip7, 5)
				};
				break;
			case 107:
				type = ComponentType.power;
				name = "Awesome Generator";
				desc = "Spews out energy from the tiniest bits of the Universe";
				unlockLevel = 35;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 325f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 195f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip7, 20),
					new Resource(ResourceType.chip8, 5)
				};
				break;
			// Heat
			case 200:
				// Each heat entry has a negative flat power effect with 0 as its third argument.
				// It also has a negative flat heat effect whose third argument is nonzero, rising
				// from 100 here to 600 at 207.
				type = ComponentType.heat;
				name = "Oscillating Fan";
				desc = "A crappy fan blows a tiny bit of cool air to the left and right";
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -2f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -2f, 100, id, ModType.flat)
				};
				// Heat costs always start with chip1, growing 3, 15, 30, 50, 70, 100, 150 and 200
				// across the tiers. From 201 on they add 3 of chip2 through chip5, then 5 of chip6
				// through chip8.
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 3)
				};
				break;
			case 201:
				type = ComponentType.heat;
				name = "Faceted Chilly Gem";
				desc = "Sends a bit of cooling power one square in each diagonal direction";
				unlockLevel = 3;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -4f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -3.5f, 120, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 15),
					new Resource(ResourceType.chip2, 3)
				};
				break;
			case 202:
				type = ComponentType.heat;
				name = "Frosted Rune";
				desc = "Sends a spike of frosted coolness down the entire column on which it resides";
				unlockLevel = 5;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -7f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -4.5f, 140, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 30),
					new Resource(ResourceType.chip3, 3)
				};
				break;
			case 203:
				type = ComponentType.heat;
				name = "Gusty Bellows";
				desc = "Blows air and cools the entire row on which it resides";
				unlockLevel = 9;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -10f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -5.5f, 200, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 50),
					new Resource(ResourceType.chip4, 3)
				};
				break;
			case 204:
				type = ComponentType.heat;
				name = "Bucket o' Water";
				desc = "A bucket of really cold water that cools all adjacent components (all 8 directions)";
				unlockLevel = 14;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -14f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -8f, 300, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 70),
					new Resource(ResourceType.chip5, 3)
				};
				break;
			case 205:
				type = ComponentType.heat;
				name = "Cooling Lazerbeem Orb";
				desc = "Emits a beam of cooling energy in all 4 cardinal directions";
				unlockLevel = 19;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -22f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -12.5f, 400, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 100),
					new Resource(ResourceType.chip6, 5)
				};
				break;
			case 206:
				type = ComponentType.heat;
				name = "Cooling Ooze";
				desc = "A vial of magically cool glop that cools the surrounding area (all 8 directions, range 2)";
				unlockLevel = 26;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -32f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -20f, 500, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 150),
					new Resource(ResourceType.chip7, 5)
				};
				break;
			case 207:
				type = ComponentType.heat;
				name = "Awesome Cooler";
				desc = "Utilizes awesome energy to cool the entire mainframe";
				unlockLevel = 34;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -120f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, -12f, 600, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 200),
					new Resource(ResourceType.chip8, 5)
				};
				break;
			// Production
			case 300:
				// Each production entry has three flat effects: a power draw, a heat gain of the
				// same size as that draw, and a production amount. For example, 302 draws 9 power,
				// adds 9 heat and yields 3 production.
				type = ComponentType.production;
				name = "Sextant";
				desc = "So you can calculate angular distances between objects, but how does that help you here?";
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, .5f, 0, id, ModType.flat)
				};
				// After this base tier, production tiers cost 12 of chip n and 6 of chip n+1. For
				// example, 301 takes 12 chip1 and 6 chip2, and 307 takes 12 chip7 and 6 chip8.
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 6)
				};
				break;
			case 301:
				type = ComponentType.production;
				name = "Graphing Calculator";
				desc = "Enter 5318008 and look at it upside down";
				unlockLevel = 4;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -2.5f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 2.5f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 1f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 12),
					new Resource(ResourceType.chip2, 6)
				};
				break;
			case 302:
				type = ComponentType.production;
				name = "Crapintosh";
				desc = "A garbage computing device, maybe it could play Oregoner Trail, but that's about it";
				unlockLevel = 7;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -9f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 9f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 3f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip2, 12),
					new Resource(ResourceType.chip3, 6)
				};
				break;
			case 303:
				type = ComponentType.production;
				name = "Porktium";
				desc = "The ultimate in swine-based computing";
				unlockLevel = 13;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -19.5f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 19.5f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 6f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip3, 12),
					new Resource(ResourceType.chip4, 6)
				};
				break;
			case 304:
				type = ComponentType.production;
				name = "X Lax Box";
				desc = "Pushes out some compute... then makes you push out some other things from your nethers";
				unlockLevel = 18;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -42f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 42f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 12f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip4, 12),
					new Resource(ResourceType.chip5, 6)
				};
				break;
			case 305:
				type = ComponentType.production;
				name = "Computational Rune";
				desc = "This rune can spew out some compute through a process no one understands";
				unlockLevel = 25;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -75f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 75f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 20f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip5, 12),
					new Resource(ResourceType.chip6, 6)
				};
				break;
			case 306:
				type = ComponentType.production;
				name = "CrayCray 5000";
				desc = "This computing device is totally nuts!";
				unlockLevel = 33;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -160f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 160f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 40f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip6, 12),
					new Resource(ResourceType.chip7, 6)
				};
				break;
			case 307:
				type = ComponentType.production;
				name = "PukeStation 1337";
				desc = "This gaming system was repurposed for production, but the VR this thing could do would make you puke in 2 seconds flat!";
				unlockLevel = 42;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -340f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 340f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 80f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip7, 12),
					new Resource(ResourceType.chip8, 6)
				};
				break;
			// RAM
			case 400:
				// Each RAM entry adds a flat ram effect alongside its power draw and heat gain.
				// From 401 on, the heat gain exceeds the power draw, for example 4 heat against 2
				// power at 401.
				type = ComponentType.ram;
				name = "SRAM";
				desc = "Sheep RAM, which I guess isn't really a ram at all, but that's not a baaaad thing.  This raises your production rate cap";
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 2f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 3)
				};
				break;
			case 401:
				type = ComponentType.ram;
				name = "BRAM";
				desc = "Bunny RAM.  Allows you to hop to getting more compute.  This raises your production rate cap";
				unlockLevel = 5;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -2f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 4f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 4f, 0, id, ModType.flat)
				};
				// From 402 on, RAM costs 20 of one chip plus 3 of the chip two tiers above it. For
				// example, 404 takes 20 chip3 and 5 chip5's neighbour pattern holds as 3 chip5,
				// and 407 takes 20 chip6 and 3 chip8.
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 10),
					new Resource(ResourceType.chip2, 3)
				};
				break;
			case 402:
				type = ComponentType.ram;
				name = "HRAM";
				desc = "Hawk RAM.  With this RAM your production will really fly.  This raises your production rate cap";
				unlockLevel = 8;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -6f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 8f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 8f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 20),
					new Resource(ResourceType.chip3, 3)
				};
				break;
			case 403:
				type = ComponentType.ram;
				name = "DRAM";
				desc = "Daisy RAM.  Chain a few of these together and you'll really have something going.  This raises your production rate cap";
				unlockLevel = 12;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -10f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 12f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 12f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip2, 20),
					new Resource(ResourceType.chip4, 3)
				};
				break;
			case 404:
				type = ComponentType.ram;
				name = "FRAM";
				desc = "Fox RAM.  Outfox your enemies with this RAM!  This raises your production rate cap";
				unlockLevel = 17;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -15f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 19f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 19f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip3, 20),
					new Resource(ResourceType.chip5, 3)
				};
				break;
			case 405:
				type = ComponentType.ram;
				name = "KRAM";
				desc = "Kitty RAM.  Cat got your tongue?  This is great RAM.  This raises your production rate cap";
				unlockLevel = 21;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -22f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 28f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 30f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip4, 20),
					new Resource(ResourceType.chip6, 3)
				};
				break;
			case 406:
				type = ComponentType.ram;
				name = "SkRAM";
				desc = "Skulletor RAM.  This RAM gives you advice and then runs away.  This raises your production rate cap";
				unlockLevel = 28;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -33f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 45f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 50f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip5, 20),
					new Resource(ResourceType.chip7, 3)
				};
				break;
			case 407:
				type = ComponentType.ram;
				name = "GRAM";
				desc = "Grafitti RAM.  Where art meets RAM.  This raises your production rate cap";
				unlockLevel = 36;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -59f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 77f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 89f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip6, 20),
					new Resource(ResourceType.chip8, 3)
				};
				break;
			// Storage
			case 500:
				// Storage capacity multiplies by 4 at each tier: 10000 here, then 40000, 160000
				// and so on up to 163840000 at 507. Each value is 625 times a power of two, so it
				// is stored exactly as a float.
				type = ComponentType.storage;
				name = "Bucket";
				desc = "Old school tech, I like it.  Need to store something?  Put it in a bucket.";
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 10000f, 0, id, ModType.flat)
				};
				// From 501 on, each storage tier also pays 2 of a higher chip, from chip2 at 501
				// up to chip8 at 507. Its first resource grows from 10 to 30 chip1 and then moves
				// up to 30 of chip2 through chip5.
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 2)
				};
				break;
			case 501:
				type = ComponentType.storage;
				name = "Satchel";
				desc = "Sophisticated storage, at least compared to a bucket";
				unlockLevel = 3;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -3f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 2f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 40000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 10),
					new Resource(ResourceType.chip2, 2)
				};
				break;
			case 502:
				type = ComponentType.storage;
				name = "Semi-Floppy Disk";
				desc = "It is floppy or is it not floppy?  No one knows!";
				unlockLevel = 6;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -10f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 6f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 160000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 20),
					new Resource(ResourceType.chip3, 2)
				};
				break;
			case 503:
				type = ComponentType.storage;
				name = "Solid Shart Drive";
				desc = "Turns out that a crystalized shart lattice can hold a good bit of compute.  Who knew?";
				unlockLevel = 11;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -20f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 12f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 640000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 30),
					new Resource(ResourceType.chip4, 2)
				};
				break;
			case 504:
				type = ComponentType.storage;
				name = "Ugly Stupid Bad Drive";
				desc = "What else could USB stand for?  Seems pretty obvious to me.";
				unlockLevel = 16;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -30f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 20f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 2560000f, 0, id, ModType.flat)
				}; 
				cost = new List<Resource>{
					new Resource(ResourceType.chip2, 30),
					new Resource(ResourceType.chip5, 2)
				};
				break;
			case 505:
				type = ComponentType.storage;
				name = "Solid Stench Drive";
				desc = "Stores compute using unqiue stench-based technology.  Works great, but watch out for off gassing - no open flames!";
				unlockLevel = 22;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -50f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 30f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 10240000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip3, 30),
					new Resource(ResourceType.chip6, 2)
				}; 
				break;
			case 506:
				type = ComponentType.storage;
				name = "Redundant Storage Platters";
				desc = "Be careful that no one RAIDs this, you know what I mean?";
				unlockLevel = 29;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -80f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 50f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 40960000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip4, 30),
					new Resource(ResourceType.chip7, 2)
				};
				break;
			case 507:
				type = ComponentType.storage;
				name = "Holographic Storage";
				desc = "I don't know how a hologram can store stuff, but the stuff is made up, just like the hologram, so maybe that's why";
				unlockLevel = 37;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, -120f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 75f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 163840000f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip5, 30),
					new Resource(ResourceType.chip8, 2)
				};
				break;
			// Utility
			case 600:
				// This entry lists two heat effects: -1 with a nonzero third argument first, and
				// +8 with 0 after it. GetBaseValue(heat) stops at the first one, so it reports -1,
				// not 8 and not their sum of 7.
				type = ComponentType.utility;
				name = "Wonderfully Weird Widget";
				desc = "Does a little bit of everything, but not very well.  Honestly should not even exist.";
				unlockLevel = 8;
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.heat, -1f, 300, id, ModType.flat),
					new ComponentEffect(ComponentType.heat, 8f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.power, 2f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.ram, 1f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.storage, 5000f, 0, id, ModType.flat),
					new ComponentEffect(ComponentType.production, 0.5f, 0, id, ModType.flat)
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip1, 25)
				};
				break;
			case 601:
				type = ComponentType.utility;
				name = "Dr. Roboto";
				desc = "Increases the function of all surrounding cells, including heat production and power usage";
				unlockLevel = 13;
				// Every effect except the last is a ModType.mult of 1.2 with a nonzero third
				// argument, one for each category. The flat 16 heat comes last. Because
				// GetBaseValue ignores ModType and takes the first match, it returns 1.2 for heat
				// and for power, never 16.
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 1.2f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.ram, 1.2f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.production, 1.2f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.storage, 1.2f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.heat, 1.2f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.heat, 16f, 0, id, ModType.flat),
					
				};
				cost = new List<Resource>{
					new Resource(ResourceType.chip2, 50)
				};
				break;
			case 602:
				type = ComponentType.utility;
				name = "Energy Eliminator";
				desc = "Reduces the power consumption of all surrounding cells... but also reduces the power generation of all surrounding cells";
				unlockLevel = 18;
				// One multiplier effect of 0.8 on power plus a flat 15 heat. GetBaseValue(power)
				// returns 0.8, and GetBaseValue(heat) returns 15, the only heat entry.
				effects = new List<ComponentEffect>{
					new ComponentEffect(ComponentType.power, 0.8f, 300, id, ModType.mult),
					new ComponentEffect(ComponentType.heat, 15f, 0, id, ModType.flat)
				};
				// Every utility entry pays in one chip type only: 25 chip1 at 600, 50 chip2 at 601
				// and 100 chip3 at 602.
				cost = new List<Resource>{
					new Resource(ResourceType.chip3, 100)
				};
				break;
		}
	}

	/// <summary>
	/// Returns the amount of the first effect whose effectType matches, ignoring ModType and any
	/// later entry of the same type. It returns 0 when nothing matches, so for 300 asking for
	/// production gives 0.5 and asking for ram gives 0. A returned 0 cannot be told apart from a
	/// matching effect whose amount is 0.
	/// </summary>
	public float GetBaseValue(ComponentType type){
		foreach (ComponentEffect effect in effects){
			if (effect.effectType == type) {
				return effect.amount;
			}
		}
		return 0;
	}


	/// <summary>
	/// Loads the sprite named by the id, so id 203 maps to Icons/UI/computing/components/203.
	/// Resources.Load returns null when no Sprite asset exists at that path.
	/// </summary>
	public Sprite GetImage(){
		return Resources.Load<Sprite>("Icons/UI/computing/components/" + id);
	}

	/// <summary>
	/// Walks the effects in order and loads the sprite for the first nonzero applicationPattern,
	/// using that number as the file name. It returns null when every effect has 0, and
	/// Resources.Load also yields null if no such sprite exists.
	/// </summary>
	public Sprite GetPatternImage(){
		foreach (ComponentEffect effect in effects){
			if(effect.applicationPattern != 0){
				return Resources.Load<Sprite>("Icons/UI/computing/pattern/" + effect.applicationPattern);
			}
		}
		return null;
	}
	/// <summary>
	/// Builds a new list with one Resource per base cost entry, in the same order, and leaves cost
	/// itself untouched. Each amount is baseCost.amount × fMod ÷ componentCostBonus, rounded and
	/// then raised to at least 1.
	/// </summary>
	public List<Resource> GetTrueCost(GameManager GM){
		List<Resource> TrueCost= new List<Resource>();
		foreach (Resource baseCost in cost){
			// Number of this component already created. It is looked up on every pass of the loop,
			// but it is the same value for all entries.
			int made = GM.player.computing.GetComponent(id).GetCreated();
			float fMod = 1f;
			// The multiplier grows with the count: 0 gives 1, 1 gives 1.51, and any other count n
			// gives 2.42^log2(n), which equals n^log2(2.42), roughly n^1.275. So n = 2 gives 2.42
			// and n = 4 gives 2.42², about 5.856.
			switch (made){
				// Set directly because the general formula would give 2.42^0 = 1 for a count of 1,
				// the same price as having none.
				case 1:
					fMod = 1.51f;
					break;
				// Handled separately because Mathf.Log(0, 2) is negative infinity, which would
				// drive the power to 0.
				case 0:
					fMod = 1f;
					break;
				default:
					fMod = Mathf.Pow(2.42f, Mathf.Log(made, 2));
					break;
			}
			// With one argument, System.Math.Round rounds halves to the even integer, so 2.5
			// becomes 2. Take the Potato Battery's 5 chip1 with a bonus of 1: 4 created gives 5 ×
			// 5.856 ≈ 29.28, which rounds to 29. One created gives 5 × 1.51 = 7.55, which rounds
			// to 8, and any bonus above 1 lowers these prices.
			double num = System.Math.Round(baseCost.amount * fMod / GM.computingMgr.componentCostBonus);
			// Floor of 1. With a bonus of 10, a base of 5 with none created gives 0.5, which
			// rounds to 0 and is then lifted to 1.
			if(num < 1){
				num = 1;
			}
			TrueCost.Add(new Resource(baseCost.type, num));
		}
		return TrueCost;
	}
}
