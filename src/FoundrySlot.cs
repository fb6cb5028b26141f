/*
 * Controls which chip one foundry produces and shows its progress. The up and down buttons step
 * currentlyProducing to the adjacent ResourceType value, limited by chip1 and the player's highest
 * available chip. Every change refreshes the image, button states and bar together.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class FoundrySlot : MonoBehaviour
{
    public GameManager GM;
    public Foundry foundry;
    public AnimatedBar animatedBar;
    public Image chipImage;
    public TMP_Text durationLeftText;
    public Button downButton;
    public Button upButton;
    public void ChangeAllProduction()
    {
        // Applies this slot's current chip to every foundry through the computing manager.
        GM.computingMgr.SetAllFoundryProduction((int)foundry.currentlyProducing);
    }
    /// <summary>
    /// Only the sign of direction matters; 0 changes nothing but still refreshes the display.
    /// </summary>
    public void ChangeProduction(int direction)
    {
        if(foundry == null)
            return;
        if(direction > 0)
        {
            if(foundry.currentlyProducing == GM.player.computing.GetMaxChip(GM.computingMgr.computingFeature))
                return;
            foundry.currentlyProducing += 1;
        }
        else if(direction < 0)
        {
            if(foundry.currentlyProducing == ResourceType.chip1)
                return;
            foundry.currentlyProducing -= 1;
        }
        SetImage();
        SetButtons();
        UpdateBar();
    }
    public void ChangeProduction(ResourceType type)
    {
        if(foundry == null)
        {
            return;
        }
        // Any chip type is accepted here; types that are not chips are ignored.
        if(new Resource(type).GetSuperType() != ResourceSuperType.chip)
        {
            return;
        }
        foundry.currentlyProducing = type;
        SetImage();
        SetButtons();
        UpdateBar();
    }
    public void LoadFoundry(Foundry _foundry)
    {
        gameObject.SetActive(true);
        foundry = _foundry;
        SetImage();
        SetButtons();
        UpdateBar();
    }
    public void SetButtons()
    {
        if(foundry.currentlyProducing == ResourceType.chip1)
        {
            downButton.interactable = false;
        }
        else
        {
            downButton.interactable = true;
        }
        // The up button is disabled at the player's highest chip, matching the limit checked in
        // ChangeProduction.
        if(foundry.currentlyProducing == GM.player.computing.GetMaxChip(GM.computingMgr.computingFeature))
        {
            upButton.interactable = false;
        }
        else
        {
            upButton.interactable = true;
        }
    }
    public void SetImage()
    {
        chipImage.sprite = CustomFunx.GetResourceSprite(foundry.currentlyProducing);
    }
    public void ShowMetrics()
    {
        GM.computingMgr.ShowFoundryMetricsPanel(this);
    }
    public void UpdateBar()
    {
        if(foundry == null)
            return;
        animatedBar.UpdateValue(foundry.GetPercentComplete());
        durationLeftText.text = DisplayConversions.FormatTime_D_H_M_S(foundry.GetTimeLeft(GM), 2);
    }
}
