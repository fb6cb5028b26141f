using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One equipped skill of the selected hero; clicking it opens its details, and its unequip button
/// (never shown for the tier 1 default skill) sends it back to the owned skills.
/// </summary>
public class EquippedSkillSlot : MonoBehaviour
{
    public GameManager GM;
    public Skill skill;
    public Image icon;
    public TMP_Text nameText;
    public Button unequipButton;
    public Sprite emptySlotImage;

    public void AddSkill(Skill skill)
    {
        this.skill = skill;
        icon.sprite = skill.GetData().icon;
        nameText.text = skill.GetData().skillName + "\nLv" + skill.level;
        ShowUnequipButton();
    }

    public void EmptySlot()
    {
        skill = null;
        icon.sprite = emptySlotImage;
        nameText.text = "Empty";
        ShowUnequipButton();
    }

    public void ShowUnequipButton()
    {
        unequipButton.gameObject.SetActive(skill != null && skill.GetData().tier > 1);
    }

    public void SelectSkill()
    {
        if (skill == null)
        {
            return;
        }
        GM.skillMgr.LoadSkillDetails(skill);
    }

    public void UnequipThis()
    {
        if (skill == null)
        {
            return;
        }
        GM.skillMgr.UnequipSkill(skill);
    }
}
