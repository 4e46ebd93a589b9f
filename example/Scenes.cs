/*
 * Builds the objects of one scene when the engine loads it by name. Build chooses a builder from
 * the name. Each script object comes from Script<T>, which keeps it inactive and queues it in
 * loading. The builders then set the fields that a scene would, and Fill gives every still-empty
 * serialized object, text, scrollbar or sprite field a blank widget. Only when the whole scene is
 * built does Build activate the queued objects, in the order they were created, so that none wakes
 * while the fields it looks up are still empty.
 */
using System.Collections.Generic;
using System.Reflection;
using OBJECTS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part for the game's scenes, which are not written: Build creates the objects that a
/// scene's scripts look up (blank placeholders for art), sets their fields as the scene would and
/// wakes them together, as loading the scene does. The level data is made up here.
/// </summary>
public static class Scenes
{
	public const string MainMenu = "MainMenu";
	/// <summary>
	/// Script objects created during the current Build, inactive until its end; it is cleared
	/// afterwards so that the next load does not reactivate this scene's objects.
	/// </summary>
	static readonly List<GameObject> loading = new List<GameObject>();

	public static void Build(string scene)
	{
		// Loading and character selection get only their one script; every other name is taken as
		// a level scene, and only the practice scene name adds the practice target.
		if (scene == "Loading")
			Script<LoadingManager>();
		else if (scene == MyGamePrefs.CharacterSelectionTheme)
			Script<CharSelecCamera>();
		else if (scene == MainMenu)
			BuildMenu();
		else
			BuildLevel(scene == MyGamePrefs.ThemePraciceScene);
		// Activating last lets each script's Awake find the others' fields already set.
		foreach (GameObject gameObject in loading)
			gameObject.SetActive(true);
		loading.Clear();
	}

	static void BuildMenu()
	{
		GameObject backdrop = Common();
		// The ads object comes with the first scene and stays across scene loads.
		if (AdsManager.Instance == null)
			Script<AdsManager>();
		Fill(Script<Tween_Menu>(), backdrop);
		Fill(Script<MenuManager>(), backdrop);
		Tween_GameMode modes = Script<Tween_GameMode>();
		modes.Packs = Widgets("Mode", 3, modes.gameObject);
		Fill(modes, backdrop);
		Tween_TS themes = Script<Tween_TS>();
		themes.Btn_Obj = Widgets("Theme", 4, themes.gameObject);
		Fill(themes, backdrop);
		ThemeSelManager themeSel = Script<ThemeSelManager>();
		themeSel.UnlockedLevelColor = new Color(1f, 0.8f, 0f);
		themeSel.ThemeLevels = new GameObject[4];
		for (int theme = 0; theme < 4; theme++)
		{
			themeSel.ThemeLevels[theme] = Child("Theme" + (theme + 1) + "Levels", themeSel.gameObject);
			// Theme index t holds levels t x 10 + 1 to t x 10 + 10, so the third theme (t = 2)
			// holds levels 21 to 30.
			for (int level = theme * 10 + 1; level <= theme * 10 + 10; level++)
			{
				LevelDetailsManager details = Child("Level" + level, themeSel.ThemeLevels[theme]).AddComponent<LevelDetailsManager>();
				details.LevelNo = level;
				// With level 1, Targets gives 2 and Arrows 4; with level 23, 3 and 5.
				details._iArrowCount = Arrows(level);
				details._iTargetCount = Targets(level);
				details.Stars = Widgets("Star", 3, details.gameObject);
				Fill(details, backdrop);
				// Set after Fill, because Fill is what creates the Text_BtnPlay widget.
				details.Text_BtnPlay.text = "Play";
			}
		}
		// Fill skips fields that are already set, so ThemeLevels and the colour keep the values
		// given above.
		Fill(themeSel, backdrop);
		Fill(Script<Tween_LS1>(), backdrop);
		AllowBtnsPresent allowBtns = Script<AllowBtnsPresent>();
		allowBtns.Btns = Widgets("Btn", 2, allowBtns.gameObject);
		Fill(Script<Tween_Upgrade>(), backdrop);
		Fill(Script<UpgradeManager>(), backdrop);
		Fill(Script<Tween_Set>(), backdrop);
		Tween_Store store = Script<Tween_Store>();
		store.Packs = Widgets("Pack", 5, store.gameObject);
		Fill(store, backdrop);
		Tween_Packs packs = Script<Tween_Packs>();
		packs.Packs = Widgets("Pack", 8, packs.gameObject);
		packs.InAppTexts = new Text[8];
		for (int i = 0; i < 8; i++)
			packs.InAppTexts[i] = packs.Packs[i].AddComponent<Text>();
		Fill(packs, backdrop);
		Fill(Script<Tween_Credits>(), backdrop);
		Fill(Script<Tween_PicturePopUp>(), backdrop);
		Fill(Script<MoreGamesPopupHandler>(), backdrop);
	}

