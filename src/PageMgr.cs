/*
 * Decides which Awesome Theory pages the player has earned, counts them and fills a detail window
 * for a chosen page. IsPageUnlocked and UpdatePages test the same three conditions separately, so
 * adding a page needs a case in both, plus text in AtPage. currentPages only changes inside
 * UpdatePages, which OverviewManager calls before displaying it.
 */
using TMPro;
using UnityEngine;


public class PageMgr: MonoBehaviour
{
    public GameManager GM;
    /// <summary>
    /// Matches the three cases handled by IsPageUnlocked and UpdatePages.
    /// </summary>
    public readonly int totalPages = 3;

    [Header("Fragments")]
    public CanvasGroup pagePanel;
    public TMP_Text pageNameText;
    public TMP_Text pageDescText;
    public TMP_Text pageBonusText;
    public int currentPages = 0;


    public void Start()
    {
        pagePanel.gameObject.SetActive(true);
        GM.TabSwitcher(pagePanel, false, true);
    }


    public void ClosePageWindow()
    {
        GM.TabSwitcher(pagePanel, false, false);
    }


    public bool IsPageUnlocked(int id)
    {
        // Any id without a case, and a listed id whose condition fails, falls through to false.
        switch (id)
        {
            case 5: // id : 5 Foundational Page - +69% to blacksmiting bonuses
                if (GM.player.blacksmith.GetFeatureUpgrade(2000).level > 0)
                { return true; }
                break;
            case 12: // id : 12 Wanderlust 
                if (GM.player.IsUnlocked(Unlocks.AtPage12))
                { return true; }
                break;
            case 31: // id : 31 Metaphysical 
                if (GM.player.artifactory.GetFeatureUpgrade(2000).level > 0)
                { return true; }
                break;
        }
        return false;
    }


    public void ShowPageWindow(int id)
    {
        GM.TabSwitcher(pagePanel, true, false);
        AtPage page = new AtPage(id);

        pageNameText.text = page.name;
        pageDescText.text = page.desc;
        pageBonusText.text = page.bonus;
    }


    public void UpdatePages()
    {
        // Resetting first makes repeated calls recount rather than accumulate.
        currentPages = 0;
        if (GM.player.blacksmith.GetFeatureUpgrade(2000).level > 0)
        {
            currentPages = currentPages + 1;
        }
        if (GM.player.artifactory.GetFeatureUpgrade(2000).level > 0)
        {
            currentPages = currentPages + 1;
        }
        if (GM.player.IsUnlocked(Unlocks.AtPage12))
        {
            currentPages = currentPages + 1;
        }
    }
}
