/*
 * Checks the game end to end. Each test gets a freshly built Host at 1080 by 1920, plays its moves
 * through host.Play, and reads back objects, sound slots and static flags. Task counts are read as
 * Done, the rise of the static OnTrigger.AllTaskCompleted since the test began, because that
 * counter outlives each test.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts keep static fields for the whole run, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, each on the example's own scene, played with the example's own moves.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new GameTests for each test, so every test starts with its own newly built
    /// scene.
    /// </summary>
    private readonly Host host = new Host(1080, 1920);
    private readonly int before = OnTrigger.AllTaskCompleted;

    private int Done
    {
        get { return OnTrigger.AllTaskCompleted - before; }
    }

    private void Play(params string[] moves)
    {
        foreach (string move in moves)
        {
            host.Play(move);
        }
    }

    private float Alpha(string name)
    {
        // The stub's SpriteRenderer starts at alpha 1, so a value below 1 means a script faded it.
        return host[name].GetComponent<SpriteRenderer>().color.a;
    }

    private bool Sounding(string slot)
    {
        // Finds the slot's source by its index in SoundSlots. The stub's isPlaying changes only on
        // Play and Stop.
        return host["SoundManager"].GetComponent<Soundmanager>().Sounds[Array.IndexOf(Host.SoundSlots, slot)].isPlaying;
    }

    [Fact]
    public void ScreenFitSetsAListedRatioAndLeavesAnOtherAsTheSceneHasIt()
    {
        foreach (string name in new[] { "background", "background 2" })
        {
            Assert.Equal(0.86445f, host[name].transform.localScale.x);
        }
        foreach (string name in new[] { "buttons", "buttons 2" })
        {
            Assert.Equal(0.7750005f, host[name].transform.localScale.x);
        }
        Assert.Equal(0.388938f, host["Tutorials"].transform.localPosition.x);

        var unlisted = new Host(1080, 2340);
        // A screen ratio that is not listed keeps the scale of 1 and the x of 0 that the scene was
        // built with.
        Assert.Equal(1f, unlisted["background"].transform.localScale.x);
        Assert.Equal(1f, unlisted["buttons"].transform.localScale.x);
        Assert.Equal(0f, unlisted["Tutorials"].transform.localPosition.x);

        Assert.Equal(0.9076725f, new Host(1000, 1708)["background"].transform.localScale.x);
    }

    [Fact]
    public void PickingUpShowsTheHintDragMovesTheToolAndPuttingDownResetsIt()
    {
        Vector3 tray = host["soap"].transform.position;
        GameObject hint = host["Tutorials/soap hint"];
        Play("down soap");
        Assert.True(hint.activeSelf);
        Assert.True(hint.transform.localScale.x < 1);
        Play("wait 0.2");
        Assert.Equal(Vector3.one, hint.transform.localScale);
        hint.SetActive(false);
        // Switching the hint off and on runs its OnEnable again at once, so the next check shows
        // it still reaches full scale after being re-enabled.
        hint.SetActive(true);
        Play("wait 0.2");
        Assert.Equal(Vector3.one, hint.transform.localScale);

        Play("drag 810 1440");
        // (810, 1440) is three quarters of the way across and up a 1080 by 1920 screen. The
        // scene's camera turns that into 0.5 × 2.8125 and 0.5 × 5 world units.
        Assert.Equal(new Vector3(1.40625f, 2.5f, 0), host["soap"].transform.position);

        Play("touch fungus", "wait 0.1", "up");
        Assert.Equal(tray, host["soap"].transform.position);
        Assert.False(hint.activeSelf);
        Assert.False(host["soap particles"].activeSelf);
        Assert.False(Sounding("bubble"));
    }

    [Fact]
    public void InjectionSnapsToTheMarkLocksThenReturnsAndCountsTheMarkOnce()
    {
        Vector3 tray = host["InjectionParent"].transform.position;
        Play("down InjectionParent", "touch m2");
        Assert.Equal(host["m2"].transform.position, host["InjectionParent"].transform.position);
        Assert.True(DragObject.stopmoving);
        // While the lock holds, picking up another tool leaves the held name unchanged.
        Play("down soap");
        Assert.Equal("InjectionParent", DragObject.ObjectName);

        Play("wait 1");
        Assert.Equal("injection 4", host["InjectionParent"].GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(tray, host["InjectionParent"].transform.position);
        Assert.False(DragObject.stopmoving);
        // This compares with ==, which the stub makes true for a destroyed object. Assert.Null
        // would check the plain reference, which is still held.
        Assert.True(host["m2"] == null);
        Assert.Equal(1, Done);
    }

    [Fact]
    public void PluckerHoldsThePinUntilAShakePullsIt()
    {
        Play("down pluckerParant", "touch pin 1");
        Assert.Equal(host["pin 1"].transform.position, host["pluckerParant"].transform.position);
        Assert.True(DragObject.stopmoving);
        Assert.True(host["phone"].activeSelf);

        GuiManager.shakeBoolRelease = false;
        Play("shake");
        Assert.True(host["pin 1"] == null);
        Assert.Equal(1, Done);
        Assert.True(GuiManager.shakeBoolRelease);
        Assert.False(DragObject.stopmoving);
        Assert.False(host["phone"].activeSelf);

        Play("shake");
        Assert.Equal(1, Done);
    }

    [Fact]
    public void ScrubberFadesTheCrackThenDestroysAndCountsItOnce()
    {
        Play("down scruber", "touch crack", "wait 0.5");
        Assert.True(Sounding("rub"));
        Assert.InRange(Alpha("crack"), 0.1f, 0.99f);
        // The crack is still fading here: it counts only once it is gone.
        Assert.Equal(0, Done);

        Play("wait 2.5");
        Assert.True(host["crack"] == null);
        Assert.Equal(1, Done);
    }

    [Fact]
    public void SoapFadesTheFungusWithoutCountingAndLeavesTheCrack()
    {
        Play("down soap", "drag 810 1440", "touch fungus", "wait 1");
        Assert.True(Sounding("bubble"));
        Assert.True(host["soap particles"].activeSelf);
        Assert.Equal(host["soap"].transform.position, host["soap particles"].transform.position);
        Assert.InRange(Alpha("fungus"), 0.01f, 0.2f);
        Assert.Equal(0, Done);

        // Soap leaves the crack at full alpha, and the bubble sound is off.
        Play("up", "down soap", "touch crack", "wait 0.5");
        Assert.Equal(1f, Alpha("crack"));
        Assert.False(Sounding("bubble"));
    }

    [Fact]
    public void WaterSprayFadesTheDirtWithoutCounting()
    {
        Play("down water-spray", "touch dirt", "wait 3");
        Assert.True(Sounding("water"));
        Assert.True(Alpha("dirt") < 0.1f);
        Assert.True(host["dirt"] != null);
        Assert.Equal(0, Done);
    }

    [Fact]
    public void EachCreamTreatsOnlyItsOwnColour()
    {
        // The orange tube leaves the red allergy spot alone. Below, it treats fungus b and shows
        // that spot's blue cream child.
        Play("down orange-tube", "touch allergy", "wait 0.1");
        Assert.False(host["allergy/cream"].activeSelf);
        Assert.Equal(0, Done);

        Play("up", "down orange-tube", "touch fungus b");
        Assert.True(host["fungus b/blue cream"].activeSelf);
        Assert.Equal(1, Done);
        Assert.True(Sounding("cream"));
        Play("wait 3");
        Assert.True(host["fungus b"] == null);

        Play("up", "down blue-tube", "touch fungus b2", "wait 0.1");
        Assert.False(host["fungus b2/blue cream"].activeSelf);
        Play("touch allergy");
        Assert.True(host["allergy/cream"].activeSelf);
        Assert.Equal(2, Done);
    }

    [Fact]
    public void BandageCoversTheCutOnceAndSlidesBackBeforeTheLockLifts()
    {
        Vector3 tray = host["bandaid"].transform.position;
        Play("down bandaid", "drag 600 700", "touch cut 2");
        Assert.True(host["cut 2/bandaid"].activeSelf);
        // With the collider off, the second touch below adds nothing.
        Assert.False(host["cut 2"].GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal(1, Done);
        Play("touch cut 2");
        Assert.Equal(1, Done);

        // The tool is back on the tray by 0.5 s, but the lock lasts until the further 0.6 s has
        // passed.
        Play("wait 0.5");
        Assert.Equal(tray, host["bandaid"].transform.position);
        Assert.True(DragObject.stopmoving);
        Play("wait 0.6");
        Assert.False(DragObject.stopmoving);
    }

    [Fact]
    public void AnimationsRockTheFungusBobThePhoneAndShrinkOneStep()
    {
        Play("down pluckerParant", "touch pin 2");
        Transform fungus = host["fungus"].transform, phone = host["phone"].transform;
        // low and high start at the phone's built y of 3.
        float peak = 0, afterPeak = 1, low = 3, high = 3;
        for (int frame = 0; frame < 240; frame++)
        {
            Play("wait 0.02");
            float z = fungus.localRotation.z;
            // afterPeak restarts at each new highest z and then keeps the lowest z seen since. A
            // small final value therefore shows the rock came back down after its top.
            afterPeak = z > peak ? z : Math.Min(afterPeak, z);
            peak = Math.Max(peak, z);
            low = Math.Min(low, phone.position.y);
            high = Math.Max(high, phone.position.y);
        }
        Assert.InRange(peak, 0.18f, 0.2f);
        Assert.True(afterPeak < 0.06f);
        Assert.InRange(low, 1.8f, 2f);
        Assert.InRange(high, 4f, 4.2f);

        host["dirt"].AddComponent<ObjectScaleAnimation>().LerpScale(1);
        // One direct call, outside any frame, shrinks x and z by one step of Time.deltaTime (1/60)
        // and leaves y at 1.
        Assert.Equal(new Vector3(1 - Time.deltaTime, 1, 1 - Time.deltaTime), host["dirt"].transform.localScale);
    }

    [Fact]
    public void ASecondCreamDestroysTheFirstStillFadingTarget()
    {
        Play("down orange-tube", "touch fungus b", "wait 0.2", "touch fungus b2");
        // By the time the second touch has played, the first target, still fading, is destroyed
        // and both count.
        Assert.True(host["fungus b"] == null);
        Assert.Equal(2, Done);
    }
}