	static void BuildLevel(bool practice)
	{
		GameObject backdrop = Common();
		GameManager game = Script<GameManager>();
		game.PlayerObj = Child("PlayerObj", game.gameObject);
		PlayerCamera aim = Child("PlayerCamera", game.PlayerObj).AddComponent<PlayerCamera>();
		aim.gameObject.AddComponent<Camera>();
		// Template that PlayerCamera.Shoot copies and pushes; its ArrowStuck reacts to the first
		// collision.
		aim.Arrow = Template("Arrow");
		aim.Arrow.AddComponent<Rigidbody>();
		aim.Arrow.AddComponent<ArrowStuck>();
		game.Bows = Widgets("Bow", 5, aim.gameObject);
		game.mg_BloodEffect = Template("BloodEffect");
		game.mg_AppleBlastEffect = Template("AppleBlast");
		Child("Particles", game.mg_AppleBlastEffect).AddComponent<ParticleSystem>();
		game.PracticeObj = Child("Practice", game.gameObject);
		// Kept hidden; it is used only when the practice scene adds its target below.
		game.PracticeObj.SetActive(false);
		Fill(game, backdrop);

		LevelManager levels = Script<LevelManager>();
		levels.Levels_Arcade = new GameObject[10];
		levels.LevelPos_Arcade = new GameObject[10];
		levels.LevelTargetsCount = new int[10];
		levels.LevelArrowCount = new int[10];
		levels.LevelTime = new int[10];
		levels._iLevelScore = new int[10];
		for (int slot = 1; slot <= 10; slot++)
		{
			levels.LevelTargetsCount[slot - 1] = Targets(slot);
			levels.LevelArrowCount[slot - 1] = Arrows(slot);
			// Slot 1 has 2 targets, so it gets 30 seconds and a score of 150; slot 10 has 5
			// targets, 60 seconds and a score of 600.
			levels.LevelTime[slot - 1] = 10 * Targets(slot) + 10;
			levels._iLevelScore[slot - 1] = 100 + 50 * slot;
			levels.LevelPos_Arcade[slot - 1] = Child("LevelPos" + slot, levels.gameObject);
			// Each slot stands 2 units farther along negative z, so slot 3 is at z = -6.
			levels.LevelPos_Arcade[slot - 1].transform.position = new Vector3(0, 1.5f, -2 * slot);
			levels.Levels_Arcade[slot - 1] = Child("Level" + slot, levels.gameObject);
			// Every level starts hidden.
			levels.Levels_Arcade[slot - 1].SetActive(false);
			Characters(levels.Levels_Arcade[slot - 1], Targets(slot));
		}
		Fill(levels, backdrop);
		Fill(Script<TimerScript>(), backdrop);
		Tween_LC complete = Script<Tween_LC>();
		complete.im_Stars = new Image[3];
		for (int i = 0; i < 3; i++)
			complete.im_Stars[i] = Widget("Star", complete.gameObject).GetComponent<Image>();
		Fill(complete, backdrop);
		Fill(Script<Tween_LF>(), backdrop);
		Fill(Script<Tween_Paused>(), backdrop);
		Text_Up textUp = Script<Text_Up>();
		textUp.gameObject.AddComponent<GUIText>();
		textUp.MainText = Template("TextUp");
		textUp.MainText.AddComponent<GUIText>();
		textUp.MainText.AddComponent<TextUPtween>().Is_Pos1 = true;
		// Both text fields share the one template.
		textUp.MainText2 = textUp.MainText;
		Script<ScreenCapture>();
		// The practice target carries LevelApples with no apples per character; Mode_Practise
		// copies the Apple template 1.8 units above the target after each placement.
		if (practice)
		{
			Characters(game.PracticeObj, 0);
			Mode_Practise mode = game.PracticeObj.AddComponent<Mode_Practise>();
			mode.Target = game.PracticeObj;
			mode.Apple = Apple(null);
			mode.AppleOffset = new Vector3(0, 1.8f, 0);
		}
	}

