/*
 * Drives the skill screen through a loaded scene the way a player would, by clicking named methods
 * and then reading back UI fields and the first hero's data. OpenSkills teaches hero 0 the given
 * skill ids, then opens the heroes tab, that hero's details and the skills panel, so most tests
 * start from the same view. The tests cover the equipped-skill limit and the bonuses that raise
 * it, paging of owned skills, the details panel, equipping and unequipping, and saving and
 * restoring loadouts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    /// <summary>A new game with its first hero selected and the skills view open.</summary>
    static Scene OpenSkills(params int[] learned)
    {
        Scene scene = Scene.Load();
        // Skills are learned before the panel is opened, so the view is first built with them
        // already owned.
        foreach (int id in learned)
            scene.GM.player.heroes[0].LearnSkill(id);
        scene.Click("GameManager.ChangeTabs", "heroesGroup");
        scene.Click("HeroMgr.heroSlots[0].ShowMyDetails");
        scene.Click("HeroMgr.SwitchHeroDetailsPanel", "skills");
        return scene;
    }

    [Fact]
    public void SetupOnStartupAndCalculateNumLoadoutSlotsReadThePlayersState()
    {
        Scene scene = Scene.Load();
        SkillManager skills = scene.Get<SkillManager>();
        // A fresh game with no upgrades allows two equipped skills.
        Assert.Equal(2, skills.maxEquippedSkills);
        Player player = scene.GM.player;
        // A quest upgrade, two researches and a fortress building are set, and then SetupOnStartup
        // is run again. Together they raise the limit from 2 to 6 and give 3 loadout slots.
        player.quester.GetQuestUpgrade(50).level = 1;
        player.researchLab.researches.Add(new Research(103) { level = 2 });
        player.researchLab.researches.Add(new Research(26) { level = 1 });
        player.fortress.GetBuilding(65).level = 1;
        scene.Click("SkillManager.SetupOnStartup");
        Assert.Equal(6, skills.maxEquippedSkills);
        Assert.Equal(3, skills.numLoadoutSlots);
    }

    [Fact]
    public void ActivateTabShowsTheEquippedSkillsUpToTheLimit()
    {
        Scene scene = OpenSkills();
        EquippedSkillSlot[] slots = scene.Get<SkillManager>().equippedSkillSlots;
        // With a limit of 2, slot 0 holds the hero's first equipped skill, slot 1 reads "Empty"
        // and slot 2 is hidden. The skill in slot 0 has no unequip button.
        Assert.Equal(scene.GM.player.heroes[0].equippedSkills[0], slots[0].skill);
        Assert.Equal("Empty", slots[1].nameText.text);
        Assert.False(slots[2].gameObject.activeSelf);
        Assert.False(slots[0].unequipButton.gameObject.activeSelf);
    }

    [Fact]
    public void OwnedSkillRowsPageAndWrap()
    {
        // With five owned skills, page 2 holds only id 24, and no unequippable skills means that
        // pager stays hidden.
        Scene scene = OpenSkills(20, 21, 22, 23, 24);
        SkillManager skills = scene.Get<SkillManager>();
        Assert.Equal("Page #1", skills.equippablePageText.text);
        Assert.False(skills.unequippablePageBox.gameObject.activeSelf);
        // Stepping back from page 1 wraps to the last page, and stepping forward from there wraps
        // to page 1.
        scene.Click("SkillManager.ChangeEquippablePage", "-1");
        Assert.Equal("Page #2", skills.equippablePageText.text);
        Assert.Equal(24, skills.skillSlots[0].skill.id);
        Assert.Null(skills.skillSlots[1].skill);
        scene.Click("SkillManager.ChangeEquippablePage", "1");
        Assert.Equal("Page #1", skills.equippablePageText.text);
        Assert.Equal(20, skills.skillSlots[0].skill.id);
    }

    [Fact]
    public void SkillDetailsShowTheSkillAndItsNotes()
    {
        Scene scene = OpenSkills(22);
        SkillManager skills = scene.Get<SkillManager>();
        // The default skill's details show the default note and the "Default" label, and offer no
        // equip button.
        scene.Click("SkillManager.LoadDefaultSkillDetails");
        Assert.True(skills.defaultSkillNote.gameObject.activeSelf);
        Assert.False(skills.equipSkillButton.gameObject.activeSelf);
        Assert.Equal("Default", skills.skillDetailsClassLabel1.text);

        // Exp is set before the skill is selected, so the panel reads it. At level 1, 125 exp
        // fills the bar to 0.5.
        scene.GM.player.heroes[0].skills[0].exp = 125;
        scene.Click("SkillManager.skillSlots[0].SelectSkill");
        var shown = scene.Show("SkillManager.selectedSkillPanel");
        // Each expected line must match an entry of Show's output exactly.
        foreach (string line in new[] { "skillDetailsLevelText: 1", "skillDetailsNameText: Fireball", "skillDetailsTypeText: spell",
            "skillDetailsPowerText: 1.00x", "skillDetailsCooldownText: 43.8s", "skillDetailsDelayText: 1.50x", "skillDetailsSplashText: 0%",
            "damageTypeText: Deals magical damage", "skillDetailsClassLabel1: Tier 2", "skillDetailsClassLabel2: Mage\nSkill",
            "0: Deals 2.00x damage to 1 enemy", "0: 50% chance to apply 2.0 stacks of Burn to 1 enemy" })
            Assert.Contains(line, shown);
        // The Half Opposed line carries rich-text tags, so it is matched by its content and its
        // ending instead of as a whole line.
        Assert.Contains(shown, l => l.Contains("<b>Half Opposed</b>") && l.EndsWith("1.75x</size>"));
        Assert.Equal(0.5f, skills.skillDetailsExpBar.value);
        Assert.True(skills.equipSkillButton.gameObject.activeSelf);
        Assert.False(skills.equippedSkillNote.gameObject.activeSelf);

        // After equipping, the skill sits in equipped slot 1, and selecting it from there shows
        // the equipped note.
        scene.Click("SkillManager.EquipSkill");
        scene.Click("SkillManager.equippedSkillSlots[1].SelectSkill");
        Assert.True(skills.equippedSkillNote.gameObject.activeSelf);
        scene.Click("SkillManager.CloseSkillDetails");
        Assert.Empty(scene.Show("SkillManager.selectedSkillPanel"));
    }

    [Fact]
    public void EquipAndUnequipMoveTheSkill()
    {
        Scene scene = OpenSkills(20);
        Hero hero = scene.GM.player.heroes[0];
        scene.Click("SkillManager.skillSlots[0].SelectSkill");
        // Equipping moves id 20 out of hero.skills into the second equipped position, and that
        // slot gets an unequip button.
        scene.Click("SkillManager.EquipSkill");
        Assert.Equal(20, hero.equippedSkills[1].id);
        Assert.Empty(hero.skills);
        SkillManager skills = scene.Get<SkillManager>();
        Assert.True(skills.equippedSkillSlots[1].unequipButton.gameObject.activeSelf);

        // Unequipping returns the skill to the owned rows.
        scene.Click("SkillManager.equippedSkillSlots[1].UnequipThis");
        Assert.Single(hero.equippedSkills);
        Assert.Equal(20, skills.skillSlots[0].skill.id);
    }

    [Fact]
    public void EquippingStopsAtTheLimitAndSkipsDuplicates()
    {
        Scene scene = OpenSkills(20, 21);
        Hero hero = scene.GM.player.heroes[0];
        SkillManager skills = scene.Get<SkillManager>();
        scene.Click("SkillManager.skillSlots[0].SelectSkill");
        scene.Click("SkillManager.EquipSkill");
        // Equipping id 20 again directly leaves the count at 2, so duplicates are skipped.
        hero.EquipSkill(20, 3);
        Assert.Equal(2, hero.equippedSkills.Count);

        // Id 20 has left the owned list, so row 0 now holds 21. At the limit of 2, the button
        // reads "Can't\nEquip" and is disabled, and clicking it anyway equips nothing.
        scene.Click("SkillManager.skillSlots[0].SelectSkill");
        Assert.Equal(21, skills.selectedSkill.id);
        Assert.Equal("Can't\nEquip", skills.equipSkillBtnLabel.text);
        Assert.False(skills.equipSkillButton.interactable);
        scene.Click("SkillManager.EquipSkill");
        Assert.False(hero.IsSkillEquipped(21));
    }

    [Fact]
    public void LoadoutsSaveAndRestoreTheEquippedSkills()
    {
        Scene scene = OpenSkills(20);
        Hero hero = scene.GM.player.heroes[0];
        SkillManager skills = scene.Get<SkillManager>();
        // Forcing two loadout slots shows only the first two slot buttons.
        skills.numLoadoutSlots = 2;
        scene.Click("SkillManager.ShowLoadoutPanel");
        Assert.Equal(new[] { true, true, false }, skills.loadoutSlotButtons.Take(3).Select(b => b.gameObject.activeSelf));
        hero.EquipSkill(20, 2);

        scene.Click("SkillManager.SlotButtonPressed", "2");
        // Loadout 2 starts with all five entries reading "Empty - No Skill".
        Assert.Equal(5, scene.Show("SkillManager.loadoutPanel").Count(l => l.EndsWith("Empty - No Skill")));
        scene.Click("SkillManager.SaveCurrentSkillsToLoadout");
        // Saving stores the equipped ids in order and pads them with 0 to five entries.
        Assert.Equal(new[] { hero.equippedSkills[0].id, 20, 0, 0, 0 }, hero.GetSkillLoadout(2).skillID);
        Assert.Contains(scene.Show("SkillManager.loadoutPanel"), l => l.Contains("Cleave"));

        // Id 20 is unequipped first, so restoring the loadout is what equips it again. Its owned
        // row is then empty.
        scene.Click("SkillManager.UnequipSkill", "player.heroes[0].equippedSkills[1]");
        scene.Click("SkillManager.ReplaceSkillsWithLoadout");
        Assert.Equal(new[] { hero.currentClassData.defaultSkill, 20 }, hero.equippedSkills.Select(s => s.id));
        Assert.Null(skills.skillSlots[0].skill);
        scene.Click("SkillManager.HideLoadoutPanel");
        Assert.Empty(scene.Show("SkillManager.loadoutPanel"));
    }

    [Fact]
    public void ReplacingSkipsEmptyLoadoutEntries()
    {
        Scene scene = OpenSkills(20, 22);
        Hero hero = scene.GM.player.heroes[0];
        SkillManager skills = scene.Get<SkillManager>();
        // The limit is raised to 5 so that every nonzero loadout entry fits.
        skills.maxEquippedSkills = 5;
        // Zeros mark empty entries. Restoring keeps the default skill first, then adds 22 and 20
        // in loadout order, skips the zeros and logs no errors.
        hero.GetSkillLoadout(1).skillID = new[] { 0, 22, 0, 20, 0 };
        scene.Click("SkillManager.SlotButtonPressed", "1");
        scene.Click("SkillManager.ReplaceSkillsWithLoadout");
        Assert.Equal(new[] { hero.currentClassData.defaultSkill, 22, 20 }, hero.equippedSkills.Select(s => s.id));
        Assert.Empty(scene.errors);
    }
}
