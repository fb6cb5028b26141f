using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// One owned skill in a row of the skills screen; clicking it opens the skill's details.
/// </summary>
public class SkillSlot : MonoBehaviour
{
    public GameManager GM;
    public Skill skill;
    public Image icon;
    public TMP_Text nameText;
    public Button slotButton;

    public void AddSkill(Skill skill)
    {
        this.skill = skill;
        icon.sprite = skill.GetData().icon;
        icon.color = Color.white;
        nameText.text = skill.GetData().skillName + "\nLv" + skill.level;
        slotButton.interactable = true;
    }

    public void ClearSkill()
    {
        skill = null;
        icon.sprite = null;
        icon.color = Color.clear;
        nameText.text = "";
        slotButton.interactable = false;
    }

    public void SelectSkill()
    {
        if (skill == null)
        {
            return;
        }
        GM.skillMgr.LoadSkillDetails(skill);
    }
}