	// Slot is a level's place in its theme, 1 to 10, or the level's number.
	public static int Targets(int level)
	{
		// The slot is (level - 1) % 10 + 1, then slot / 3 + 2 in integer division. Level 1 gives 2
		// targets, level 3 gives 3, level 10 gives 5 and level 11 gives 2 again, so the result
		// always lies between 2 and 5.
		return ((level - 1) % 10 + 1) / 3 + 2;
	}

	public static int Arrows(int level)
	{
		// Two spare arrows beyond the targets.
		return Targets(level) + 2;
	}

	// The screen fade, the sounds, the ads buttons and the backdrop that every scene's screens share.
	static GameObject Common()
	{
		FadeMaster fade = Script<FadeMaster>();
		// Transparent until FadeMaster.DoFadings turns it black.
		fade.gameObject.AddComponent<Image>().color = new Color(0, 0, 0, 0);
		fade.gameObject.AddComponent<AlphaScript>();
		SoundsManager sounds = Script<SoundsManager>();
		sounds.Sound_PlayBg = Sound("Sound_PlayBg", sounds);
		sounds.SoundsAmb = new GameObject[4];
		for (int i = 0; i < 4; i++)
			sounds.SoundsAmb[i] = Sound("SoundAmb" + (i + 1), sounds);
		sounds.Sound_LC = Sound("Sound_LC", sounds);
		sounds.Sound_LF = Sound("Sound_LF", sounds);
		sounds.Sound_Button = Sound("Sound_Button", sounds);
		Script<BtnAct_AdsRelated>();
		// Returned so that Fill can hand it to every AlphaBG field of this scene.
		GameObject backdrop = Template("AlphaBG");
		backdrop.AddComponent<Image>();
		backdrop.AddComponent<AlphaScript>();
		return backdrop;
	}

	// LevelApples with the four characters, each carrying its apples.
	static void Characters(GameObject level, int apples)
	{
		LevelApples levelApples = level.AddComponent<LevelApples>();
		levelApples.Characters = new GameObject[4];
		GameObject[][] charApples = new GameObject[4][];
		for (int i = 0; i < 4; i++)
		{
			levelApples.Characters[i] = Child("Character" + (i + 1), level);
			levelApples.Characters[i].SetActive(false);
			// When apples is zero, each character gets an empty array.
			charApples[i] = new GameObject[apples];
			for (int a = 0; a < apples; a++)
				charApples[i][a] = Apple(levelApples.Characters[i]);
		}
		levelApples.Char1Apples = charApples[0];
		levelApples.Char2Apples = charApples[1];
		levelApples.Char3Apples = charApples[2];
		levelApples.Char4Apples = charApples[3];
		// Both extra lists share one empty array.
		levelApples.ExtraCharacters1 = levelApples.ExtraCharacters2 = new GameObject[0];
	}

