using System;
using System.Collections;
using UnityEngine;
using Xunit;

// Activities, missions and rankings (issue 14): mission condition checks through MissionCondition as written.
[Collection("Game")]
public class ActivityTests
{
    private static IEnumerator Countdown(int[] left)
    {
        while (left[0] > 0)
        {
            yield return null;
            left[0]--;
        }
    }

    [Fact]
    public void CountDowns_EndOnTime_AndAKeyRunsOnlyOne()
    {
        var a = new[] { 3 };
        var b = new[] { 3 };
        var c = new[] { 3 };
        CountDownManager.instance.StartCoroutineDic(Countdown(a), "actTestA");
        CountDownManager.instance.StartCoroutineDic(Countdown(b), "actTestB");
        for (int i = 0; i < 2; i++) EngineLoop.RunFrame();
        CountDownManager.instance.StopCoroutineDic("actTestB");
        CountDownManager.instance.StartCoroutineDic(Countdown(c), "actTestA"); // same key: replaces a
        int aLeft = a[0], bLeft = b[0];
        for (int i = 0; i < 6; i++) EngineLoop.RunFrame();
        Assert.Equal(aLeft, a[0]);
        Assert.Equal(bLeft, b[0]);
        Assert.True(aLeft > 0);
        Assert.Equal(0, c[0]);
    }

    [Fact]
    public void MissionEndCondition_FollowsTheRegisteredVariable()
    {
        int level = 5;
        MissionCondition.RegisterVariable("actTestLevel", () => level);
        var mission = new MissionCondition();
        Assert.False(mission.EvaluateEndCondition()); // no end condition: never met
        mission.SetEndCondition("actTestLevel >= 10");
        Assert.True(mission.HasEndCondition);
        Assert.False(mission.EvaluateEndCondition());
        level = 10;
        Assert.True(mission.EvaluateEndCondition());
    }

    [Fact]
    public void MissionStartConditions_EachByIndex_WithFunctionsAndBadInput()
    {
        int gold = 50;
        MissionCondition.RegisterVariable("actTestGold", () => gold);
        MissionCondition.RegisterFunction("actTestHas", new Func<int, bool>(id => id == 7));
        var mission = new MissionCondition();
        mission.AddStartCondition("actTestGold > 100");
        mission.AddStartCondition("actTestHas(7)");
        mission.AddStartCondition("actTestGold >");   // does not compile: left out
        mission.AddStartCondition("");
        Assert.True(mission.HasStartCondition);
        Assert.False(mission.EvaluateStartCondition(0));
        Assert.True(mission.EvaluateStartCondition(1));
        Assert.False(mission.EvaluateStartCondition(2)); // only two conditions were kept
        Assert.False(mission.EvaluateStartCondition(-1));
        gold = 200;
        Assert.True(mission.EvaluateStartCondition(0));
        mission.ClearConditions();
        Assert.False(mission.HasStartCondition);
    }
}
