using UnityEngine;
using System;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Portal room: spends portal knowledge on upgrade nodes, tracks workers and unlocks the next
/// overworld once enough knowledge has been gained over all time.
/// </summary>
public class PortalMaster : MonoBehaviour
{
    public GameManager GM;
    private float tickTime = 0f;
    /// <summary>
    /// Seconds; the knowledge display and unlock check refresh once a minute while the game runs.
    /// </summary>
    private readonly float tickPeriod = 60f;       // Knowledge per X mins
    public Transform workerBox;                     // For caretakers worker panel
    public TMP_Text workerAmount;                   // Assigned worker amount
    public TMP_Text portalChat;
    public GameFeature portalFeature;
    public Party mapMakingParty;
    public Building portalRoom;
    [NonSerialized] public BuildingData portalRoomData;

    public BuildingUpgrade buildingUpgradeOdds;        // Sneaky map gen 1
    public Resource portalKnowledge;                   // Resource to repeurpose for better maps
    public Transform upgNodeContainer;
    private PortalUpgNode[] portalUpgNodes;

    [Header("Next World Unlock Area")]
    public TMP_Text portalKnowledgeAmt;
    public Slider nextWorldSlider;
    public TMP_Text sliderText;
    public double nextMapReq = 1;


    // Just a regular timer for the button
    public void Update()
    {
        if (!GM.gameIsRunning) { return; }
        tickTime += Time.deltaTime;
        // Reset to zero rather than subtracting the period, so leftover time past 60 seconds is
        // dropped.
        if (tickTime > tickPeriod) {UpdateKnowledge(); tickTime = 0f;}
    }


    // Set up the portal room references and upgrade nodes on start up
    public void SetUpOnStartUp()
    {
        // Building id 15 is the portal room here and in UpdateWorkerAmount; the three must agree.
        portalRoom = GM.player.fortress.GetBuilding(15);      // Find the building
        portalRoomData = GM.fortressMgr.GetBuildingData(15);  // Load the data for it
        portalFeature = GM.player.GetFeature(Feature.portalMaster);
        mapMakingParty = GM.heroMgr.GetParty(Activities.portaling);
        buildingUpgradeOdds = portalRoom.GetBuildingUpgrade(1);
        portalKnowledge = GM.player.GetResource(ResourceType.portalKnowledge);

        // Load the upgrades
        portalUpgNodes = upgNodeContainer.GetComponentsInChildren<PortalUpgNode>();
        // Nodes must be loaded here before UpdateKnowledge calls CheckCost on them.
        foreach (PortalUpgNode node in portalUpgNodes) { node.LoadUpgrade(); }
        UpdateWorkerAmount();
    }


    // Tasks for when the tab is opened
    public void ActivateTab()
    {
        BGMcontroller.Instance.SwapMusic(AudioTrack.portals, GM.player.settings.audioVolume);
        // Hint0076 - What the nodes are about
        Hint hint76 = GM.player.GetHint(136);
        // Only one hint is shown per opening: the worker hint waits until the node hint is done.
        if (!hint76.completed)
        {
            GM.GenHintBox(ArrowDir.none, 0, 0, "In the Portal Room you can spend the portal knowledge you've accumulated on these upgrades", "", 70);
            hint76.CompleteHint();
        }
        else if (GM.player.IsUnlocked(Unlocks.workers))
        {
            // Hint0075 - Show player about workers
            Hint hint75 = GM.player.GetHint(135);
            if (!hint75.completed)
            {
                GM.GenHintBox(ArrowDir.up, 493, 124, "Workers emplyed here will increase the amount of portal knowledge you get from completing maps", "Look\nHere", 0);
                hint75.CompleteHint();
            }
        }

        // Only show workers if the feature is already unlocked
        if (GM.player.IsUnlocked(Unlocks.workers)) { workerBox.gameObject.SetActive(true); }
        else { workerBox.gameObject.SetActive(false); }

        UpdateUpgNodes();
        portalChat.text = RandGen.GetCartographerTalk();
        UpdateKnowledge();
    }


    // Change the number of workers assigned to the portal room
    public void AdjustWorkers(int amount)
    {
        GM.AdjustWokers(portalFeature, amount);

        // Update the number on the panel
        UpdateWorkerAmount();
    }


