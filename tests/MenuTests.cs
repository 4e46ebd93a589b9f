/*
 * Tests for the menus. Each test opens the main menu, or the character selection scene, and
 * presses buttons or runs panel tweens. It then checks scales and positions after Engine.Run, the
 * saved prefs and the scene loaded. The last test runs the program's entry point and reads its
 * "==" log lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static LevelDetailsManager LevelButton(int level)
	{
		// Level buttons sit ten to a theme page. Level 13 gives page (13-1)/10 = 1 and child
		// (13-1)%10 = 2.
		return ThemeSelManager.myScript.ThemeLevels[(level - 1) / 10].transform.GetChild((level - 1) % 10).GetComponent<LevelDetailsManager>();
	}

	[Fact]
	public void MainMenuComesInWithTheCoinsAndAsksBeforeQuitting()
	{
		PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 250);
		Open(Scenes.MainMenu);
		Engine.Run(2.5f);
		Tween_Menu menu = Tween_Menu.myScript;
		GameObject[] scaled = { menu.Tittle, menu.Panel_Coins, menu.Btn_Play, menu.Btn_Lb, menu.Btn_Ach, menu.Btn_Sign };
		GameObject[] moved = { menu.Btn_Set, menu.Btn_Store, menu.Btn_Mg };
		// After 2.5 s the scaled widgets are fully in and the moved buttons rest at y -318.
		Assert.All(scaled, widget => Assert.Equal(1, Scale(widget)));
		Assert.All(moved, widget => Assert.Equal(-318, widget.transform.localPosition.y));
		Assert.Equal("250", MenuManager.myScript.Text_TotalCoins.text);
		AdsManager.Instance.AddCoins(100);
		Assert.Equal("350", MenuManager.myScript.Text_TotalCoins.text);
		// Sign-in happens on the first menu opening only, not on the second.
		Assert.Equal(1, Count(Log(), "Play Games: sign in"));
		Open(Scenes.MainMenu);
		Engine.Run(2.5f);
		Assert.Equal("350", MenuManager.myScript.Text_TotalCoins.text);
		Assert.Equal(0, Count(Log(), "Play Games: sign in"));

		// Escape asks before quitting. "no" keeps the game open and "yes" quits.
		Engine.PressKey(KeyCode.Escape);
		Engine.Run(0.02f);
		Assert.Contains("Dialog: Do you want to quit? [Yes] [No]", Log());
		CaltaVoLibHandler.Instance.Answer("no");
		Assert.DoesNotContain("Application.Quit", Log());
		Engine.PressKey(KeyCode.Escape);
		Engine.Run(0.02f);
		CaltaVoLibHandler.Instance.Answer("yes");
		Assert.Contains("Application.Quit", Log());

		// Menu_Out scales its widgets to 0, drops the buttons to y -1500 and plays the button
		// sound.
		Tween_Menu.myScript.Menu_Out();
		Engine.Run(1f);
		menu = Tween_Menu.myScript;
		Assert.All(new[] { menu.Tittle, menu.Panel_Coins, menu.Btn_Play, menu.Btn_Lb, menu.Btn_Ach, menu.Btn_Sign }, widget => Assert.Equal(0, Scale(widget)));
		Assert.All(new[] { menu.Btn_Set, menu.Btn_Store, menu.Btn_Mg }, widget => Assert.Equal(-1500, widget.transform.localPosition.y));
		Assert.True(SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ModesAreSavedAndLeadOn()
	{
		Open(Scenes.MainMenu);
		Tween_GameMode modes = Tween_GameMode.myScript;
		modes.GameMode_In();
		Engine.Run(3.5f);
		Assert.All(modes.Packs.Append(modes.Panel_Pack).Append(modes.Btn_Close), widget => Assert.Equal(1, Scale(widget)));
		// Choosing a mode saves it. Mode 2 also brings in the theme-selection buttons.
		MenuManager.myScript.Btn_Mode(2);
		Engine.Run(2f);
		Assert.Equal(2, PlayerPrefs.GetInt(MyGamePrefs.SelectedMode));
		Assert.All(Tween_TS.myScript.Btn_Obj, widget => Assert.Equal(1, Scale(widget)));
		MenuManager.myScript.Btn_Mode(1);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedMode));

		Tween_Menu.myScript.Menu_Out();
		Engine.Run(1f);
		modes.GameMode_Out();
		Engine.Run(2.5f);
		Assert.All(modes.Packs.Append(modes.Panel_Pack).Append(modes.Btn_Close), widget => Assert.Equal(0, Scale(widget)));
		Assert.Equal(1, Scale(Tween_Menu.myScript.Btn_Play));

		// Practice, mode 3, skips theme selection and loads the character selection scene through
		// Loading.
		MenuManager.myScript.Btn_Mode(3);
		Engine.Run(0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.SelectedMode));
		Assert.Equal(MyGamePrefs.CharacterSelectionTheme, Application.loadedLevelName);
		Assert.Contains("LoadLevel: Loading", Log());
	}

	[Fact]
	public void ThemesOpenWithTheirFirstLevel()
	{
		Open(Scenes.MainMenu);
		ThemeSelManager themes = ThemeSelManager.myScript;
		Tween_TS screen = Tween_TS.myScript;
		screen.TS_In();
		Engine.Run(0.6f);
		// Prev on the first theme stays on Village. Four Next presses from there stop at theme 4,
		// Night, and only its level page is shown.
		themes.Btn_Prev();
		Assert.Equal("Village", themes.Text_ThemeName.text);
		Assert.Equal(new[] { true, false, false, false }, new[] { screen.Btn_Select1, screen.Btn_Select2, screen.Btn_Select3, screen.Btn_Select4 }.Select(marker => marker.activeSelf));
		for (int i = 0; i < 4; i++)
			themes.Btn_Next();
		Assert.Equal(4, themes.CurrentThemeCount);
		Assert.Equal("Night", themes.Text_ThemeName.text);
		Assert.Equal(new[] { false, false, false, true }, new[] { screen.Btn_Select1, screen.Btn_Select2, screen.Btn_Select3, screen.Btn_Select4 }.Select(marker => marker.activeSelf));
		Assert.Equal(new[] { false, false, false, true }, themes.ThemeLevels.Select(levels => levels.activeSelf));

		themes.Btn_Prev();
		themes.Btn_Prev();
		// Theme 2 does not open while its first level, 11, is locked. It opens once 11 levels are
		// unlocked, and its level buttons scale in and out with the panel.
		themes.Btn_SelectTheme();
		Engine.Run(2f);
		Assert.Equal(0, Scale(Tween_LS1.myScript.Panel_LS1));
		PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 11);
		themes.Btn_SelectTheme();
		Engine.Run(1f);
		Assert.Equal(1, Scale(Tween_LS1.myScript.Panel_LS1));
		Assert.All(AllowBtnsPresent.Instance.Btns, button => Assert.Equal(1, Scale(button)));
		Tween_LS1.myScript.LS1_Out();
		Engine.Run(1f);
		Assert.All(AllowBtnsPresent.Instance.Btns, button => Assert.Equal(0, Scale(button)));
	}

	[Fact]
	public void LevelListShowsLocksStarsAndItsPage()
	{
		PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 14);
		// LevelStars is indexed from 0, so entry 12 holds level 13's stars. 2 stars light the
		// first two star images.
		PlayerPrefs.SetInt(MyGamePrefs.LevelStars[12], 2);
		Open(Scenes.MainMenu);
		LevelDetailsManager open = LevelButton(13), locked = LevelButton(15);
		Assert.Equal(new[] { "Level 13", "Arrows: 5", "Targets: 3", "Play" }, new[] { open.Text_LevelNo.text, open.Text_ArrowC.text, open.Text_TargetC.text, open.Text_BtnPlay.text });
		Assert.Equal(new[] { true, true, false }, open.Stars.Select(star => star.activeSelf));
		Assert.Equal(ThemeSelManager.myScript.UnlockedLevelColor, open.Text_BtnPlay.color);
		// A level past the unlocked 14 shows "Locked" in black with a grey sprite and a disabled
		// button.
		Assert.Equal("Locked", locked.Text_BtnPlay.text);
		Assert.Equal(Color.black, locked.Text_BtnPlay.color);
		Assert.False(locked.BtnPlay.GetComponent<Button>().enabled);
		Assert.Same(locked.BtnPlayGrey, locked.BtnPlay.GetComponent<Image>().sprite);

		// Going on from a locked level does nothing. Going on from level 13 saves it as the
		// selected level and brings the play button in.
		locked.NextTo_Upgrade();
		Engine.Run(2f);
		Assert.Equal(0, Scale(Tween_Upgrade.myScript.PlayBtn));
		open.NextTo_Upgrade();
		Tween_LS1.myScript.LS1_In();
		Engine.Run(2.5f);
		Assert.Equal(13, PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
		Assert.Equal(1, Scale(Tween_Upgrade.myScript.PlayBtn));
		Assert.Equal(0, Tween_Upgrade.myScript.PanelLevels.transform.localPosition.y);
		Assert.Equal(3 / 9f, Tween_Upgrade.myScript.levelsScrollbar.value, 4);
		Assert.Equal(3 / 9f, Tween_LS1.myScript.levelsScrollbar.value, 4);
	}

	[Fact]
	public void BowScreenSelectsAndUnlocksBows()
	{
		PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, 900);
		Open(Scenes.MainMenu);
		UpgradeManager bows = UpgradeManager.myScript;
		Assert.Equal("900", bows.Text_TotalCoins.text);
		Assert.Equal("10000", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		// Bow buttons are counted from 0. Button 2 unlocks the third flag, giving "10100", and
		// selects bow 3.
		bows.Btn_Bow(2);
		Assert.Equal("10100", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		Assert.Equal(3, PlayerPrefs.GetInt(MyGamePrefs.SelectedBow));
		bows.Btn_Bow(0);
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedBow));
		UnityVideoHandler.Instance.NoVideo = AdmobHandler.Instance.NoVideo = VungleAdsHandler.Instance.NoVideo = true;
		// With no video from any network, button 4 unlocks nothing and keeps bow 1.
		bows.Btn_Bow(4);
		Assert.Equal("10100", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.SelectedBow));
		bows.Btn_Play();
		Engine.Run(0.1f);
		Assert.Equal(MyGamePrefs.CharacterSelectionTheme, Application.loadedLevelName);
	}

	[Fact]
	public void CharacterSelectionLoadsTheLevelScene()
	{
		Ads();
		PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, 1);
		PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, 23);
		PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 23);
		PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "10000");
		Open(MyGamePrefs.CharacterSelectionTheme);
		// The first press on character 1 stays on the selection scene and records the character.
		// After the selection is set back to 0, a second press loads the level 23 scene, theme 3.
		CharSelecCamera.Instance.Btn_Char(1);
		Assert.Equal(MyGamePrefs.CharacterSelectionTheme, Application.loadedLevelName);
		Assert.Equal("1100", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Chars));
		Assert.Equal(1, MyGamePrefs.CharacterSelected);
		MyGamePrefs.CharacterSelected = 0;
		CharSelecCamera.Instance.Btn_Char(1);
		Engine.Run(0.1f);
		Assert.Equal(MyGamePrefs.Theme3Scene, Application.loadedLevelName);
		GameManager.myScript.Load_ArcadeMode();
		Engine.Run(0.1f);
		Assert.True(LevelApples.myScript.Characters[1].activeSelf);

		// With practice mode, choosing a character leads to the practice scene.
		PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, 3);
		Open(MyGamePrefs.CharacterSelectionTheme);
		CharSelecCamera.Instance.Btn_Char(0);
		Engine.Run(0.1f);
		Assert.Equal(MyGamePrefs.ThemePraciceScene, Application.loadedLevelName);
		Assert.Equal(0, MyGamePrefs.CharacterSelected);
	}

	[Fact]
	public void PanelsComeInAndGoOut()
	{
		Open(Scenes.MainMenu);
		Tween_Set settings = Tween_Set.myScript;
		Tween_Store store = Tween_Store.myScript;
		Tween_Packs packs = Tween_Packs.myScript;
		Tween_Credits credits = Object.FindObjectOfType<Tween_Credits>();
		Tween_PicturePopUp picture = Object.FindObjectOfType<Tween_PicturePopUp>();
		GameObject[] widgets = { settings.Panel_Store, settings.TextInt, settings.Btn_Sound, settings.Btn_Mg, settings.Btn_Rate, store.Panel_Store, store.Packs[4], packs.Panel_Pack, packs.Packs[7], credits.Panel_Pack, credits.Btn_Close, picture.Panel_Pack, picture.Btn_Add, picture.Btn_No, picture.Btn_Close };
		settings.Set_In();
		store.Store_in();
		packs.Packs_In();
		credits.Packs_In();
		picture.Packs_In();
		// 6 s lets every panel finish coming in. All widgets reach scale 1 except the settings
		// close button, which stops at 0.8.
		Engine.Run(6f);
		Assert.All(widgets, widget => Assert.Equal(1, Scale(widget)));
		Assert.Equal(0.8f, Scale(settings.Btn_Close));
		Assert.True(packs.BlackBg.activeSelf && credits.AlphaBG.activeSelf);

		settings.Set_Out();
		store.Store_Out();
		packs.Packs_Out();
		credits.Packs_Out();
		picture.Packs_Out();
		Engine.Run(1f);
		Assert.All(widgets, widget => Assert.Equal(0, Scale(widget)));
		Assert.False(packs.BlackBg.activeSelf || credits.AlphaBG.activeSelf);
		Assert.True(SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheStartPlaysLevelOneToItsEnd()
	{
		// This runs the program's own entry point. Its "==" lines report level 1's popup and a
		// 3-star result paying 150.
		typeof(Scenes).Assembly.EntryPoint.Invoke(null, null);
		string log = Log();
		Assert.Contains("== Target popup: Level 1, Arrow : 4, Target : 2", log);
		Assert.EndsWith("== Level complete: Cash : 150, coins 150, stars 3\n== Unlocked levels: 2\n", log);
	}
}
