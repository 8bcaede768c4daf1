using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The social area (chat, broadcasts, family, team), through the hotfix copy the tests reference.
[Collection("Game")]
public class SocialTests
{
    // job: a broadcast scrolls across its mask as many times as it is told, then hands on to the next
    [Fact]
    public void BroadcastScrollsItsCountThenCallsBack()
    {
        var mask = new GameObject("Mask", typeof(RectTransform));
        mask.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 30);
        var message = new GameObject("Message", typeof(RectTransform));
        message.transform.SetParent(mask.transform, false);
        message.GetComponent<RectTransform>().sizeDelta = new Vector2(50, 30);
        var text = message.AddComponent<LinkImageText>();
        var move = message.AddComponent<TextMove>();
        int over = 0;

        move.InitTextMove(new BroadcastMsg("GM", "维护通知", 0, 2, 0), mask.GetComponent<RectTransform>(), () => over++, text);
        Assert.Equal("GM：维护通知", text.text);
        Assert.Equal(120f, message.GetComponent<RectTransform>().anchoredPosition.x);

        // one pass is 170 px at 50 px/s: 3.4 s
        EngineLoop.RunFrames(30 * 5);
        Assert.Equal(0, over);
        EngineLoop.RunFrames(30 * 3);
        Assert.Equal(1, over);
        EngineLoop.RunFrames(30 * 4);
        Assert.Equal(1, over);
        Object.Destroy(mask);
    }

    // the word filter masks a listed word, also with one character between its letters, and no wider gap
    [Fact]
    public void WordFilterMasksListedWordsWithinTheFilterDepth()
    {
        var saved = WordFilter.s_filters;
        WordFilter.s_filters = new[] { "坏蛋", "abc" };
        try
        {
            Assert.True(WordFilter.filter("你是坏蛋吗", out string r));
            Assert.Equal("你是**吗", r);
            Assert.True(WordFilter.filter("坏x蛋", out r));
            Assert.Equal("***", r);
            Assert.False(WordFilter.filter("坏xx蛋", out r));
            Assert.Equal("坏xx蛋", r);
            Assert.True(WordFilter.filter("ABC abc", out r));
            Assert.Equal("*** ***", r);
            Assert.True(WordFilter.filter("  坏蛋  ", out r, check_only: true));
            Assert.False(WordFilter.filter("", out r));
        }
        finally
        {
            WordFilter.s_filters = saved;
        }
    }
}