    // Update the display of knowledge you have
    public void UpdateKnowledge()
    {
        portalKnowledgeAmt.text = DisplayConversions.Display_KMBT(portalKnowledge.amount);

        // Handle the "Next World" part of the portal screen
        // No need for parsing, double has room for up to 1.7976931348623157E+308 which is apparently over 999d

        float alltimeKnowledge = (float)portalKnowledge.gainedAllTime;
        // Null when no higher overworld exists; the slider then shows N/A and the unlock check
        // never passes.
        Map nextMapToUnlock = FindNextWorldToUnlock(); // This naturally starts at 2 since you start world1

        if (nextMapToUnlock == null)
        {
            sliderText.text = "N/A"; nextMapReq = double.MaxValue;
            nextWorldSlider.value = 0f;
            return;
        }

        int level = nextMapToUnlock.mapLevel;
        // Just take the preddefined amts and floats for the min and maximum values

        // Level 01 is available
        // Levels outside 3 to 15 leave nextMapReq and the slider from the earlier call.
        switch (level)
        {
            // Level is the world number beyond #1, so level 2 is the site of world #2
            case 3:  // World 3 at 10
                // World 3 starts from 1, not 0, so its bar spans 9 from 1 to 10.
                nextMapReq = 10; nextWorldSlider.maxValue = 9f;
                nextWorldSlider.value = alltimeKnowledge - 1f;
                break;
            case 4: // Level 4 "world 4" - 35 - 25
                nextMapReq = 35; nextWorldSlider.maxValue = 25f;
                nextWorldSlider.value = alltimeKnowledge - 10f;
                break;
            case 5: // Level 5 "world 5" - 100 - 65
                nextMapReq = 100; nextWorldSlider.maxValue = 65f;
                nextWorldSlider.value = alltimeKnowledge - 35f;
                break;
            case 6: // Level 6 "world 6" - 300 - 200
                nextMapReq = 300; nextWorldSlider.maxValue = 200f;
                nextWorldSlider.value = alltimeKnowledge - 100f;
                break;
            case 7: // Level 7 "world 7" - 700 - 400
                nextMapReq = 700; nextWorldSlider.maxValue = 400f;
                nextWorldSlider.value = alltimeKnowledge - 300f;
                break;
            case 8: // Level 8 "world 8" - 2000 - 1300
                nextMapReq = 2000; nextWorldSlider.maxValue = 1300f;
                nextWorldSlider.value = alltimeKnowledge - 700f;
                break;
            case 9: // Level 9 "world 9" - 5000 - 3000
                nextMapReq = 5000; nextWorldSlider.maxValue = 3000f;
                nextWorldSlider.value = alltimeKnowledge - 2000f;
                break;
            case 10: // Level 10 "world 10" - 10000 - 5000
                nextMapReq = 10000; nextWorldSlider.maxValue = 5000f;
                nextWorldSlider.value = alltimeKnowledge - 5000f;
                break;
            case 11: // Level 11 "world 11" - 25000 - 15000
                nextMapReq = 25000; nextWorldSlider.maxValue = 15000f;
                nextWorldSlider.value = alltimeKnowledge - 10000f;
                break;
            case 12: // Level 12 "world 12" - 50000 - 25000
                nextMapReq = 50000; nextWorldSlider.maxValue = 25000f;
                nextWorldSlider.value = alltimeKnowledge - 25000f;
                break;
            case 13: // Level 13 "world 13" - 100000 - 50000
                nextMapReq = 100000; nextWorldSlider.maxValue = 50000f;
                nextWorldSlider.value = alltimeKnowledge - 50000f;
                break;
            case 14: // Level 14 "world 14" - 200000 - 100000
                nextMapReq = 200000; nextWorldSlider.maxValue = 100000f;
                nextWorldSlider.value = alltimeKnowledge - 100000f;
                break;
            case 15: // Level 15 "world 15"
                nextMapReq = 500000; nextWorldSlider.maxValue = 300000f;
                nextWorldSlider.value = alltimeKnowledge - 200000f;
                break;
        }

        sliderText.text = DisplayConversions.Display_KMBT(nextWorldSlider.value) + " / " + DisplayConversions.Display_KMBT(nextWorldSlider.maxValue);
        // Unlocks the world and then recurses, so one call can unlock several worlds in a row
        // while the all-time total passes each threshold.
        if (alltimeKnowledge >= nextMapReq)
        {
            nextMapToUnlock.Unlock(GM, true);
            UpdateKnowledge();
        }

        // Runs after any unlock recursion, so node costs are checked against the final state.
        foreach (PortalUpgNode node in portalUpgNodes)
        {
            node.CheckCost();
        }
    }
    public Map FindNextWorldToUnlock()
    {
        // Get the highest map level available and just add 1 to that to find the next one
        Map highestMap = GetHighestAreaMapLevel();

        // Run the mapData method of that map + 1.  See if null comes out or not
        MapData nextMapData = new MapData(highestMap.mapLevel + 1, MapType.overworld);
        if (nextMapData.mapName == "")
        {
            // There are no more worlds, return null
            return null;
        }
        else
        {
            // Return the map instead
            return GM.player.maps.GetMap(MapType.overworld, highestMap.mapLevel + 1);
        }
    }


    // Quick subroutine to find the highest area map level
    // This is used in several places, so that's why it's here
    public Map GetHighestAreaMapLevel()
    {
        // Only unlocked worlds count; returns null when none is unlocked, which
        // FindNextWorldToUnlock does not check.
        int lastLevelConcieved = 0;

        // Pull the list of all the overworld maps we've unlocked from the maps class
        // Get up to the last one we've made
        Map highestMap = null;
        foreach (Overworld world in GM.player.maps.overworlds)
        {
            if (world.mapLevel > lastLevelConcieved && world.unlocked)
            {
                highestMap = world;
                lastLevelConcieved = world.mapLevel;
            }
        }
        return highestMap;
    }


    // Update the display for all Upgrade Nodes
    public void UpdateUpgNodes()
    {
        foreach (PortalUpgNode node in portalUpgNodes) { node.UpdateUpgrade(); }
    }


    // Update the worker count and also the display at the left side of the FortressUI
    public void UpdateWorkerAmount()
    {
        workerAmount.text = portalFeature.assignedWorkers.ToString("n0");
        // Keeps the fortress building slot's worker count in step with this panel.
        GM.fortressMgr.GetBuildingSlot(15).UpdateWorkers();
    }
}
