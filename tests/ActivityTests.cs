using System;
using Xunit;

// Activities, missions and rankings (issue 14): mission condition checks through MissionCondition as written.
public class ActivityTests
{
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
