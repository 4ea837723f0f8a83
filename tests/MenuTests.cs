/*
 * Checks the menu scene's game manager. The tests cover the launch music and counters, taps on the
 * falling demo balls, and the saved profile and renaming. They also cover skill points, help
 * windows, the sound toggle, ads, links and the rate prompt. PlayerPrefs outlast Scene.Build, so
 * rebuilding the scene stands in for a later launch of the app. Log captures what an action
 * writes, so ads, links and prompts are checked through their log text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LaunchPlaysMusicSavesTheLaunchAndCountsTapsOnDemoBalls()
	{
		Engine.Run(0.1f);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(game.openAduio, game.audio.clip);
		Assert.True(game.audio.isPlaying);
		// The first launch must store a launch count of 1.
		Assert.Equal(1, PlayerPrefs.GetInt("count"));

		// The test waits, with 30 as Until's limit, for a demo ball rising faster than 1. It then
		// aims the main camera at that ball so a tap at the screen centre lands on it.
		Assert.True(Until(() => Active("Basketballpre").Any(b => b.rigidbody.velocity.y > 1), 30));
		GameObject ball = Active("Basketballpre").First(b => b.rigidbody.velocity.y > 1);
		float before = ball.rigidbody.velocity.y;
		Camera.main.transform.LookAt(ball.transform);
		game.FingerGestures_OnFingerTap(0, new Vector2(Screen.width / 2, Screen.height / 2), 1);
		// A tap takes 5 off the ball's upward speed. The hit text appears after one Step, and the
		// static hitCount is back to 0 about 3 s later.
		Assert.Equal(before - 5, ball.rigidbody.velocity.y, 3);
		Engine.Step();
		Assert.Equal("1 hits!!", Text("hitTap"));
		Engine.Run(3.1f);
		Assert.Equal(0, startScript.hitCount);

		Scene.Build();
		Engine.Run(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("count"));
	}

	[Fact]
	public void TapsOutsideTheAttractScreenOrOffABallDoNotCount()
	{
		Engine.Run(0.1f);
		// With the camera turned toward an empty point, PickObject finds nothing at (400, 240),
		// and the tap counts no hit.
		Camera.main.transform.LookAt(new Vector3(100, 50, 100));
		game.FingerGestures_OnFingerTap(0, new Vector2(400, 240), 1);
		Assert.Equal(0, startScript.hitCount);
		Assert.Null(game.PickObject(new Vector2(400, 240)));
	}

	[Fact]
	public void ProfileIsSavedLoadedRenamedAndNamed()
	{
		Engine.Run(0.1f);
		game.sPoint = 7;
		game.preStatus.sliderValue = 0.3f;
		// The bracketed colour tags are stripped on submit, leaving only the plain name.
		game.titleName.text = "[ff0000]Kobe[-]";
		game.OnSubmit();
		Assert.Equal("Kobe", game.tName);
		// Saving on quit lets the rebuilt scene restore the name, skill points and slider, with
		// the launch count now 2.
		game.OnApplicationQuit();

		Scene.Build();
		game = Get<startScript>("gameManager");
		Engine.Run(0.1f);
		Assert.Equal("Kobe", game.tName);
		Assert.Equal(7, game.sPoint);
		Assert.Equal(0.3f, game.preStatus.sliderValue, 4);
		Assert.Equal(2, game.countGame);

		// Renaming sets the name and leaves countGame at 1.
		game.Rename("Magic");
		Assert.Equal("Magic", game.tName);
		Assert.Equal(1, game.countGame);
		// Prompt text is cut to maxText, an empty answer gives "Anonymous", and cancelling also
		// sets "Anonymous", replacing the name set just before.
		game.promptFinishedWithTextEvent(new string('x', game.maxText + 5));
		Assert.Equal(game.maxText, game.tName.Length);
		game.promptFinishedWithTextEvent("");
		Assert.Equal("Anonymous", game.tName);
		game.tName = "Bird";
		game.promptCancelledEvent();
		Assert.Equal("Anonymous", game.tName);
	}

	[Fact]
	public void SubmittedNamesAreStrippedCutAndMarkupOnlyIsIgnored()
	{
		Engine.Run(0.1f);
		game.tName = "Before";
		game.bgName.SetActive(true);
		// A title that is only markup leaves the old name and keeps bgName open. An over-long
		// title is cut to maxText, and bgName closes.
		game.titleName.text = "[00ff00][-]";
		game.OnSubmit();
		Assert.Equal("Before", game.tName);
		Assert.True(game.bgName.activeSelf);
		game.titleName.text = new string('y', game.maxText * 2);
		game.OnSubmit();
		Assert.Equal(game.maxText, game.tName.Length);
		Assert.False(game.bgName.activeSelf);
	}

	[Fact]
	public void SkillPointsAreSpentWithinTheBudget()
	{
		Engine.Run(0.1f);
		game.sPoint = 5;
		game.PointCheck();
		// Each add spends one of the 5 points for 0.1. Three precision adds and then three power
		// adds leave precision at 0.3 and power at 0.2, because the third power add finds no
		// points left.
		for (int i = 0; i < 3; i++) game.PreAdd();
		for (int i = 0; i < 3; i++) game.PowAdd();
		Assert.Equal(0.3f, game.preStatus.sliderValue, 4);
		Assert.Equal(0.2f, game.powStatus.sliderValue, 4);
		Assert.Equal("0/5", Text("pointText"));
		game.ConAdd();
		Assert.Equal(0, game.conStatus.sliderValue);
		// Minus steps stop at 0, and the freed points return to the budget. The remaining count is
		// 5 less the precision slider in tenths, rounded up.
		for (int i = 0; i < 5; i++) game.PowMinus();
		game.ConMinus();
		Assert.Equal(0, game.powStatus.sliderValue);
		Assert.Equal(0, game.conStatus.sliderValue);
		int left = 5 - (int)Mathf.Ceil(game.preStatus.sliderValue * 10);
		Assert.Equal(left + "/5", Text("pointText"));
		game.ConAdd();
		Assert.Equal(0.1f, game.conStatus.sliderValue, 4);

		startScript.mode = 4;
		// UpdateAbility copies the precision slider into the static accurate field in mode 4. In
		// mode 0, it stores its argument in con.
		game.UpdateAbility(1);
		Assert.Equal(game.preStatus.sliderValue, startScript.accurate);
		startScript.mode = 0;
		game.UpdateAbility(0.5f);
		Assert.Equal(0.5f, startScript.con);
	}

	[Fact]
	public void HelpAndInfoWindowsShowTheirTextAndAreRemembered()
	{
		Engine.Run(0.1f);
		game.helpPow();
		Assert.True(game.question.activeSelf);
		Assert.StartsWith("Power can improve", game.questionText.text);
		game.QuestionOff();
		Assert.False(game.question.activeSelf);
		game.helpPoint();
		game.helpPre();
		game.helpCon();
		game.ShopShow();
		game.SkillShow();
		game.Saving();
		// Opening each help or info panel must store its key as 1 in PlayerPrefs.
		foreach (string key in new[] { "helpInfo0", "helpInfo1", "helpInfo2", "helpInfo3", "helpShop", "helpSkill" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));

		game.StartCoroutine(game.ShowHelp("You have earned [ff0000]1[-] coin"));
		Assert.True(game.helpWin.activeSelf);
		// ShowHelp shows the text with a trailing space and hides the window within 12.1 s.
		Assert.Equal("You have earned [ff0000]1[-] coin ", game.helpText.text);
		Engine.Run(12.1f);
		Assert.False(game.helpWin.activeSelf);

		game.StartCoroutine(game.hint("first"));
		Engine.Run(2);
		// A second hint replaces the first one's text at once. The small info window is hidden 1.1
		// s later, 3.1 s after the first hint.
		game.StartCoroutine(game.hint("second", 5));
		Assert.Equal("second ", Text("hitTap"));
		Engine.Run(1.1f);
		Assert.False(game.smallInf.activeSelf);
	}

	[Fact]
	public void SoundCheckboxTurnsTheListenerOffAndOn()
	{
		Engine.Run(0.1f);
		game.OnActivate(false);
		Engine.Step();
		// The volume change only shows after a frame has run, so each toggle is followed by a
		// Step.
		Assert.Equal(0, AudioListener.volume);
		game.OnActivate(true);
		Engine.Step();
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void BannerWaitsAfterLeavingThroughAnAdAndIsRefreshed()
	{
		admob ads = Get<admob>("admob");
		Engine.Run(0.5f);
		Assert.True(AdMobAndroid.bannerShown);
		ads.leavingApplicationEvent();
		Assert.False(AdMobAndroid.bannerShown);
		// Leaving through an ad hides the banner, and ShowAD keeps it hidden while CheckTimeDiff
		// fails. DateTime ticks are 100 ns, so subtracting (maxAdTime + 1) * 10,000,000 stores a
		// time maxAdTime + 1 seconds ago. For example, a maxAdTime of 60 means 610,000,000 ticks.
		Assert.False(ads.CheckTimeDiff());
		ads.ShowAD();
		Assert.False(AdMobAndroid.bannerShown);
		PlayerPrefs.SetString("datetime", (System.DateTime.Now.Ticks - (ads.maxAdTime + 1) * 10000000).ToString());
		ads.ShowAD();
		Assert.True(AdMobAndroid.bannerShown);
		// Running 30 s with the banner up must log a refresh.
		Assert.Contains("AdMob refresh", Log(() => Engine.Run(30)));

		game.OffAD();
		Assert.False(AdMobAndroid.bannerShown);
		Assert.Contains("Video", Log(game.ShowsAD));
		Assert.True(AdMobAndroid.bannerShown);
		game.OffAD();
		Assert.Contains("Home", Log(game.ShowAD));
		Assert.True(AdMobAndroid.bannerShown);
	}

	[Fact]
	public void LinksAndFeedbackOpenTheirPages()
	{
		Engine.Run(0.1f);
		Assert.Contains("OpenURL https://twitter.com/", Log(game.Twritter));
		Assert.Contains("OpenURL https://www.facebook.com/", Log(game.Facebook));
		Assert.Contains("Feedback dialog", Log(game.feedBack));
	}

	[Fact]
	public void RatePromptComesOnTheFirstLaunchAndEveryThirdAfter()
	{
		// Each rebuild counts one launch in r_count. The review prompt is logged when the count
		// modulo 3 is 1, which is launches 1 and 4 of the 5.
		for (int launch = 1; launch <= 5; launch++)
		{
			string log = Log(() => { Scene.Build(); Engine.Run(0.1f); });
			Assert.Equal(launch, PlayerPrefs.GetInt("r_count"));
			Assert.Equal(launch % 3 == 1, log.Contains("Review prompt"));
		}
	}
}
