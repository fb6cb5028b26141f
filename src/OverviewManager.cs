// Manage the introductory Awesome Theory what-is-this overview screen
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OverviewManager: MonoBehaviour
{
    public GameManager GM;
    // Recent popup texts shown on the overview tab
    [Header("Overview Tab")]
    public List<string> savedPopUpList = new List<string>();
    /// <summary>
    /// Keyed by id. AddGeneralAlert keeps at most one entry per id as long as entries are added
    /// through it, and UpdateGeneralAlerts shows the alert with id i on generalAlertImages[i].
    /// </summary>
    public List<Alert> generalAlerts = new List<Alert>(); // These will be orange popups that say something for each feature
    public Transform featureBoxesContainer;

    /// <summary>
    /// Filled in Awake in hierarchy order. SetupOnStartup indexes 0 to 17 directly, so the
    /// container needs at least 18 boxes in that order.
    /// </summary>
    private FeatureAlertBox[] featureBoxes;
    private readonly float refreshPeriod = 5f;
    /// <summary>
    /// Starting at 3 rather than 0 makes the first timed refresh come about 2 seconds after the tab
    /// gains focus instead of 5.
    /// </summary>
    private float refreshTime = 3f;
    public Transform[] generalAlertImages;        // Show the details of what this alert is for
    public CanvasGroup overviewBox;
    public TMP_Text overviewTextbox;
    public TMP_Text overviewTextboxHeader;
    public TMP_Text ATfragmentText;
    public TMP_Text DoDText;

    [Header("AT Page Panel")]
    public CanvasGroup atPagePanel;
    public Transform atGridContainer;
    public Sprite atPage;
    public Sprite question;
    /// <summary>
    /// Slot index doubles as the page id passed to IsPageUnlocked and AtPage, so slot 5 shows page
    /// 5.
    /// </summary>
    private Image[] atPageItem;

    public CanvasGroup plotReviewPanel;
    public Transform plotButtonBox;
    public GameObject plotButtonPrefab;

    public int NPCsUnlocked;


private void Awake() 
    {
        // Populate featureBox list
        featureBoxes = featureBoxesContainer.GetComponentsInChildren<FeatureAlertBox>();
        // GetComponentsInChildren also returns an Image on the container itself and, with true,
        // inactive children. Hierarchy order therefore decides which slot maps to which page id.
        atPageItem = atGridContainer.GetComponentsInChildren<Image>(true);

        // Turn them all on, so the script can see them
        atPagePanel.gameObject.SetActive(true);
        overviewBox.gameObject.SetActive(true);
        plotReviewPanel.gameObject.SetActive(true);
        GM.TabSwitcher(atPagePanel, false, true);
        GM.TabSwitcher(overviewBox, false, true);
        GM.TabSwitcher(plotReviewPanel, false, true);
    }


    /// <summary>
    /// Needs Awake to have filled featureBoxes and the player data to be loaded, because every box
    /// reads its feature from GM.player.
    /// </summary>
    public void SetupOnStartup()
    {
        // Populate feature boxes with what the player has access to
        featureBoxes[0].LoadFeature(GM.player.GetFeature(Feature.fortress));
        featureBoxes[1].LoadFeature(GM.player.GetFeature(Feature.tavern));
        featureBoxes[2].LoadFeature(GM.player.GetFeature(Feature.quests));
        featureBoxes[3].LoadFeature(GM.player.GetFeature(Feature.blacksmith));
        featureBoxes[4].LoadFeature(GM.player.GetFeature(Feature.alchemy));
        featureBoxes[5].LoadFeature(GM.player.GetFeature(Feature.armory));
        featureBoxes[6].LoadFeature(GM.player.GetFeature(Feature.artifacts));
        featureBoxes[7].LoadFeature(GM.player.GetFeature(Feature.bazaar));
        featureBoxes[8].LoadFeature(GM.player.GetFeature(Feature.apothecary));
        featureBoxes[9].LoadFeature(GM.player.GetFeature(Feature.expedition));
        featureBoxes[10].LoadFeature(GM.player.GetFeature(Feature.research));
        featureBoxes[11].LoadFeature(GM.player.GetFeature(Feature.blessings));
        featureBoxes[12].LoadFeature(GM.player.GetFeature(Feature.dungeonDiving));
        featureBoxes[13].LoadFeature(GM.player.GetFeature(Feature.library));
        featureBoxes[14].LoadFeature(GM.player.GetFeature(Feature.garden));
        featureBoxes[15].LoadFeature(GM.player.GetFeature(Feature.computing));
        featureBoxes[16].LoadFeature(GM.player.GetFeature(Feature.relics));
        featureBoxes[17].LoadFeature(GM.player.GetFeature(Feature.dojo));

        UpdateFeatureExpBars();
        UpdateGeneralAlerts();
    }


    // Tick every x time when the overview tab is focused
    private void Update()
    {
        // Counting only runs while the overview tab is current. refreshTime is not reset on
        // leaving, so the count resumes where it stopped.
        if (GM.currentTab == GM.overviewGroup)
        {
            refreshTime += Time.deltaTime;
            // Example: starting from 3 and adding about 0.016 per frame, the refresh fires once
            // the total passes 5. After the reset to 0 it fires again just over 5 seconds later.
            if (refreshTime > refreshPeriod)
            {
                UpdateFeatureExpBars();
                UpdateGeneralAlerts();
                refreshTime = 0f;
            }
        }
    }


    // Deal with changes that happen whenever the overview tab is loaded
    public void ActivateTab()
    {
        UpdateFeatureExpBars();
        UpdateGeneralAlerts();
        // UpdateOverviewProgress writes "0 / 42" into ATfragmentText. UpdatePages must then run
        // before the next line so the real count replaces it, and swapping that order would leave
        // the 0.
        UpdateOverviewProgress();
        BGMcontroller.Instance.SwapMusic(AudioTrack.overview, GM.player.settings.audioVolume);
        GM.pageMgr.UpdatePages();
        ATfragmentText.text = GM.pageMgr.currentPages.ToString() + " / 42";
        // Tooltip text is keyed by element name. totalPages comes from PageMgr and is 3 there.
        GM.tooltipPopup.tooltips["ATfragmentInfo"] = "Awesome Theory pages are powerful and provide huge bonuses.  " + GM.pageMgr.totalPages.ToString()
            + " are currently obtainable.\n\nClick this button for more details";
    }


    // Alerts are basically orange mini popups that appear and then fade away.  This is just for coding them
    // Call it like OvMgr.AddGeneralAlert(0, "Ding, something is done!");
    public void AddGeneralAlert(int id, string text)
    {
        // First, see if it exists in a popup already and update it
        foreach (Alert alert in generalAlerts)
        {
            // An existing id has its text replaced in place, and the early return stops a second
            // entry for the same id.
            if (alert.id == id)
            {
                alert.alertText = text;
                return;
            }
        }

        // If we haven't exited yet, we need to add it
        generalAlerts.Add(new Alert(id, text));
    }


    // Turn off the popup
    public void ClearGeneralAlert(int id)
    {
        Alert alert = GetGeneralAlert(id);
        // Clearing an id that has no alert does nothing.
        if (alert != null) { generalAlerts.Remove(alert); }
    }


    public Alert GetGeneralAlert(int id)
    {
        // List.Find returns the first match, or null when no alert has this id.
        return generalAlerts.Find(alert => alert.id == id);
    }


    // Loop through and update exp bars
    public void UpdateFeatureExpBars()
    {
        // Each box refreshes its own bar and alerts. This depends on Awake having filled
        // featureBoxes.
        foreach (FeatureAlertBox featureBox in featureBoxes)
        {
            featureBox.UpdateXpBar();
            featureBox.UpdateAlerts();
        }
    }


    public void CloseAtPanel()
    {
        GM.TabSwitcher(atPagePanel, false, false);
    }


    public void ClosePlotBoxPanel()
    {
        GM.TabSwitcher(plotReviewPanel, false, false);

        // Destroy all the plot buttons in the list box
        foreach (Transform child in plotButtonBox.GetComponentsInChildren<Transform>())
            if (child != plotButtonBox.transform) { Destroy(child.gameObject); }
    }


    public GameObject GeneratePlotButtonPrefab()
    {
        // Position doens't matter, because this is going to go in the list box
        Vector3 pos = new Vector3(0f, 0f, 1f);

        GameObject plotButton = Instantiate(plotButtonPrefab, pos, Quaternion.identity);
        // Passing false for worldPositionStays lets the list box's layout place the button, so the
        // spawn position has no effect.
        plotButton.transform.SetParent(plotButtonBox.transform, false);

        return plotButton;
    }


    // Hide the text window
    public void HideOverviewTextBox()
    {
        GM.TabSwitcher(overviewBox, false, false);
    }


    public void ShowAtPage()
    {
        GM.TabSwitcher(atPagePanel, true, false);

        // Every slot is visited. IsPageUnlocked returns false for ids without a case, so only
        // slots 5, 12 and 31 can show a page.
        for (int i = 0; i < atPageItem.Length; i++)
        {
            // If the slot is true from PageMgr, show the page
            if (GM.pageMgr.IsPageUnlocked(i))
            {
                atPageItem[i].sprite = atPage;

                AtPage newPage = new AtPage(i);
                // Example: with slot 5 unlocked, the tooltip under that Image's GameObject name
                // becomes "Foundational Page", a blank line, the description, a blank line, then
                // "1.69x to all blacksmith bonuses!".
                GM.tooltipPopup.tooltips[atPageItem[i].name] = newPage.name + "\n\n" + newPage.desc + "\n\n" + newPage.bonus;
            }
            // If we haven't exited, it's locked, show a question mark
            else
            {
                atPageItem[i].sprite = question;
                // Overwriting with an empty string clears any text an earlier call left under this
                // key.
                GM.tooltipPopup.tooltips[atPageItem[i].name] = "";
            }
        }
    }

    // Show the text window with the chosen content
    public void ShowOverviewTextBox(string which)
    {
        // The box opens before the content is chosen. A value of which that matches no branch
        // shows whatever text the box last held.
        GM.TabSwitcher(overviewBox, true, false);

        if (which == "popups")
        {
            overviewTextboxHeader.text = "Last 20 Popups";
            // List the saved entries, newest first
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Enumerable.Reverse is named explicitly because List.Reverse reverses in place and
            // returns nothing. Each entry is followed by a blank line.
            foreach (string info in savedPopUpList.Reverse<string>())
            {
                sb.AppendLine(info);
                sb.AppendLine();
            }
            overviewTextbox.text = sb.ToString();
        }
        else if (which == "thanks")
        {
            overviewTextboxHeader.text = "Special Thanks";
            overviewTextbox.text = "Kestrelwood - Co-creator of the original Awesome Theory in 2007.  Responsible for much of the lore and original ideas.\n\n" +
                "Brindle - Early Awesome Theory contributor.  Created many art concepts and assets like Mr. Barfy and others.\n\n" +
                "Emberfall, Tallowmere, Quillon & Mossgrave - earliest testers and idea generation/discussion people.\n\nPellwick - found 10x more bugs than anyone else (maybe more).\n\n" +
                "Humble Bundle - almost all of my art assets came from here at very good prices.\n\ngame-icons.net - A decent chunk of the more simple icons I use came from here, an awesome site.";
        }
        else if (which == "devNotes")
        {
            overviewTextboxHeader.text = "Developer Notes";
            overviewTextbox.text = "Currently, the web version will only save for a single person and starting a new game or clearing your cache will wipe out your game.  You can download your save file, but you can't upload it back to the web.  So you can only use this file to continue on the standalone version.  Cloud saving exists on the standalone build but is limited to once a day for now - the purpose is for catastrophic loss prevention.\n\nI have broken saves several times in the past, but I hope to not have to do that again until perhaps before the first real release.  Fingers crossed!\n\nA note on AI - I have used some AI generated images in places.  It is not my first choice - I've bought asset bundles, but sometimes nothing I have will suffice.  My intent is to replace all AI generated images with licensed work by a human if this game ever makes me any money\n\nThere are debug functions available via a button in the settings screen to speed things up.  Feel free to use for testing purposes.\n\nI'm looking forward to your feedback!  Use the Discord button below to join my server and tell me how much the game sucks!";
        }
        else if (which == "globalBonuses")
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (GlobalModifier modifier in GM.globalMods)
            {
                // Modifiers set to none are skipped entirely.
                if (modifier.modifier != GMod.none)
                {
                    string desc = CustomFunx.GetGlobalModDescription(modifier.modifier);
                    string bonusText = "";
                    // A multiplier is listed only above 1 and an additive value only above 0.
                    // Example: multiplier 1 and add 5 give "+5" plus the description, while
                    // multiplier 1 and add 0 leave bonusText empty and the line is dropped.
                    if (modifier.GetMultValue(false, GM) > 1)
                    { bonusText = bonusText + DisplayConversions.Xmult(modifier.GetMultValue(false, GM), 2) + " "; }
                    if (modifier.GetAddValue(false, GM) > 0)
                    { bonusText = bonusText + "+" + modifier.GetAddValue(false, GM).ToString(); }
                    if (bonusText != "")
                    {
                        sb.AppendLine(bonusText + " " + desc);
                    }
                }
            }
            overviewTextboxHeader.text = "Global Modifier Bonus Summary";
            overviewTextbox.text = sb.ToString();
        }
    }


    public void ShowPlotBoxPanel()
    {
        GM.TabSwitcher(plotReviewPanel, true, false);

        // One button per plot progress entry. ClosePlotBoxPanel destroys these buttons when the
        // panel closes.
        foreach (PlotProgress plot in GM.player.plotProgress)
        {
            GameObject buttonObj = GeneratePlotButtonPrefab();
            PlotButtonSlot buttonSlot = buttonObj.GetComponent<PlotButtonSlot>();
            buttonSlot.SetUpButton(plot, GM);
        }
    }


    // Turn on or off the alert icons based on whether there is an alert doing it
    public void UpdateGeneralAlerts()
    {
        // i is both the image index and the alert id looked up, so alerts whose ids are beyond the
        // image count never appear.
        int i = 0;
        foreach (Transform alert in generalAlertImages)
        {
            Alert newAlert = GetGeneralAlert(i);
            if (newAlert == null) 
            { 
                alert.gameObject.SetActive(false);
            }
            else
            {
                alert.gameObject.SetActive(true);
                // The image's GameObject name is the tooltip key, so each image needs a distinct
                // name.
                GM.tooltipPopup.tooltips[alert.name] = newAlert.alertText;

            }
            i++;
        }
    }


    public void UpdateOverviewProgress()
    {
       ATfragmentText.text = "0 / 42";

        GM.heroMgr.DisplayNPCs();
        // Example: NPCsUnlocked 3 plus 5 heroes gives 8, and "n0" adds thousands separators,
        // giving "8 / 69".
        int currentNPCs = NPCsUnlocked + GM.player.heroes.Count;
        DoDText.text = currentNPCs.ToString("n0") + " / 69";
    }
}
