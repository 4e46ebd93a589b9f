using System;
using System.IO;
using System.Linq;
using System.Text;
using OBJECTS;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for one run of the game, from the main menu through level 1
/// of the arcade mode. It builds the scenes (Scenes), runs frames and calls the handlers that the
/// player's buttons name; every value printed comes from the game's scripts.
/// </summary>
static class Program
{
	static void Main()
	{
		Console.SetOut(new CollapsedLog(Console.Out));
		Engine.SceneLoader = Scenes.Build;
		Application.LoadLevel(Scenes.MainMenu);
		Engine.Run(3f);
		Show("Main menu, coins", MenuManager.myScript.Text_TotalCoins.text);

		Tween_Menu.myScript.Menu_Out();
		Tween_GameMode.myScript.GameMode_In();
		Engine.Run(3f);
		MenuManager.myScript.Btn_Mode(1);
		Engine.Run(2f);
		Show("Theme", ThemeSelManager.myScript.Text_ThemeName.text);
		ThemeSelManager.myScript.Btn_SelectTheme();
		Engine.Run(2f);
		LevelDetailsManager level1 = UnityEngine.Object.FindObjectOfType<LevelDetailsManager>();
		Show(level1.Text_LevelNo.text, level1.Text_ArrowC.text + ", " + level1.Text_TargetC.text + ", stars " + level1.Stars.Count(star => star.activeSelf) + ", " + level1.Text_BtnPlay.text);
		level1.NextTo_Upgrade();
		Engine.Run(2f);
		Show("Bow screen, coins", UpgradeManager.myScript.Text_TotalCoins.text);
		UpgradeManager.myScript.Btn_Play();
		Engine.Run(0.1f);

		Show("Scene", Application.loadedLevelName);
		CharSelecCamera.Instance.Btn_Char(0);
		Engine.Run(2f);
		Show("Scene", Application.loadedLevelName);

		GameManager game = GameManager.myScript;
		Show("Target popup", game.Text_LevelC.text + ", " + game.Text_ArrowC.text + ", " + game.Text_TargetC.text);
		game.Load_ArcadeMode();
		Engine.Run(1f);
		LevelManager levels = LevelManager.myScript;
		foreach (GameObject apple in LevelApples.myScript.Apples)
		{
			Engine.Touch(new Vector3(640, 360, 0));
			Engine.Run(0.1f);
			Engine.Release();
			Engine.Run(0.1f);
			Engine.Collide(ArrowStuck.myScript.gameObject, apple);
			Engine.Run(0.1f);
			Show("Hit", levels.Text_ArrowCount.text + ", " + levels.Text_TargetCount.text);
		}
		Engine.Run(6f);
		Tween_LC complete = Tween_LC.myScript;
		Show("Level complete", complete.Text_LevelScore.text + ", coins " + complete.Text_CoinsTotal.text + ", stars " + complete.im_Stars.Count(star => star.transform.localScale.x == 1));
		Show("Unlocked levels", "" + PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
	}

	static void Show(string what, string value)
	{
		Console.WriteLine("== " + what + ": " + value);
	}

	// The game's log as the engine's console shows it with Collapse on: a line repeated at once is
	// shown once.
	class CollapsedLog : TextWriter
	{
		readonly TextWriter output;
		string last;

		public CollapsedLog(TextWriter output)
		{
			this.output = output;
		}

		public override Encoding Encoding
		{
			get { return output.Encoding; }
		}

		public override void WriteLine(string line)
		{
			if (line != last)
				output.WriteLine(line);
			last = line;
		}
	}
}
