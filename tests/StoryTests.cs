/*
 * The opening story is checked as a camera that steps through environments on ChangePosition
 * messages and ends on the menu. The Music pref decides whether typed story text plays its click,
 * seen in the captured output.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest {
	[Fact]
	public void StorySteps_ThenMenu_EscapeQuits () {
		Play("send Camera ChangePosition");
		Assert.True(Active("Env_2"));
		Assert.False(Active("Env_1"));
		Assert.Equal(new Vector3(20, 1, -10), Find("Camera").transform.position);
		Assert.Equal(new Vector3(0, 30, 0), Find("Camera").transform.eulerAngles);
		Assert.False(Active("Controls"));

		// After the third step the menu controls show and the Skip button and the story's last
		// picture and text are hidden.
		Play("send Camera ChangePosition", "send Camera ChangePosition");
		Assert.True(Active("Env_3"));
		Assert.True(Active("Controls"));
		Assert.False(Active("Skip"));
		Assert.False(Find("story_3").GetComponent<GUITexture>().enabled);
		Assert.False(Find("Text_3").GetComponent<GUIText>().enabled);

		Play("key Escape");
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void WithoutStory_MenuShowsAtOnce () {
		GameStarter.showStory = false;
		Play("load Story");
		Assert.True(Active("Controls"));
		Assert.False(Active("Skip"));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, false)]
	public void StoryText_IsTyped_ClickingWhileMusicIsZero (int music, bool clicks) {
		// Half a second into typing, the text is a 2 to 5 character prefix of "Hold the border.".
		string printed = Play("pref Music " + music, "send Camera ChangePosition", "send Camera ChangePosition", "wait 0.5");
		string typed = Find("Text_3").GetComponent<GUIText>().text;
		Assert.StartsWith(typed, "Hold the border.");
		Assert.InRange(typed.Length, 2, 5);
		Assert.Equal(clicks, printed.Contains("Text_3 plays type_click"));
	}
}
