/*
 * Drives a game's top header bar: which resource boxes, counters and panels are visible, and what
 * they show. Awake and Start prepare the containers and collect their ResourceBox and
 * ParticleMilestoneRow children. SetupOnStartup must run after Start: it caches the unlock flags,
 * applies them to visibility, and restores the saved header tab. Tabs 0 to 8 fill six boxes in one
 * of two standard containers that take turns on each manual rotation, while tabs 9 to 12 each map
 * to a special container. Both paths keep currentTab in step so the next switch knows what to
 * hide.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;

public class HeaderMgr : MonoBehaviour
{
    /// <summary>
    /// Shared game state used by every method here: the player data, the managers, TabSwitcher, and
    /// global values such as gameSpeed and timeMulletsActive.
    /// </summary>
    public GameManager GM;
    [Header("PlayerIcon")]
    public Transform playerIconBox;
    public Image playerIcon;
    public Transform notificationIcon;
    [Header("TimeMullets")]
    public Transform timeMulletsBox;
    public Button timeMulletsButton;
    public TMP_Text timeMulletsButtonText;
    public TMP_Text timeMulletsText;
    public Image timeMulletGlow;
    /// <summary>
    /// Direction of the glow pulse in ColorPulse. True means alpha is falling, false means rising;
    /// it flips each time alpha reaches a bound.
    /// </summary>
    bool fading = true;
    /// <summary>
    /// Alpha step per ColorPulse call. Going from the 0.1 floor to the 1 ceiling takes 45 calls
    /// (0.9 / 0.02).
    /// </summary>
    readonly float changeRate = 0.02f;
    [Header("Faction")]
    public Image factionIcon;
    public Transform noFactionLabel;
    [Header("Particles")]
    public Transform particleContainer;
    public ResourceBox particleBox;
    [Header("Workers")]
    public Transform workerContainer;
    public TextMeshProUGUI workerText;
    [Header("Standard Resources")]
    public CanvasGroup stdResContainer1;
    /// <summary>
    /// Filled in Start. AssignStandardResources indexes slots 0 to 5, so stdResContainer1 needs at
    /// least six ResourceBox children found at that point.
    /// </summary>
    ResourceBox[] resBoxGroup1;
    /// <summary>
    /// Either 1 or 2. Picks which standard container and box array the next ShowTab and
    /// AssignStandardResources use; ManualRotate flips it.
    /// </summary>
    int currentBoxGroup = 1;
    public CanvasGroup stdResContainer2;
    ResourceBox[] resBoxGroup2;
    /// <summary>
    /// Last tab passed to ShowTab. Values 0 to 8 are standard resource tabs and 9 to 12 are special
    /// containers. It starts at 0, so the first ShowTab takes a standard-tab branch.
    /// </summary>
    int currentTab;
    [Header("Special Resources")]
    public CanvasGroup blacksmithContainer;
    public CanvasGroup divingContainer;
    public CanvasGroup gardenContainer;
    public CanvasGroup computingContainer;
    [Header("ParticlePanel")]
    public CanvasGroup particlePanel;
    public Transform milestoneBox;
    /// <summary>
    /// Any Inspector value is replaced in Start by the rows found under milestoneBox.
    /// </summary>
    public ParticleMilestoneRow[] particleMilestoneRows;
    [Header("Particle Panel")]
    public Resource particles;
    [Header("Rotation Area")]
    public CanvasGroup rotationBox;

    [Header("Cached Unlocks")]
    bool particle;
    bool workers;
    bool mullets;
    bool marketplace;

    /// <summary>
    /// Sets the panel and the special containers active before their TabSwitcher calls. Start then
    /// runs GetComponentsInChildren, which by default skips inactive objects, so this active state
    /// decides what the box and row arrays pick up.
    /// </summary>
    private void Awake()
    {
        particlePanel.gameObject.SetActive(true);
        GM.TabSwitcher(particlePanel, false, true);

        stdResContainer2.gameObject.SetActive(true);
        blacksmithContainer.gameObject.SetActive(true);
        divingContainer.gameObject.SetActive(true);
        gardenContainer.gameObject.SetActive(true);
        computingContainer.gameObject.SetActive(true);
        GM.TabSwitcher(stdResContainer2, false, true);
        GM.TabSwitcher(blacksmithContainer, false, true);
        GM.TabSwitcher(divingContainer, false, true);
        GM.TabSwitcher(gardenContainer, false, true);
        GM.TabSwitcher(computingContainer, false, true);
    }

    /// <summary>
    /// Runs after every Awake, so the containers have been activated by the time their children are
    /// collected.
    /// </summary>
    private void Start()
    {
        resBoxGroup1 = stdResContainer1.GetComponentsInChildren<ResourceBox>();
        resBoxGroup2 = stdResContainer2.GetComponentsInChildren<ResourceBox>();
        particleMilestoneRows = milestoneBox.GetComponentsInChildren<ParticleMilestoneRow>();
    }

    /// <summary>
    /// Applies the saved unlock state to the header. It needs Start to have filled the box arrays,
    /// because ShowTab reaches AssignStandardResources. The closing order matters: the faction
    /// icon, then the saved tab, then time mullets in initial mode so the stored on or off value is
    /// applied without being flipped.
    /// </summary>
    public void SetupOnStartup()
    {
        particle = GM.player.IsUnlocked(Unlocks.particles);
        workers = GM.player.IsUnlocked(Unlocks.workers);
        mullets = GM.player.IsUnlocked(Unlocks.mullets);
        // Marketplace is read from the feature list, not from Unlocks. The cached flag feeds the
        // third argument of the tab-8 market boxes.
        marketplace = GM.player.GetFeature(Feature.marketplace).unlocked;

        particles = GM.player.GetResource(ResourceType.particles);

        if (particle) 
        {
            particleContainer.gameObject.SetActive( true );
            particleBox.AssignResource(GM.player.GetResource(ResourceType.particles), 1.0f, false);
        }
        else { particleContainer.gameObject.SetActive(false); }

        if (workers) { workerContainer.gameObject.SetActive(true); }
        else { workerContainer.gameObject.SetActive(false); }

        // The mullets unlock controls both the first standard container and the rotation box.
        if (mullets) 
        { 
            stdResContainer1.gameObject.SetActive(true);
            rotationBox.gameObject.SetActive(true);
        }
        else 
        {
            stdResContainer1.gameObject.SetActive(false);
            rotationBox.gameObject.SetActive(false);
        }

        if(GM.player.GetPlotProgress(130).unlocked) { timeMulletsBox.gameObject.SetActive(true); }
        else { timeMulletsBox.gameObject.SetActive(false); }

        if(GM.player.GetHint(11120).completed) { playerIconBox.gameObject.SetActive(true); }
        else { playerIconBox.gameObject.SetActive(false); }

        ShowFactionOnHeader();
        // Restores the tab saved in settings. currentBoxGroup is still 1 at this point, so the
        // first container receives the boxes.
        ShowTab(GM.player.settings.lockedHeaderTab);
        ToggleTimeMullets(true);
    }

    /// <summary>
    /// Steps the glow alpha once per call, so the pulse speed depends on how often the caller
    /// invokes it. Example while fading at alpha 0.11: 0.11 - 0.02 = 0.09 is below 0.1, so alpha is
    /// clamped to 0.1 and the direction flips to rising. Rising from 0.99, 1.01 exceeds 1, so alpha
    /// is set to 1 and it fades again.
    /// </summary>
    public void ColorPulse()
    {
        Color newColor = timeMulletGlow.color;
        if(fading)
        {
            //pulse down
            if(newColor.a - changeRate < 0.1f)
            {
                newColor.a = 0.1f;
                fading = false;
            }
            else
            {
                newColor.a -= changeRate;
            }
        }
        else
        {
            //pulse up
            if(newColor.a + changeRate > 1)
            {
                newColor.a = 1f;
                fading = true;
            }
            else
            {
                newColor.a += changeRate;
            }
        }

        timeMulletGlow.color = newColor;
    }

    /// <summary>
    /// Reverses InitiateSpecialRotation: calls TabSwitcher on rotationBox with true and returns to
    /// the saved tab instead of the special one.
    /// </summary>
    public void EndSpecialRotation()
    {
        GM.TabSwitcher(rotationBox, true);
        ShowTab(GM.player.settings.lockedHeaderTab);
    }

    public void HideParticleMilestonePanel()
    {
        GM.TabSwitcher(particlePanel, false);
    }

    /// <summary>
    /// Jumps to a special tab without changing the saved lockedHeaderTab, so EndSpecialRotation can
    /// go back to it. It returns early when that tab is already current, which leaves rotationBox
    /// untouched.
    /// </summary>
    public void InitiateSpecialRotation(int speicalId)
    {
        if(currentTab == speicalId) { return; }

        GM.TabSwitcher(rotationBox, false);
        ShowTab(speicalId);
    }

    /// <summary>
    /// Tabs 0 to 8 share the two standard containers, so both are switched off together. Values
    /// outside 0 to 12 do nothing.
    /// </summary>
    public void HideTab(int tab)
    {
        switch (tab)
        {
            case 0: 
            case 1: 
            case 2: 
            case 3: 
            case 4: 
            case 5: 
            case 6: 
            case 7: 
            case 8: 
                GM.TabSwitcher(stdResContainer1, false);
                GM.TabSwitcher(stdResContainer2, false);
                break;

            case 9:
                GM.TabSwitcher(blacksmithContainer, false);
                break;

            case 10:
                GM.TabSwitcher(divingContainer, false);
                break;

            case 11:
                GM.TabSwitcher(gardenContainer, false);
                break;

            case 12:
                GM.TabSwitcher(computingContainer, false);
                break;
                
            default: return;
        }
    }

    /// <summary>
    /// Advances the saved tab by one and wraps to 0. Example: saved tab 7 gives 8, but without the
    /// marketplace feature it becomes 0. Saved tab 8 gives 9, which wraps to 0 in either case.
    /// Flipping currentBoxGroup first makes ShowTab fill the other container, so the two containers
    /// alternate on each rotation.
    /// </summary>
    public void ManualRotate()
    {
        if(currentBoxGroup == 1) {  currentBoxGroup = 2; }
        else { currentBoxGroup = 1; }

        int newTab = GM.player.settings.lockedHeaderTab + 1;
        if(newTab > 8) {  newTab = 0; }
        // Checks the marketplace feature directly each time rather than using the cached flag.
        if(newTab > 7 && !GM.player.GetFeature(Feature.marketplace).unlocked) {  newTab = 0; }
        // Saving the new tab first means EndSpecialRotation and the next startup return to it.
        GM.player.settings.SetLockedHeaderTab(newTab);
        ShowTab(newTab);
    }

    /// <summary>
    /// Marks as current only the first milestone whose requirement is above the particle amount.
    /// Example: requirements 100, 1000, 10000 and 500 particles give not current, current, not
    /// current. Once the amount reaches every requirement, no row is marked. Milestones are written
    /// to rows in order, so there must be at least as many rows as milestones.
    /// </summary>
    public void ShowParticleMilestonePanel()
    {
        GM.TabSwitcher(particlePanel, true);
        bool foundFirst = false;
        bool isCurrentLevel;
        int i = 0;

        foreach(ParticleMilestone milestone in GM.particleMilestones)
        {
            if(particles.amount < milestone.particlesRequired && !foundFirst) 
            {
                foundFirst = true;
                isCurrentLevel = true;
            }
            else { isCurrentLevel = false; }

            particleMilestoneRows[i].LoadMilestone(milestone, isCurrentLevel);
            i++;
        }

        // Picks up from the index where the milestone loop stopped and blanks every remaining row.
        for(; i < particleMilestoneRows.Length; i++) { particleMilestoneRows[i].ShowEmpty(); }
    }

    /// <summary>
    /// Chooses a branch from both the requested tab and currentTab. Standard to standard switches
    /// the two standard containers by currentBoxGroup and refills the chosen one. Special to
    /// standard switches on only the chosen standard container and hides the special one. Anything
    /// else hides the current tab and shows the special container for the requested tab. currentTab
    /// is updated last so the next call sees this tab.
    /// </summary>
    public void ShowTab(int tab)
    {
        // Negative tabs also land here. AssignStandardResources then matches no case and leaves
        // the boxes as they were.
        if(tab <= 8 &&  currentTab <= 8)
        {
            if(currentBoxGroup == 1) 
            {
                GM.TabSwitcher(stdResContainer1, true);
                GM.TabSwitcher(stdResContainer2, false);
            }
            else 
            {
                GM.TabSwitcher(stdResContainer2, true);
                GM.TabSwitcher(stdResContainer1, false);
            }
            AssignStandardResources(tab);
        }
        else if(tab <= 8 && currentTab >= 9)
        {
            // Only the container for currentBoxGroup is switched on. The other one was already
            // switched off when the special tab was shown through HideTab.
            if(currentBoxGroup == 1) { GM.TabSwitcher(stdResContainer1, true); }
            else { GM.TabSwitcher(stdResContainer2, true); }
            
            HideTab(currentTab);
            AssignStandardResources(tab);
        }
        else
        {
            // When leaving a standard tab this switches off both standard containers. When moving
            // from one special tab to another it switches off only the old special one.
            HideTab(currentTab);

            switch (tab)
            {
                // A tab above 12 matches no case, so nothing new is shown, yet currentTab is still
                // set to it.
                case 9: GM.TabSwitcher(blacksmithContainer, true); break;
                case 10: GM.TabSwitcher(divingContainer, true); break;
                case 11: GM.TabSwitcher(gardenContainer, true); break;
                case 12: GM.TabSwitcher(computingContainer, true); break;
            }
        }

        // Assigned even when the tab is unchanged or matches no container; later HideTab calls
        // rely on this value.
        currentTab = tab;
    }

    /// <summary>
    /// Writes six resources into the box array selected by currentBoxGroup, which has to match the
    /// container ShowTab just switched on. Tabs 0 to 7 each map to one resource family in slots 0
    /// to 5. The second argument is always 1, and the third is true only for slot 0 apart from a
    /// few listed cases.
    /// </summary>
    public void AssignStandardResources(int tab)
    {
        switch(currentBoxGroup)
        {
            case 1:
            switch (tab)
            {
                // Unlike the other families, slots 4 and 5 of mullets also pass true as the third
                // argument.
                case 0:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.mullets), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.mullets2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.mullets3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.mullets4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.mullets5), 1, true);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.mullets6), 1, true);
                break;

                case 1:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.ooze), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.ooze2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.ooze3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.ooze4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.ooze5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.ooze6), 1, false);
                break;

                case 2:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.wood), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.wood2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.wood3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.wood4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.wood5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.wood6), 1, false);
                break;

                case 3:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.ore), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.ore2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.ore3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.ore4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.ore5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.ore6), 1, false);
                break;

                case 4:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.gems), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.gems2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.gems3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.gems4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.gems5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.gems6), 1, false);
                break;

                case 5:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.runestones), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.runestones2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.runestones3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.runestones4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.runestones5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.runestones6), 1, false);
                break;

                case 6:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.prints), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.prints2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.prints3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.prints4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.prints5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.prints6), 1, false);
                break;

                case 7:
                resBoxGroup1[0].AssignResource(GM.player.GetResource(ResourceType.turds), 1, true);
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.turds2), 1, false);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.turds3), 1, false);
                resBoxGroup1[3].AssignResource(GM.player.GetResource(ResourceType.turds4), 1, false);
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.turds5), 1, false);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.turds6), 1, false);
                break;

                // Tab 8 clears slots 0 and 3, passes the cached marketplace flag for the credit
                // and crest boxes, and repeats mullets5 and mullets6 in slots 4 and 5 as tab 0
                // does.
                case 8:
                resBoxGroup1[0].ClearResource();
                resBoxGroup1[1].AssignResource(GM.player.GetResource(ResourceType.marketCredits), 1, marketplace);
                resBoxGroup1[2].AssignResource(GM.player.GetResource(ResourceType.QuestCrest), 1, marketplace);
                resBoxGroup1[3].ClearResource();
                resBoxGroup1[4].AssignResource(GM.player.GetResource(ResourceType.mullets5), 1, true);
                resBoxGroup1[5].AssignResource(GM.player.GetResource(ResourceType.mullets6), 1, true);
                break;
            }
            break;

            // The same tab mapping as group 1, applied to the second container's boxes.
            case 2:
            switch (tab)
            {
                case 0:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.mullets), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.mullets2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.mullets3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.mullets4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.mullets5), 1, true);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.mullets6), 1, true);
                break;

                case 1:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.ooze), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.ooze2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.ooze3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.ooze4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.ooze5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.ooze6), 1, false);
                break;

                case 2:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.wood), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.wood2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.wood3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.wood4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.wood5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.wood6), 1, false);
                break;

                case 3:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.ore), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.ore2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.ore3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.ore4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.ore5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.ore6), 1, false);
                break;

                case 4:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.gems), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.gems2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.gems3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.gems4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.gems5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.gems6), 1, false);
                break;

                case 5:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.runestones), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.runestones2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.runestones3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.runestones4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.runestones5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.runestones6), 1, false);
                break;

                case 6:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.prints), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.prints2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.prints3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.prints4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.prints5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.prints6), 1, false);
                break;

                case 7:
                resBoxGroup2[0].AssignResource(GM.player.GetResource(ResourceType.turds), 1, true);
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.turds2), 1, false);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.turds3), 1, false);
                resBoxGroup2[3].AssignResource(GM.player.GetResource(ResourceType.turds4), 1, false);
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.turds5), 1, false);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.turds6), 1, false);
                break;

                // Same tab-8 layout as group 1.
                case 8:
                resBoxGroup2[0].ClearResource();
                resBoxGroup2[1].AssignResource(GM.player.GetResource(ResourceType.marketCredits), 1, marketplace);
                resBoxGroup2[2].AssignResource(GM.player.GetResource(ResourceType.QuestCrest), 1, marketplace);
                resBoxGroup2[3].ClearResource();
                resBoxGroup2[4].AssignResource(GM.player.GetResource(ResourceType.mullets5), 1, true);
                resBoxGroup2[5].AssignResource(GM.player.GetResource(ResourceType.mullets6), 1, true);
                break;
            }
            break;
        }
    }

    /// <summary>
    /// Hides the icon entirely until factions are unlocked. A currentFactionID of 0 means no
    /// faction: the label is shown, the icon is set to the empty sprite, and a fixed tooltip is
    /// used. The tooltip dictionary is keyed by the icon GameObject's name, so renaming that object
    /// separates the icon from its text.
    /// </summary>
    public void ShowFactionOnHeader()
    {
        if(!GM.player.IsUnlocked(Unlocks.factions)) 
        {
            factionIcon.gameObject.SetActive(false);
            return;
        }
        else
        {
            factionIcon.gameObject.SetActive(true); 
            if(GM.player.currentFactionID != 0) 
            { 
                noFactionLabel.gameObject.SetActive(false);
                factionIcon.sprite = GM.factionMgr.currentFaction.GetData().icon;
                // The tooltip is the faction name and its description separated by a newline. It
                // overwrites any earlier entry under the same key.
                GM.tooltipPopup.tooltips[factionIcon.name] = GM.factionMgr.currentFaction.GetData().factionName + "\n" + GM.factionMgr.currentFaction.GetData().description;
            }
            else 
            { 
                noFactionLabel.gameObject.SetActive(true);
                factionIcon.sprite = GM.empty;
                GM.tooltipPopup.tooltips[factionIcon.name] = "You are not a member of any faction. Going rogue, I guess? That could be smart, but since this is you we're talking about, I'm guessing it is dumb."; 
            }
        }
    }

    /// <summary>
    /// With initial false (the button press), this flips the stored value and then applies it. With
    /// initial true (startup), it only applies the stored value. When on, the game speed is 1.5
    /// plus the flat time-mullet modifier; for example, a modifier of 0.25 gives 1.75. When off,
    /// the speed is reset to exactly 1.
    /// </summary>
    public void ToggleTimeMullets(bool initial)
    {
        if(!initial)
        {
            GM.timeMulletsActive.value = !GM.timeMulletsActive.value;
        }

        if(GM.timeMulletsActive.value)
        {
            timeMulletGlow.gameObject.SetActive(true);
            Color newColor = timeMulletGlow.color;
            newColor.a = 0;
            // Makes the next ColorPulse call raise the glow alpha instead of lowering it.
            fading = false;

            timeMulletsButton.GetComponent<Image>().color = new Color(0.1f, 0.52f, 0.171f);
            timeMulletsButtonText.text = "On";

            GM.gameSpeed = 1.5f + (float)GM.GetGlobalModValue(GlobalModTypes.timeMulletPower, true, ModType.flat);
        }
        else
        {
            timeMulletGlow.gameObject.SetActive(false);
            timeMulletsButton.GetComponent<Image>().color = Color.gray;
            timeMulletsButtonText.text = "Off";

            GM.gameSpeed = 1;
        }
    }

    /// <summary>
    /// Does nothing unless workers were unlocked when SetupOnStartup last ran. The text relies on
    /// TextMeshPro rich text. Example: 5 workers, a max of 8 and 2 idle shows "5 / 8" above a red
    /// "2 idle"; with 0 idle the count is green.
    /// </summary>
    public void UpdateWorkerHeaderText()
    {
        if(!workers) { return; }

        string idleColor = "green";
        int idle = GM.player.fortress.GetAvailableWorkers(GM);

        if(idle > 0) { idleColor = "red"; }

        workerText.text = GM.player.fortress.workers.ToString() + " / " + GM.fortressMgr.maxWorkers.ToString() + "\n<color=" + idleColor + ">" + idle.ToString() + "</color> idle";
        if(idle > 0) 
        { 
            // General alert 3 is refreshed with the current idle count each time this runs. It is
            // cleared as soon as no workers are idle, so the alert tracks the latest count.
            GM.overviewMgr.AddGeneralAlert(3, "You have " + idle.ToString() + " worker" + CustomFunx.PluralOrNot(idle) + " sitting around doing nothing!");
        }
        else
        {
            GM.overviewMgr.ClearGeneralAlert(3);
        }
    }
}
