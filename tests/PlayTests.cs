/*
 * Plays each part of the game from a fresh save through the scenes the Game base registers. It
 * checks what a player would see: the loaded scene, saved level, dialog title and text, active
 * objects, transforms, sprites and the printed ad, sound, URL and scene lines. Most tests begin
 * with Farm, which enters the farm at a saved level. Timings come from wait commands, so expected
 * positions and angles are rates times waited seconds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

/// <summary>Each part of the game, played through the example's scenes.</summary>
public class PlayTests : Game
{
    [Fact]
    public void LoadingFillsItsBarAndOpensTheMenuAfterOneSecond()
    {
        // The bar fills over the one-second loading scene, so half a second gives 0.5; the second
        // half loads scene 2, the menu.
        Play("wait 0.5");
        Assert.Equal(0.5f, Get<Image>("LoadingBar").fillAmount, 2);
        Assert.Contains("scene 2 loaded", Play("wait 0.5"));
        Assert.NotNull(Find("Menu"));
    }

    [Fact]
    public void NewGameOpensTheFarmAtLevelOneWithItsBriefing()
    {
        // A saved level 5 shows that NewGame starts over at level 1 in scene 1 regardless of it.
        PlayerPrefs.SetInt("CurrentSave", 5);
        string shown = Play("wait 1", "click Menu NewGame", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(1, CurrentLevel);
        Assert.Equal("Visit the farm", Title);
        Assert.True(Find("Dialog").activeSelf);
        Assert.True(Find("PointMisson1").activeSelf);
        Assert.Contains("ad: video shown", shown);
    }

    [Fact]
    public void ContinueResumesAtTheSavedLevelAfterARestart()
    {
        string file = Path.GetTempFileName();
        // The first run reaches level 2 and quits; its PlayerPrefs are then cleared, so the second
        // run's return to level 2 has to come through the file both runs are given.
        Player.Play(new StringReader("wait 1\nclick Menu NewGame\nwait 0.1\ntouch Tractor PointLevel1 3\nwait 0.1\nquit"), file);
        PlayerPrefs.DeleteAll();
        Player.Play(new StringReader("wait 1\nclick Menu Continue\nwait 0.1"), file);
        File.Delete(file);
        Assert.Equal(2, CurrentLevel);
        Assert.Equal("Prepare the new season", Title);
    }

    [Fact]
    public void MissionOneEndsAtTheThirdPoint()
    {
        Farm(1);
        // Two of mission one's points keep level 1 and hide the touched marker; the next touch
        // gives level 2 and saves it as CurrentSave.
        Play("touch Tractor PointLevel1 2", "wait 0.1");
        Assert.Equal(1, CurrentLevel);
        Assert.False(Find("PointLevel1_2").activeSelf);
        Play("touch Tractor PointLevel1", "wait 0.1");
        Assert.Equal(2, CurrentLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentSave"));
    }

    /// <summary>
    /// Each row is a level, its start and end markers and the truck's cargo; level 7's markers
    /// carry mission 8's names.
    /// </summary>
    [Theory]
    [InlineData(3, "StartMisson3", "EndMission3", "Stable")]
    [InlineData(5, "StartMission5", "EndMission5", "Boar")]
    [InlineData(7, "StartMission8", "EndMission8", "BoarBig")]
    public void TruckTripCountsItsEndOnlyAfterItsStart(int level, string start, string end, string cargo)
    {
        Farm(level);
        // An end touched before its start adds nothing and stays active.
        Play("touch Truck " + end, "wait 0.1");
        Assert.Equal(level, CurrentLevel);
        Assert.True(Find(end).activeSelf);
        // The start shows the cargo; the end then hides it and advances one level, e.g. 5 to 6.
        Play("touch Truck " + start);
        Assert.True(Find(cargo).activeSelf);
        Play("touch Truck " + end, "wait 0.1");
        Assert.False(Find(cargo).activeSelf);
        Assert.Equal(level + 1, CurrentLevel);
    }

    [Fact]
    public void PlotTakesThePloughedTextureOnlyAtThePloughingStage()
    {
        Farm(1);
        // At level 1 Plow leaves the grass; after mission one, at level 2, it ploughs.
        Play("touch Plot1 Plow");
        Assert.Equal("grass", TextureOf("Plot1"));
        Play("touch Tractor PointLevel1 3", "wait 0.1", "touch Plot1 Plow");
        Assert.Equal("ploughed", TextureOf("Plot1"));
    }

    [Fact]
    public void CherriesAreTakenOnlyWhileTheBladesRun()
    {
        Farm(8);
        Assert.True(Find("Cherries").activeSelf);
        // The blades start off, so the cherries leave level 8 and Cherry_56 in place; switched on,
        // the same touch gives level 9.
        Play("touch Harvester Cherry 56", "wait 0.1");
        Assert.Equal(8, CurrentLevel);
        Assert.True(Find("Cherry_56").activeSelf);
        Play("click Header ChanngeSwitchBlade", "touch Harvester Cherry 56", "wait 0.1");
        Assert.Equal(9, CurrentLevel);
        Assert.Equal("Clean farm", Title);
    }

    [Fact]
    public void BriefingIsShownOnceAndLevelTenCongratulates()
    {
        // Farm returns the printed lines, so the briefing's ad shows as Farm(10) opens the farm;
        // after btnOK and a second's wait no further ad prints.
        Assert.Contains("ad: video shown", Farm(10));
        Assert.Equal("Congratulations", Title);
        Assert.Equal("After completing all missions, you have been able to become a real rancher. Well done!", Get<Text>("TextDialog").text);
        string later = Play("click UIManager btnOK", "wait 1");
        Assert.DoesNotContain("ad:", later);
        Assert.False(Find("Dialog").activeSelf);
    }

    [Fact]
    public void VehicleChangeMovesTheCameraAndShowsTheBladeButtonsOnlyForTheHarvester()
    {
        Farm(1);
        // ChangeCamera steps currentCar 1 to 2, the truck; within 0.1 s the camera sits on the
        // truck's position and that car's check point shows.
        Play("click GameManager ChangeCamera", "wait 0.1");
        Assert.Equal("Truck", Get<AutoCam>("MainCamera").target.name);
        Assert.Equal(Find("Truck").transform.position, Find("MainCamera").transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("currentCar"));
        Assert.True(Find("CheckPoint2").activeSelf && !Find("CheckPoint1").activeSelf && !Find("TurnBlade").activeSelf);
        // Car 3, the harvester, shows TurnBlade and RunBlade; one more step wraps to car 1, where
        // RunBlade is hidden again.
        Play("click GameManager ChangeCamera");
        Assert.Equal("Harvester", Get<AutoCam>("MainCamera").target.name);
        Assert.True(Find("TurnBlade").activeSelf && Find("RunBlade").activeSelf && Find("CheckPoint3").activeSelf);
        Play("click GameManager ChangeCamera");
        Assert.Equal(1, PlayerPrefs.GetInt("currentCar"));
        Assert.True(Find("CheckPoint1").activeSelf && !Find("RunBlade").activeSelf);
    }

    [Fact]
    public void ViewCameraTogglesBetweenTheViewPointAndTheVehicle()
    {
        Farm(1);
        Play("click GameManager TurnViewCamera");
        Assert.Equal("TractorView", Get<AutoCam>("MainCamera").target.name);
        Play("click GameManager TurnViewCamera");
        Assert.Equal("Tractor", Get<AutoCam>("MainCamera").target.name);
    }

    [Fact]
    public void GearReversesTheCurrentVehicleAndResets()
    {
        Farm(1);
        // ChangeGear acts on the current vehicle, here the truck, so the tractor keeps forward
        // gear 1 while the gear box shows reverse.
        Play("click GameManager ChangeCamera", "wait 0.1", "click Gear ChangeGear");
        Assert.Equal(-1, Get<CarUserControl>("Truck").gear);
        Assert.Equal(1, Get<CarUserControl>("Tractor").gear);
        Assert.Equal("gear_reverse", Get<Image>("GearBox").sprite.name);
        Play("click Gear ResetGear");
        Assert.Equal(1, Get<CarUserControl>("Truck").gear);
        Assert.Equal("gear_forward", Get<Image>("GearBox").sprite.name);
    }

    [Fact]
    public void DrivingButtonsDriveTheCurrentVehicle()
    {
        Farm(1);
        Transform tractor = Find("Tractor").transform;
        // Throttle moves the tractor 5 along z in 0.5 s, 10 per second; Brake then holds it for
        // the next 0.5 s.
        Play("click UIManager Throttle", "wait 0.5");
        Assert.Equal(5f, tractor.position.z, 2);
        Play("click UIManager Brake", "wait 0.5");
        Assert.Equal(5f, tractor.position.z, 2);
        // Turning right for 0.5 s gives a yaw of 22.5 degrees, 45 per second; turning left as long
        // brings it back to 0.
        Play("click UIManager UnBrake", "click UIManager TurnRight", "wait 0.5");
        Assert.Equal(22.5f, tractor.rotation.eulerAngles.y, 2);
        Play("click UIManager ReturnLeftRight", "click UIManager TurnLeft", "wait 0.5", "click UIManager UnThrottle");
        // After UnThrottle the tractor keeps its place over another half second.
        Vector3 stopped = tractor.position;
        Play("wait 0.5");
        // The stub's rounded eulerAngles lets a yaw a hair below zero read 0 rather than near 360.
        Assert.Equal(0f, tractor.rotation.eulerAngles.y, 2);
        Assert.Equal(stopped, tractor.position);
    }

    [Fact]
    public void HeaderSweepsBetweenItsEndsAndDustsOnlyDownWithBladesOn()
    {
        Farm(1);
        Transform header = Find("Header").transform;
        // After a second the header rests at its raised end, 310 degrees, that is -50;
        // ChangeSwitch sweeps it down to 355, that is -5.
        Play("wait 1");
        Assert.Equal(310f, header.localEulerAngles.x, 2);
        Play("click Header ChangeSwitch", "wait 1");
        Assert.Equal(355f, header.localEulerAngles.x, 2);
        Assert.False(Find("HeaderDust").activeSelf);
        // Dust needs the header down and the blades running; raising it again stops the dust
        // within 0.1 s.
        Play("click Header ChanngeSwitchBlade", "wait 0.1");
        Assert.True(Find("HeaderDust").activeSelf);
        Play("click Header ChangeSwitch", "wait 0.1");
        Assert.False(Find("HeaderDust").activeSelf);
    }

    [Fact]
    public void AttachmentMovesOneDegreeAFrameAndDustsOnlyWhenDown()
    {
        Farm(1);
        Transform plough = Find("Plough").transform;
        float before = plough.localEulerAngles.x;
        // 0.0167 s is about one frame, which turns the plough one degree.
        Play("wait 0.0167");
        Assert.Equal(before + 1, plough.localEulerAngles.x, 2);
        // It stops at its raised end, 50 degrees.
        Play("wait 1");
        Assert.Equal(50f, plough.localEulerAngles.x, 2);
        // Lowered for 0.25 s, about 15 frames, it goes from 50 to 35, with no dust until it
        // reaches 0.
        Play("click Plough ChangeSwitch", "wait 0.25");
        Assert.Equal(35f, plough.localEulerAngles.x, 2);
        Assert.False(Find("PloughDust").activeSelf);
        Play("wait 1");
        Assert.Equal(0f, plough.localEulerAngles.x, 2);
        Assert.True(Find("PloughDust").activeSelf);
    }

    [Fact]
    public void PauseStopsTheGameAndEitherButtonResumesIt()
    {
        Farm(1);
        Transform tractor = Find("Tractor").transform;
        // While paused, Throttle moves nothing: the tractor stays at z 0 and the pause image shows
        // resume.
        Play("click Pause changePause", "click UIManager Throttle", "wait 0.5");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("resume", Get<Image>("Pause").sprite.name);
        Assert.Equal(0f, tractor.position.z);
        // btnPause and changePause toggle the same pause: btnPause resumes, so the tractor covers
        // 5 in 0.5 s, then pauses again and changePause resumes.
        Play("click UIManager btnPause", "wait 0.5");
        Assert.Equal(5f, tractor.position.z, 2);
        Play("click UIManager btnPause", "click Pause changePause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("pause", Get<Image>("Pause").sprite.name);
    }

    [Fact]
    public void SoundButtonMutesAndUnmutes()
    {
        // Muting sets the listener volume to 0 and silences the click GetListApp plays.
        Play("wait 1", "click Volume ChangeVolume");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal("sound_off", Get<Image>("Volume").sprite.name);
        Assert.DoesNotContain("sound:", Play("click Menu GetListApp"));
        Play("click Volume ChangeVolume");
        Assert.Equal("sound_on", Get<Image>("Volume").sprite.name);
        Assert.Contains("sound: click", Play("click Menu GetListApp"));
    }

    [Fact]
    public void ClickSoundOutlivesTheSceneChangeForOneSecond()
    {
        Play("wait 1");
        // NewGame's click plays on an object that outlives the move into the farm: present at 0.5
        // s, gone by 1.1 s.
        Assert.Contains("sound: click", Play("click Menu NewGame", "wait 0.5"));
        Assert.NotNull(Find("New Game Object").GetComponent<AudioSource>());
        Play("wait 0.6");
        Assert.Null(Find("New Game Object"));
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Play("wait 1");
        // Both menu buttons open one store page and both farm buttons another, so each page is
        // counted twice.
        string menu = Play("click Menu GetListApp", "click Menu Rate");
        Farm(1);
        string farm = Play("click UIManager clickWebsite", "click UIManager clickMoreGame");
        Assert.Equal(2, menu.Split('\n').Count(l => l == "open URL: https://play.google.com/store/apps/developer?id=TorraBex"));
        Assert.Equal(2, farm.Split('\n').Count(l => l == "open URL: https://play.google.com/store/apps/developer?id=SampleGameStudio&hl=en"));
    }

    /// <summary>
    /// Each row is a button and the scene it loads; clickHowToPlay asks for scene 7, which is not
    /// in the build, so the farm, scene 1, stays loaded.
    /// </summary>
    [Theory]
    [InlineData("btnExit", 2)]
    [InlineData("btnMainMenu", 0)]
    [InlineData("btnBack", 0)]
    [InlineData("btnTryAgain", 1)]
    [InlineData("btnOKdialogCompleted", 2)]
    [InlineData("clickPlayNow", 1)]
    [InlineData("clickHowToPlay", 1)]
    public void SceneButtonsLoadTheirScene(string button, int scene)
    {
        Farm(1);
        string shown = Play("click UIManager " + button);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Contains(button == "clickHowToPlay" ? "scene 7 is not in the build" : "scene " + scene + " loaded", shown);
    }

    [Fact]
    public void DialogButtonsOpenAndCloseTheirDialogs()
    {
        Farm(1);
        // btnOK closes the briefing and TapToContinue the info dialog, also setting
        // UIManager.M_Start; btnBuy then opens the buy dialog.
        Play("click UIManager btnOK", "click UIManager TapToContinue", "click UIManager btnBuy");
        Assert.False(Find("Dialog").activeSelf);
        Assert.False(Find("DialogInforGame").activeSelf);
        Assert.True(UIManager.M_Start);
        Assert.True(Find("BuyDialog").activeSelf);
        // btnNo closes it; the colour and upgrade buttons each show their group and hide the
        // other.
        Play("click UIManager btnNo", "click UIManager btnChooseColor");
        Assert.False(Find("BuyDialog").activeSelf);
        Assert.True(Find("ColorGroup").activeSelf && !Find("UpgradeGroup").activeSelf);
        Play("click UIManager btnUpgrade");
        Assert.True(Find("UpgradeGroup").activeSelf && !Find("ColorGroup").activeSelf);
    }

    [Fact]
    public void WheelsAndFollowersTrackTheirTargetsAndTheStartRotationIsKept()
    {
        Farm(1);
        Play("click UIManager Throttle", "click UIManager TurnLeft", "wait 0.5", "click GameManager ChangeCamera", "wait 0.1", "click UIManager Throttle", "wait 0.5");
        // Each wheel mesh follows its collider's position, and the truck's shadow keeps the
        // truck's x and z at a height of -1.
        Assert.Equal(Find("WheelCollider").transform.position, Find("WheelMesh").transform.position);
        Vector3 truck = Find("Truck").transform.position, shadow = Find("TruckShadow").transform.position;
        Assert.Equal(new Vector3(truck.x, -1, truck.z), shadow);
        // Rotating the windmill by 45 degrees leaves its ReturnQuaternion target at a yaw of 30.
        Find("Windmill").transform.Rotate(0, 45, 0);
        Assert.Equal(30f, Get<ReturnQuaternion>("Windmill").TargetRotation.eulerAngles.y, 2);
    }
}