	// An apple on a character, or the apple template where there is no character.
	static GameObject Apple(GameObject character)
	{
		// With no character, the apple is an inactive template with no parent instead of a child.
		GameObject apple = character == null ? Template("Apple") : Child("Apple", character);
		// Kinematic, so the apple stays where it is placed until something turns physics on.
		apple.AddComponent<Rigidbody>().isKinematic = true;
		AppleEffect effect = apple.AddComponent<AppleEffect>();
		effect.mg_Apple = Child("Whole", apple);
		effect.ApplePeiceParent = Child("Pieces", apple);
		effect.Apple4PeiceParent = Child("Pieces4", apple);
		effect.Apple2PeiceParent = Child("Pieces2", apple);
		// Only the two-piece set has pieces, each with its own Rigidbody; the other piece arrays
		// are empty.
		effect.mg_ApplePieces = effect.Apple4Pieces = new GameObject[0];
		effect.Apple2Pieces = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			effect.Apple2Pieces[i] = Child("Piece", effect.Apple2PeiceParent);
			effect.Apple2Pieces[i].AddComponent<Rigidbody>();
		}
		// All piece sets start hidden and only the whole apple shows.
		effect.ApplePeiceParent.SetActive(false);
		effect.Apple4PeiceParent.SetActive(false);
		effect.Apple2PeiceParent.SetActive(false);
		return apple;
	}

	static GameObject Sound(string name, SoundsManager sounds)
	{
		GameObject sound = Child(name, sounds.gameObject);
		sound.AddComponent<AudioSource>();
		return sound;
	}

	static T Script<T>() where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(typeof(T).Name);
		// Deactivated before AddComponent, so the script waits for Build's final activation
		// instead of waking at once.
		gameObject.SetActive(false);
		loading.Add(gameObject);
		return gameObject.AddComponent<T>();
	}

	// An inactive object outside the scene's objects, copied by the scripts, as a prefab.
	static GameObject Template(string name)
	{
		GameObject template = new GameObject(name);
		template.SetActive(false);
		return template;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	// A blank UI widget, shrunk until the screen's tweens bring it in.
	static GameObject Widget(string name, GameObject parent)
	{
		GameObject widget = Child(name, parent);
		widget.AddComponent<Image>();
		widget.AddComponent<Button>();
		// A scale of zero hides the widget until an iTween ScaleTo to 1, as in
		// AllowBtnsPresent.Come_In, brings it in.
		widget.transform.localScale = Vector3.zero;
		return widget;
	}

	static GameObject[] Widgets(string name, int count, GameObject parent)
	{
		GameObject[] widgets = new GameObject[count];
		for (int i = 0; i < count; i++)
			widgets[i] = Widget(name + (i + 1), parent);
		return widgets;
	}

	// Sets each serialized field left empty: AlphaBG to the scene's backdrop, the other objects,
	// texts, scrollbars and sprites to blank widgets named after the field.
	static void Fill(MonoBehaviour script, GameObject backdrop)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			// Fields already set are kept. Fields that are neither public nor marked
			// SerializeField are left empty, just as the scene would leave them.
			if (field.GetValue(script) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
				continue;
			// Sprite is tested first and the AlphaBG name before the GameObject type, so a
			// GameObject named AlphaBG gets the backdrop and not a widget. Fields of any other
			// type stay null.
			if (field.FieldType == typeof(Sprite))
				field.SetValue(script, new Sprite());
			else if (field.Name == "AlphaBG")
				field.SetValue(script, backdrop);
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Widget(field.Name, script.gameObject));
			else if (field.FieldType == typeof(Text))
				field.SetValue(script, Widget(field.Name, script.gameObject).AddComponent<Text>());
			else if (field.FieldType == typeof(Scrollbar))
				field.SetValue(script, Widget(field.Name, script.gameObject).AddComponent<Scrollbar>());
		}
	}
}
