/*
 * Plays the farm from a fresh save through the tests' commands and checks the tractor's tools and
 * the field missions counted with them. Results are read back from saved PlayerPrefs keys,
 * objects' active flags and Plot1's texture name. The tool button steps the saved CurrentUntensil
 * 1, 2, 3 and then back to 1, showing that tool's object and hiding the others. A marker touched
 * at the wrong level or with the wrong tool adds nothing and stays active, and watering adds
 * nothing while the irrigation machine is switched off.
 */
using UnityEngine;
using Xunit;

/// <summary>The tractor's tools and the field missions that count with them.</summary>
public class FieldWorkTests : Game
{
    [Fact]
    public void NewGameIsPlayedToLevelTenWithEachPlotStageShown()
    {
        // From level 1, the third mission-one point gives level 2, where Plow ploughs Plot1 and
        // CountFinishGraden 56 gives level 3.
        Play("wait 1", "click Menu NewGame", "wait 0.1", "touch Tractor PointLevel1 3", "wait 0.1",
            "touch Plot1 Plow", "touch Tractor CountFinishGraden 56", "wait 0.1");
        Assert.Equal("ploughed", TextureOf("Plot1"));
        // ChangeCamera moves to the truck for mission 3, then ChangeUntensil goes from tool 1 to
        // 2, the seeders, for sowing.
        Play("click GameManager ChangeCamera", "touch Truck StartMisson3", "touch Truck EndMission3", "wait 0.1",
            "click GameManager ChangeUntensil", "touch Plot1 Seeders", "touch Tractor CountSeader 56", "wait 0.1");
        Assert.Equal("sown", TextureOf("Plot1"));
        // Tool 2 to 3 brings the irrigation machine, which waters here with no switch click, so it
        // starts switched on.
        Play("touch Truck StartMission5", "touch Truck EndMission5", "wait 0.1",
            "click GameManager ChangeUntensil", "touch Plot1 Irrigation", "touch Tractor CountIrrigation 56", "wait 0.1");
        Assert.Equal("watered", TextureOf("Plot1"));
        // Cars go 2 to 3, the harvester, whose blades are switched on for the cherries, then back
        // to 1; tool 3 wraps to 1 for the Plow2 pass that ends at level 10.
        Play("touch Truck StartMission8", "touch Truck EndMission8", "wait 0.1",
            "click GameManager ChangeCamera", "click Header ChanngeSwitchBlade", "touch Harvester Cherry 56", "wait 0.1",
            "click GameManager ChangeCamera", "click GameManager ChangeUntensil", "touch Plot1 Plow2", "touch Tractor CountPlow2 56", "wait 0.1");
        Assert.Equal("cleaned", TextureOf("Plot1"));
        Assert.Equal(10, CurrentLevel);
        Assert.Equal("Congratulations", Title);
    }

    [Fact]
    public void ToolButtonShowsAndRecordsTheNextToolInTurn()
    {
        // Farm(1) leaves the plough, tool 1, saved as current.
        Farm(1);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentUntensil"));
        Play("click GameManager ChangeUntensil");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentUntensil"));
        Assert.True(Find("Seeders").activeSelf && !Find("Plough").activeSelf && !Find("IrrigationMachine").activeSelf);
        Play("click GameManager ChangeUntensil");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentUntensil"));
        Assert.True(Find("IrrigationMachine").activeSelf && !Find("Seeders").activeSelf);
        Play("click GameManager ChangeUntensil");
        // A third click wraps from 3 back to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentUntensil"));
        Assert.True(Find("Plough").activeSelf && !Find("IrrigationMachine").activeSelf);
    }

    [Fact]
    public void MarkerWithTheWrongToolOrLevelStaysForALaterPass()
    {
        Farm(2);
        // Level 2 wants the plough on CountFinishGraden, so these touches are CountSeader with the
        // plough, then, with the seeders, CountFinishGraden (wrong tool) and CountSeader (wrong
        // level).
        Play("touch Tractor CountSeader", "click GameManager ChangeUntensil", "touch Tractor CountFinishGraden", "touch Tractor CountSeader");
        // The finish-garden count is stored under CountMiniGraden.
        Assert.Equal(0, PlayerPrefs.GetInt("CountMiniGraden") + PlayerPrefs.GetInt("CountSeader"));
        Assert.True(Find("CountFinishGraden_1").activeSelf && Find("CountSeader_1").activeSelf);
        // Two clicks wrap 2 to 3 to 1, the plough, and the same first marker now counts and hides.
        Play("click GameManager ChangeUntensil", "click GameManager ChangeUntensil", "touch Tractor CountFinishGraden");
        Assert.Equal(1, PlayerPrefs.GetInt("CountMiniGraden"));
        Assert.False(Find("CountFinishGraden_1").activeSelf);
    }

    [Fact]
    public void WateringCountsOnlyWithTheMachineSwitchedOn()
    {
        // Farm saves only CurrentSave, so GradenLevel is set by hand.
        PlayerPrefs.SetInt("GradenLevel", 3);
        Farm(6);
        // The machine starts on, so this ChangeSwitch turns it off and neither the marker nor
        // Plot1 changes.
        Play("click GameManager ChangeUntensil", "click GameManager ChangeUntensil", "wait 0.1",
            "click IrrigationMachine ChangeSwitch", "touch Tractor CountIrrigation", "touch Plot1 Irrigation");
        Assert.Equal(0, PlayerPrefs.GetInt("CountIrrigation"));
        Assert.Equal("grass", TextureOf("Plot1"));
        Play("click IrrigationMachine ChangeSwitch", "touch Tractor CountIrrigation", "touch Plot1 Irrigation");
        Assert.Equal(1, PlayerPrefs.GetInt("CountIrrigation"));
        Assert.Equal("watered", TextureOf("Plot1"));
    }
}
