/*
 * Checks three parts of the farm's UIManager from a fresh save: saving the level for Continue, the
 * showroom's car swap and a car colour that lasts through a reload. Each test enters the farm with
 * Farm and reads PlayerPrefs, the title, transforms, active flags or material colours.
 */
using UnityEngine;
using Xunit;

/// <summary>Save, the showroom and the car colours of the farm's UIManager.</summary>
public class UIManagerTests : Game
{
    [Fact]
    public void SaveLetsContinueResumeAtTheCurrentLevel()
    {
        Farm(9);
        // Finishing level 9 gives level 10 but leaves CurrentSave at 1, so btnSave is what lets
        // Continue resume at 10.
        Play("touch Tractor CountPlow2 56", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentSave"));
        Play("click UIManager btnSave", "click UIManager btnExit", "wait 0.1", "click Menu Continue", "wait 0.1");
        Assert.Equal(10, CurrentLevel);
        Assert.Equal("Congratulations", Title);
    }

    [Fact]
    public void NextAndPreviousCarBringTheNewCarToTheViewPointAndHideTheOneLeft()
    {
        Farm(1);
        Vector3 viewPoint = Find("ShowroomPoint").transform.position;
        // Within 0.1 s the next car stands at the view point and the one left has moved off to its
        // left; it is hidden by 0.6 s.
        Play("click UIManager btnNextCar", "wait 0.1");
        Assert.True(Find("ShowroomCar1").activeSelf);
        Assert.Equal(viewPoint, Find("ShowroomCar1").transform.position);
        Assert.True(Find("ShowroomCar0").transform.position.x < viewPoint.x);
        Play("wait 0.5");
        Assert.False(Find("ShowroomCar0").activeSelf);
        // btnPreviousCar brings car 0 back the same way and hides car 1.
        Play("click UIManager btnPreviousCar", "wait 0.6");
        Assert.Equal(viewPoint, Find("ShowroomCar0").transform.position);
        Assert.True(Find("ShowroomCar0").activeSelf && !Find("ShowroomCar1").activeSelf);
    }

    [Fact]
    public void ChosenColourShowsOnItsCarAndStaysAfterTheFarmIsLoadedAgain()
    {
        Farm(1);
        // The red chosen for car 1 is still on it after clickPlayNow reloads the farm, while car 0
        // stays white.
        Play("click UIManager btnNextCar", "click UIManager RedClick", "click UIManager clickPlayNow", "wait 0.1");
        Assert.Equal(Color.red, Get<MeshRenderer>("ShowroomCar1Body").material.color);
        Assert.Equal(Color.white, Get<MeshRenderer>("ShowroomCar0Body").material.color);
    }
}
