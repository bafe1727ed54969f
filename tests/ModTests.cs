/*
 * The mod's jobs in one world, loaded once with the example's content.
 */
using System;
using System.Linq;
using DordaTia;
using Landfall.TABS;
using SLMA;
using Xunit;

/// <summary>
/// Every fact shares the stubs' one static world. State one fact leaves behind, such as spawned
/// units or riders set on the blueprint, stays for the others.
/// </summary>
public class ModTests
{
    static readonly int loadedBeforeService;
    static UnitBlueprint Unit => Program.Renaissance.Units[0];

    static ModTests()
    {
        Program.Start();
        Program.Frames(0.4);
        // Taken after 0.4 seconds of frames but before the save-loader service exists. The first
        // fact expects zero here: no edits registered and no unit made yet.
        loadedBeforeService = GOSLMA.CodeAfterSpawn.Count + Program.Renaissance.Units.Count;
        ServiceLocator.AddService(new SaveLoader());
        // A further 0.5 seconds of frames, within which the unit and its edits are expected to
        // appear.
        Program.Frames(0.5);
    }

    [Fact]
    public void LoadWaitsForTheServiceThenMakesTheUnit()
    {
        Assert.Equal(0, loadedBeforeService);
        // Five delegates in total across the five edit lists.
        Assert.Equal(5, new[] { GOSLMA.EditWeapons, GOSLMA.EditClothes, GOSLMA.EditCombatMoves, GOSLMA.CodeAfterSpawn, GOSLMA.EditProjectiles }.Sum(l => l.Count));
        Assert.Equal("鸡兵", Assert.Single(Program.Renaissance.Units).Entity.Name);
        Assert.Equal(new[] { "飞雷神（切勿兵编内测试用）", "嗦血" }, Unit.moves.Select(m => m.name));
        Assert.NotNull(Unit.moves[0].GetComponent<趋势技能>());
        Assert.NotNull(Unit.moves[1].GetComponent<嗦血>());
        Assert.Null(Unit.moves[1].GetComponent<趋势技能>());
    }

    [Fact]
    public void SkillsMakeTheUnitImmuneAndDestroyEachTargetThenWinOnce()
    {
        var units = Program.Spawn(Unit);
        var told = Program.GameModes.CurrentGameMode.Told;
        Program.Frames(0.2);
        Program.Fight(units, 3);
        // After three frames, the first Halberd is expected to be destroyed and the second to
        // remain, with no winner told yet.
        Assert.True(units[1] == null && units[2] != null);
        Assert.Empty(told);
        Program.Fight(units, 40);
        Assert.Equal(9999999, units[0].data.immunityForSeconds);
        Assert.True(units[2] == null);
        // The value 20 is the second Halberd's spawn x, so the unit is expected to end where its
        // last target stood.
        Assert.Equal(20, units[0].data.mainRig.position.x);
        // Each call is told exactly once and in this order, even though the battle ended well
        // before the forty frames ran out.
        Assert.Equal(new[] { "OnWinnerDecided Red Destroy", "DecideWinner Red Destroy" }, told);
    }

    [Fact]
    public void ItemsAreFoundByNameAndAMissGivesTheFallback()
    {
        var items = MyModItems.GetInstance();
        items.AddItem(new Item { name = "blade", Kind = Item.kind.Weapon });
        Assert.Equal(Item.kind.Weapon, items.GetItem("blade").Kind);
        // A name that was never added still gives an item, of kind Other.
        Assert.Equal(Item.kind.Other, items.GetItem("never added").Kind);
        // Adding a second item named "blade" throws instead of replacing the first one.
        Assert.Throws<ArgumentException>(() => items.AddItem(new Item { name = "blade" }));
    }

    [Fact]
    public void SetRidersSetsTheBlueprintsRiders()
    {
        var riders = new[] { Program.Halberd };
        UManager.SetRiders(Unit, riders);
        // Assert.Same means the very array passed in is stored, not a copy of it.
        Assert.Same(riders, Unit.Riders);
    }
}
