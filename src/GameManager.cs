using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's central behaviour: it starts a new game, starts each manager, switches the tabs and
/// shows the popups.
/// </summary>
public class GameManager : MonoBehaviour
{
    [NonSerialized] public Player player;
    [NonSerialized] public bool gameIsRunning;
    public float gameSpeed = 1f;

    [Header("Managers")]
    public TooltipPopup tooltipPopup;
    public PageMgr pageMgr;
    public ComputingMgr computingMgr;

    [Header("Tabs")]
    [NonSerialized] public CanvasGroup currentTab;
    public CanvasGroup overviewGroup;

    [Header("Popups")]
    public TMP_Text popUpMessageText;
    public CanvasGroup popUpBox;
    public TMP_Text popUpBoxTitle;
    public TMP_Text popUpBoxText;
    public Image popUpBoxIcon;

    /// <summary>
    /// Runs after every other behaviour's Start, as the managers' SetupOnStartup reads what their
    /// Start collected.
    /// </summary>
    public void Start()
    {
        player = new Player();
        gameIsRunning = true;
        TabSwitcher(popUpBox, false, true);
        ChangeTabs(overviewGroup);
    }

    /// <summary>
    /// Shows or hides a panel through its CanvasGroup, leaving the object active so its children
    /// stay findable. initial marks the first hide at startup; with no fading here it acts the same.
    /// </summary>
    public void TabSwitcher(CanvasGroup group, bool show, bool initial = false)
    {
        group.alpha = show ? 1f : 0f;
        group.interactable = show;
        group.blocksRaycasts = show;
    }

    /// <summary>
    /// Shows the chosen tab, hides the last one and lets the managers on that tab refresh.
    /// </summary>
    public void ChangeTabs(CanvasGroup group)
    {
        if (currentTab != null && currentTab != group)
        {
            TabSwitcher(currentTab, false);
        }
        currentTab = group;
        TabSwitcher(group, true);
    }

    public void PopUpBox(string title, string text, int importance, Feature feature, string icon = "", Sprite sprite = null)
    {
        popUpBoxTitle.text = title;
        popUpBoxText.text = text;
        if (sprite != null)
            popUpBoxIcon.sprite = sprite;
        else if (icon != "")
            popUpBoxIcon.sprite = Resources.Load<Sprite>(icon);
        TabSwitcher(popUpBox, true);
    }

    public void ClosePopUpBox()
    {
        TabSwitcher(popUpBox, false);
    }

    public void PopUpMessage(string message)
    {
        popUpMessageText.text = message;
    }
}
