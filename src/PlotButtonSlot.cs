using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button in the overview's story review list: a story step already seen can be read again;
/// one not reached yet shows only question marks.
/// </summary>
public class PlotButtonSlot : MonoBehaviour
{
    public Button button;
    public TMP_Text plotTitleText;
    private PlotProgress plot;
    private GameManager GM;

    public void SetUpButton(PlotProgress plotProgress, GameManager gameManager)
    {
        plot = plotProgress;
        GM = gameManager;
        plotTitleText.text = plot.unlocked ? plot.GetTitle() : "???";
        button.interactable = plot.unlocked;
        button.onClick.RemoveAllListeners();
        button.onClick.AddListener(ShowPlot);
    }

    public void ShowPlot()
    {
        if (plot != null && plot.unlocked)
            GM.GeneratePlotBox(plot.id, true);
    }
}
