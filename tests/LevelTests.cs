/*
 * Tests for a level as it is played. Each test opens a level scene through Level(mode, level),
 * starts it with Play() and fires with Shoot. It then reads the labels, widget scales, prefs and
 * log that show how arcade, timer-attack and practice play go. Engine.Run advances game time so
 * that tweens and delays can finish before the checks.
 */
using System.Linq;
using OBJECTS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Each read makes a new empty object that is neither apple nor character, so a shot at it
	/// counts as a miss.
	/// </summary>
	static GameObject Wall
	{
		get { return new GameObject("Wall"); }
	}

	[Fact]
	public void ArcadeLevelIsPlayedToItsEnd()
	{
		// "11000" unlocks the first two bows and SelectedBow 2 picks the second one. This is why
		// only Bows[1] is active.
		PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "11000");
		PlayerPrefs.SetInt(MyGamePrefs.SelectedBow, 2);
		GameManager game = Level(1, 4);
		LevelManager level = LevelManager.myScript;
		Engine.Run(1.2f);
		Assert.Equal(new[] { "Level 4", "Arrow : 5", "Target : 3" }, new[] { game.Text_LevelC.text, game.Text_ArrowC.text, game.Text_TargetC.text });
		Assert.Equal(1, Scale(game.PopUp_LevelTarget));
		// LevelPos_Arcade is indexed from 0, so level 4 puts the player at entry 3.
		Assert.Equal(level.LevelPos_Arcade[3].transform.position, game.PlayerObj.transform.position);
		Assert.Equal(new[] { false, true, false, false, false }, game.Bows.Select(bow => bow.activeSelf));

		Play();
		Assert.True(level.Panel_ArrowCount.activeSelf && level.Panel_Target.activeSelf && level.Levels_Arcade[3].activeSelf);
		Assert.False(level.Panel_Timer.activeSelf || level.Panel_Distace.activeSelf);
		GameObject[] apples = LevelApples.myScript.Apples;
		Shoot(Wall);
		// A miss uses one arrow (5 to 4) and hits no target (0 of 3).
		Assert.Equal("Arrows : 4 Target : 0 / 3", level.Text_ArrowCount.text + " " + level.Text_TargetCount.text);
		Shoot(apples[0]);
		Shoot(apples[1]);
		Assert.Equal("Arrows : 2 Target : 2 / 3", level.Text_ArrowCount.text + " " + level.Text_TargetCount.text);
		Log();
		Shoot(apples[2]);
		Assert.Equal(5, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
		string log = Log();
		// Finishing level 4 unlocks achievements 1, 2 and 6 once each, and neither 3 nor 7.
		// Unlocked levels become 5.
		Assert.Equal(new[] { 1, 1, 0, 1, 0 }, new[] { 1, 2, 3, 6, 7 }.Select(achievement => Count(log, "Play Games: achievement " + achievement + " unlocked")));
		Engine.Run(0.8f);
		// The score label is still empty 0.8 s after the last hit. It reads "Cash : 300" only 0.2
		// s later.
		Assert.Null(Tween_LC.myScript.Text_LevelScore.text);
		Engine.Run(0.2f);
		Assert.Equal("Cash : 300", Tween_LC.myScript.Text_LevelScore.text);
	}

	// Plays level 3 (three targets, five arrows) with the misses given; the stars shown.
	static int PlayLevel3(int misses)
	{
		Level(1, 3);
		Play();
		for (int i = 0; i < misses; i++)
			Shoot(Wall);
		foreach (GameObject apple in LevelApples.myScript.Apples)
			Shoot(apple);
		Engine.Run(5f);
		// Shown stars are the ones scaled fully in, at 1.
		return Tween_LC.myScript.im_Stars.Count(star => Scale(star.gameObject) == 1);
	}

	[Fact]
	public void LevelCompletePaysAndKeepsTheBestStars()
	{
		PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 1000);
		// One miss earns 2 stars and pays 250, so 1000 + 250 = 1250 is saved. LevelStars is
		// indexed from 0, so level 3 is entry 2.
		Assert.Equal(2, PlayLevel3(1));
		Assert.Equal("Cash : 250", Tween_LC.myScript.Text_LevelScore.text);
		Assert.Equal("1250", Tween_LC.myScript.Text_CoinsTotal.text);
		Assert.Equal(1250, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[2]));
		// A 3-star run raises the saved stars to 3. A later 2-star run leaves 3, so the best
		// result is kept.
		Assert.Equal(3, PlayLevel3(0));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[2]));
		Assert.Equal(2, PlayLevel3(2));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.LevelStars[2]));
	}

	[Fact]
	public void ArrowsRunningOutAskForMoreThenFail()
	{
		Ads();
		GameManager game = Level(1, 1);
		Play();
		for (int i = 0; i < 3; i++)
			Shoot(Wall);
		// Level 1 has 4 arrows, so three misses and one more fire use them all. The fifth tap
		// fires nothing, and Arrows_Shooted stays 4.
		Fire();
		Fire();
		Assert.Equal(4, game.Arrows_Shooted);
		// The last arrow only lands here. A second later the arrow-video offer is shown, and a
		// shot while it is up fires nothing.
		Engine.Collide(ArrowStuck.myScript.gameObject, Wall);
		Engine.Run(1f);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_ArrowVideo));
		Shoot(LevelApples.myScript.Apples[0]);
		Assert.Equal(4, game.Arrows_Shooted);

		// The arrow video closes the offer and gives 5 arrows. One hit and four misses use them
		// up, and the offer comes back.
		BtnAct_AdsRelated.myScript.VideoReward_Arrows();
		Engine.Run(0.3f);
		Assert.Equal(0, Scale(Tween_LF.myScript.Panel_ArrowVideo));
		Assert.Equal("Arrows : 5", LevelManager.myScript.Text_ArrowCount.text);
		Shoot(LevelApples.myScript.Apples[0]);
		Assert.Equal(1, game.Target_Shooted);
		for (int i = 0; i < 4; i++)
			Shoot(Wall);
		Engine.Run(1f);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_ArrowVideo));

		// Declining leads to the fail panel with its sound, a screenshot for sharing and a
		// LevelFail analytics event.
		game.Call_LFDueToArrow();
		Engine.Run(3f);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_LF));
		Assert.Equal(0, Scale(Tween_LF.myScript.Panel_ArrowVideo));
		Assert.True(SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(ScreenCapture.myScript.ShareShot);
		Assert.Contains("Analytics: LevelFail", Log());
	}

	[Fact]
	public void HittingTheCharacterAsksToGoOnThenKillsIt()
	{
		Ads();
		// CharacterSelected 2 makes Characters[2] the one on the level.
		MyGamePrefs.CharacterSelected = 2;
		GameManager game = Level(1, 2);
		Play();
		GameObject character = LevelApples.myScript.Characters[2];
		Shoot(character);
		Engine.Run(1f);
		Assert.Contains(Engine.Objects, gameObject => gameObject.name == "BloodEffect(Clone)");
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_CharVideo));
		// Watching the video after a character hit lets play go on, so the game is no longer held
		// at the fail screen.
		BtnAct_AdsRelated.myScript.VideoReward_Char();
		Engine.Run(0.3f);
		Assert.False(Tween_LF.myScript.Is_HoldAtLF);

		Shoot(character);
		Engine.Run(1f);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_CharVideo));
		// Declining the second offer tips the character over to -90 degrees on x and drops every
		// apple. Each apple loses its parent and kinematic flag, and the game ends at the fail
		// state.
		game.Call_LFCharHit();
		Engine.Run(3.5f);
		Assert.Equal(-90, character.transform.localEulerAngles.x);
		Assert.All(LevelApples.myScript.Apples, apple => Assert.False(apple.GetComponent<Rigidbody>().isKinematic || apple.transform.parent != null));
		Assert.Equal(GameManager.GameState.AtLF, game.GameStateAt);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_LF));
	}

	[Fact]
	public void TimerAttackRunsAgainstTheClock()
	{
		Ads();
		GameManager game = Level(2, 1);
		Assert.Equal("Time : 00 : 30", game.Text_ArrowC.text);
		Play();
		Assert.True(LevelManager.myScript.Panel_Timer.activeSelf && !LevelManager.myScript.Panel_ArrowCount.activeSelf);
		Engine.Run(5f);
		// The level 1 clock starts at 30 s, so after 5 s it reads 25. After 26 s more it stops at
		// 00 : 00 rather than going negative, and the time video is offered.
		Assert.Equal("00 : 25", TimerScript.myScript.Text_Timer.text);
		Engine.Run(26f);
		Assert.Equal("00 : 00", TimerScript.myScript.Text_Timer.text);
		Assert.Equal(1, Scale(Tween_LF.myScript.Panel_TimeVideo));
		Assert.True(TimerScript.myScript.Is_OnlyOnce);

		BtnAct_AdsRelated.myScript.VideoReward_Time();
		Engine.Run(1f);
		// 14 after 1 s means the video added 15 seconds to the empty clock.
		Assert.Equal("00 : 14", TimerScript.myScript.Text_Timer.text);
		Assert.Equal(0, Scale(Tween_LF.myScript.Panel_TimeVideo));
		foreach (GameObject apple in LevelApples.myScript.Apples)
			Shoot(apple);
		Engine.Run(3f);
		Assert.Equal(GameManager.GameState.AtLC, game.GameStateAt);
		// The clock stays at 14 after the level is complete.
		Assert.Equal("00 : 14", TimerScript.myScript.Text_Timer.text);
		Assert.Equal("Cash : 150", Tween_LC.myScript.Text_LevelScore.text);
	}

	[Fact]
	public void PracticeMovesTheTargetAfterEachHit()
	{
		GameManager game = Level(3);
		Engine.Run(1.2f);
		Assert.Equal(1, Scale(game.PopUp_Practice));
		Play();
		Assert.True(LevelManager.myScript.Panel_Distace.activeSelf && !LevelManager.myScript.Panel_ArrowCount.activeSelf);
		// Practice starts 10 away. Each hit destroys the apple, moves the target 5 further along z
		// from the player and gives it a new apple. After 6 hits the distance is 40 and 6 arrows
		// have been shot.
		Assert.Equal("Distance : 10", LevelManager.myScript.Text_Distance.text);
		for (int hit = 1; hit <= 6; hit++)
		{
			AppleEffect apple = game.PracticeObj.GetComponentInChildren<AppleEffect>();
			Shoot(apple.gameObject);
			Engine.Run(2f);
			Assert.False(apple);
			Assert.Equal("Distance : " + (10 + 5 * hit), LevelManager.myScript.Text_Distance.text);
			Assert.Equal(game.PlayerObj.transform.position.z + 10 + 5 * hit, game.PracticeObj.transform.position.z);
			Assert.NotNull(game.PracticeObj.GetComponentInChildren<AppleEffect>());
		}
		Assert.Equal(6, game.Arrows_Shooted);
	}

	[Fact]
	public void PauseStopsTimeAndScenesGoThroughLoading()
	{
		GameManager game = Level(1, 1);
		Play();
		Shoot(Wall);
		Tween_Paused.myScript.Paused_In();
		Engine.Run(0.1f);
		// While paused, scaled time stands still. A touch made during the pause and released after
		// it fires nothing, so the count stays 1.
		Assert.Equal(0, Time.deltaTime);
		Engine.Touch(Vector3.zero);
		Tween_Paused.myScript.Paused_Out();
		Engine.Release();
		Engine.Run(0.1f);
		// Once play resumes, each engine step is 0.02 s again.
		Assert.Equal(0.02f, Time.deltaTime);
		Assert.Equal(1, game.Arrows_Shooted);

		Log();
		// Even with time stopped, LoadScene goes through the Loading scene to the level scene, and
		// the level comes back with a new GameManager.
		Time.timeScale = 0;
		game.LoadScene("this");
		Engine.Run(0.1f);
		Assert.Equal("LoadLevel: Loading\nLoadLevel: VillageTheme_Levels", string.Join("\n", Log().Split('\n').Where(line => line.StartsWith("LoadLevel"))));
		Assert.NotSame(game, GameManager.myScript);
		GameManager.myScript.LoadScene(Scenes.MainMenu);
		Engine.Run(0.1f);
		Assert.Equal(Scenes.MainMenu, Application.loadedLevelName);
		Assert.NotNull(MenuManager.myScript);
	}

	[Fact]
	public void AHitBreaksTheAppleWithItsEffects()
	{
		MyGamePrefs.CharacterSelected = 1;
		Level(1, 1);
		Play();
		LevelApples apples = LevelApples.myScript;
		Assert.True(apples.Characters[1].activeSelf && !apples.Characters[0].activeSelf);
		// Character 1 makes Char2Apples the active apple set.
		Assert.Same(apples.Char2Apples, apples.Apples);
		AppleEffect apple = apples.Apples[0].GetComponent<AppleEffect>();
		Shoot(apple.gameObject);
		Assert.False(apple.mg_Apple.activeSelf);
		Assert.True(apple.Apple2PeiceParent.activeSelf);
		// A hit hides the whole apple, shows its two halves, bursts 5 particles and pops a "+1"
		// sized to a 35th of the screen width.
		Assert.Equal(5, Engine.Objects.Single(gameObject => gameObject.name == "AppleBlast(Clone)").transform.GetChild(0).GetComponent<ParticleSystem>().particleCount);
		GUIText plusOne = Engine.Objects.Single(gameObject => gameObject.name == "TextUp(Clone)").GetComponent<GUIText>();
		Assert.Equal("+1", plusOne.text);
		Assert.Equal(Screen.width / 35, plusOne.fontSize);
		Engine.Run(1.1f);
		// The "+1" rises to 200 in 1.1 s and is gone 0.5 s later. The apple itself is destroyed
		// 0.5 s after that.
		Assert.Equal(200, plusOne.transform.localPosition.y);
		Engine.Run(0.5f);
		Assert.False(plusOne);
		Assert.True(apple);
		Engine.Run(0.5f);
		Assert.False(apple);

		Text_Up textUp = Text_Up.myScript;
		// TextUp starts the text opaque. After 1.2 s it shows "+5", has faded to 0 and has risen
		// to 0.055.
		textUp.TextUp(textUp.GetComponent<GUIText>(), 5);
		Assert.Equal(1, textUp.GetComponent<GUIText>().color.a);
		Engine.Run(1.2f);
		Assert.Equal("+5", textUp.GetComponent<GUIText>().text);
		Assert.Equal(0, textUp.GetComponent<GUIText>().color.a);
		Assert.Equal(0.055f, textUp.transform.localPosition.y, 4);
		// A null text is ignored and the shown value stays "+5".
		textUp.TextUp(null, 7);
		Assert.Equal("+5", textUp.GetComponent<GUIText>().text);
	}

	[Fact]
	public void SoundsAndScreenEffectsFollowTheLevel()
	{
		Level(1, 23, MyGamePrefs.Theme3Scene);
		SoundsManager sounds = SoundsManager.myScript;
		Assert.True(sounds.Sound_PlayBg.GetComponent<AudioSource>().isPlaying);
		// On a theme 3 level, the background music and ambient sound 2 play.
		Assert.Equal(new[] { false, false, true, false }, sounds.SoundsAmb.Select(sound => sound.GetComponent<AudioSource>().isPlaying));
		Tween_LC.myScript.LC_In();
		Assert.True(sounds.Sound_LC.GetComponent<AudioSource>().isPlaying);
		// Level complete stops both and plays its own sound. Level fail then stops the
		// level-complete sound.
		Assert.False(sounds.Sound_PlayBg.GetComponent<AudioSource>().isPlaying || sounds.SoundsAmb[2].GetComponent<AudioSource>().isPlaying);
		Tween_LF.myScript.LF_In();
		Assert.True(sounds.Sound_LF.GetComponent<AudioSource>().isPlaying);
		Assert.False(sounds.Sound_LC.GetComponent<AudioSource>().isPlaying);

		GameObject effects = new GameObject("Effects");
		// The object is inactive while its components are added, so their setup runs on activation
		// with the fields already set.
		effects.SetActive(false);
		Image image = effects.AddComponent<Image>();
		effects.AddComponent<ColorChange>().Is_Image = true;
		TextSizer sizer = effects.AddComponent<TextSizer>();
		sizer.Texts = new[] { effects.AddComponent<GUIText>() };
		effects.SetActive(true);
		Engine.Run(0.02f);
		// TextSizer sizes its texts to a 50th of the screen width, and ColorChange changes the
		// image color within 0.2 s.
		Assert.Equal(Screen.width / 50, sizer.Texts[0].fontSize);
		Color first = image.color;
		Engine.Run(0.2f);
		Assert.NotEqual(first, image.color);
	}
}
