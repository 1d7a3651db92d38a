// One short test for each thing the game does, then the rules those rest on: each scene is built by the example's
// own builder, input is fed on the stand-in and frames are stepped, as the program itself joins the scripts.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// The static initializers run when the class is first used, before any constructor, so
	/// firstValues holds Global's values from before any test changed them.
	/// </summary>
	static readonly FieldInfo[] globals = typeof(Global).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] firstValues = globals.Select(field => field.GetValue(null)).ToArray();
	readonly StringWriter output = new StringWriter();

	// The scripts keep static state: each test starts from Global's first values and a fresh PlayerPrefs file.
	public GameTests()
	{
		Console.SetOut(output);
		// GetTempFileName makes a new empty file, so PlayerPrefs finds no keys and GetInt gives 0
		// until a test writes one.
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, firstValues[i]);
		// Set on each run because Host.Open calls Build through Load.
		Host.Build = Scenes.Build;
	}

	/// <summary>
	/// Each frame is 1/60 s, so 60 frames are one second of game time; unlike Host.Run, this does
	/// not stop when Quit is set.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	/// <summary>
	/// Host.Click only marks the release, and Frame clears it at its end, so only the first of
	/// these frames sees the click; the rest let the scripts react.
	/// </summary>
	static void Click(float x, float y, int frames = 1)
	{
		Host.Click(x, y);
		Frames(frames);
	}

	static void Click(string name, int frames = 1) => Click(At(name).x, At(name).y, frames);

	/// <summary>
	/// The first frame sees the key down and held; Frame then moves it to up, so a second frame is
	/// needed for GetKeyUp.
	/// </summary>
	static void Escape(int frames = 2)
	{
		Host.Key(KeyCode.Escape);
		Frames(frames);
	}

	static Vector3 At(string name) => GameObject.Find(name).transform.position;

	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));

	/// <summary>
	/// Board cells are named "x_y"; through Object's bool conversion, a missing or destroyed cell
	/// gives null rather than throwing.
	/// </summary>
	static name_box Block(int x, int y) => GameObject.Find(x + "_" + y) ? Get<name_box>(x + "_" + y) : null;

	static bool Shown(string name) => GameObject.Find(name).renderer.enabled;

	// Of the four games, the one whose sprite the reclam ad shows.
	static string AdGame(params string[] games) =>
		games[Array.IndexOf(new[] { "HvH", "NS", "Tvs", "HZr" }, Get<SpriteRenderer>("reclam").sprite.name)];

	// Clears what was printed so far and gives it.
	string Printed()
	{
		// Clearing means the next call returns only lines printed after this one.
		var text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	// The level with its comic's Play pressed and the board full, with no match left to find.
	static void StartBoard(string level = "lvl_1")
	{
		// Open also destroys kept objects, so no Sound or Background from a logo start is present.
		Host.Open(level);
		Click("Play");
		// The enemy outlasts whatever the random board matches while it settles.
		Global.hp_vrag = 1000;
		var board = Get<game_play_>("Main Camera");
		// At most 600 frames (ten seconds), stopping once the board is not stopped and all 36
		// cells are live and not marked destr. For example, n 7 gives Block(2, 2). If the board
		// never settles, the loop simply ends.
		for (int i = 0; i < 600 && (board.stop_ || !Enumerable.Range(0, 36).All(n => Block(n % 6 + 1, n / 6 + 1) is name_box b && !b.destr)); i++)
			Host.Frame();
		// Cleared so that later point checks count only the arranged matches.
		Global.point = 0;
	}

	// Sets the jewels of the settled board, rows from y 6 down to y 1, columns x 1..6.
	static void Arrange(params string[] rows)
	{
		// Only the jewel names change, not the sprites; rows[0] is row y 6, and digit '2' gives
		// "b2".
		for (int y = 6; y >= 1; y--)
			for (int x = 1; x <= 6; x++)
				Block(x, y).name_box_num = "b" + rows[6 - y][x - 1];
	}

	// A board with no three alike in a row or column.
	static readonly string[] quiet = { "234123", "412341", "234123", "412341", "234123", "412341" };

	[Fact]
	public void Logo_GivesWayToTheMenuAfterThreeSecondsOrOnAKey()
	{
		Host.Open("logo");
		// 178 frames is just under three seconds; the next four cross 180.
		Frames(178);
		Assert.Equal("logo", Application.loadedLevelName);
		Frames(4);
		Assert.Equal("menu", Application.loadedLevelName);

		Host.Open("logo");
		Escape(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_PlayOpensTheLevelSelectWhoseLocksFollowTheSavedLevel()
	{
		// Written before Open so the menu finds the value when it starts.
		PlayerPrefs.SetInt("lvl_op", 3);
		Host.Open("menu");
		Click("Play", 120);
		Assert.Equal(3.5f, At("vibor_lvl").x, 0.01f);
		Assert.False(GameObject.Find("Exit").collider2D.enabled);
		Assert.False(GameObject.Find("sound_1").collider2D.enabled);
		// With lvl_op 3, level 3 is open and level 4 still shows its lock.
		Assert.True(Shown("3-2") && !Shown("3-1"));
		Assert.True(Shown("4-1") && !Shown("4-2"));

		Click("3-2");
		Assert.Equal("lvl_3", Application.loadedLevelName);
	}

	[Fact]
	public void Menu_BackOrEscapeReturnsAndTheFirstPageQuitsOrOpensStorePages()
	{
		Host.Open("menu");
		Printed();
		Click("rate");
		Click("reclam");
		// The ad's sprite name decides which of the four names the printed link must end with.
		var game = AdGame("HordevsHumans", "NeonSlide", "TorkvenVsm", "HZRUN");
		Assert.Equal("call window.open https://play.google.com/store/apps/details?id=com.example.Survive.Mania.Jewel\n"
			+ "call window.open https://play.google.com/store/apps/details?id=com.example." + game + "\n", Printed());

		Click("Play", 60);
		Click("back", 120);
		Assert.Equal(12.5f, At("vibor_lvl").x, 0.01f);
		Assert.True(GameObject.Find("rate").collider2D.enabled);
		Click("Play", 60);
		Escape(120);
		Assert.Equal(12.5f, At("vibor_lvl").x, 0.01f);
		Assert.True(GameObject.Find("rate").collider2D.enabled && GameObject.Find("sound_1").collider2D.enabled);
		Assert.False(Host.Quit);
		Escape(1);
		Assert.True(Host.Quit);
		// Open also clears Quit, so the Exit check starts from false.
		Host.Open("menu");
		Click("Exit");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void Sound_TheSettingIsSavedRestoredAndMutesTheMusic()
	{
		Host.Open("logo");
		// 190 frames pass the logo into the menu, keeping the Sound object with its Musik source.
		Frames(190);
		Printed();
		Click("sound_1", 60);
		Assert.False(Global.sound_play);
		Assert.Equal(2, PlayerPrefs.GetInt("Sound_Play"));
		var muted = Printed();
		Assert.Contains("stop Musik", muted);
		Assert.DoesNotContain("play Musik", muted);
		Click("sound_2", 2);
		Assert.Contains("play Musik", Printed());
		Click("sound_1", 2);

		// Reopening with the flag forced true shows that the saved setting of 2 mutes it again.
		Global.sound_play = true;
		Host.Open("menu");
		Frames(1);
		Assert.False(Global.sound_play);
	}

	[Fact]
	public void Board_SwapThatMakesThreeInARowDestroysThem()
	{
		StartBoard();
		Frames(30);
		var blocks = Host.Objects.Select(g => g.GetComponent(typeof(name_box))).OfType<name_box>().Where(b => !b.destr).ToList();
		Assert.Equal(36, blocks.Count);
		Assert.All(blocks, b => Assert.Matches("^b[1-5]$", b.name_box_num));
		Assert.All(blocks, b => Assert.Equal(0.76245f, b.transform.localScale.x));

		// Moving the b5 at (3, 2) down to (3, 1) makes 5 5 5 along row y 1; three holds the blocks
		// of that line.
		Arrange("234123", "412341", "234123", "412341", "235123", "552341");
		var three = new[] { Block(1, 1), Block(2, 1), Block(3, 2) };
		Click(3, 2, 2);
		Assert.Equal(new Vector3(3, 2, 0), At("vibor"));
		Click(3, 1, 2);
		// 270 is 3 × 90 for a b5 triple.
		Assert.Equal(270, Global.point);
		Assert.All(three, b => Assert.Equal("Dest", b.name));
		Frames(70);
		// Assert.True(b) goes through Object's bool, which turns false once the block is
		// destroyed.
		Assert.All(three, b => Assert.True(b));
		Frames(3);
		Assert.All(three, b => Assert.False(b));
	}

	[Fact]
	public void Board_SwapWithoutAMatchGoesBack()
	{
		StartBoard();
		Arrange(quiet);
		var first = Block(1, 1);
		Click(1, 1);
		Click(2, 1);
		// The swap shows for one frame, then the block returns.
		Assert.Equal(2, first.transform.position.x);
		Frames(1);
		Assert.Equal(1, first.transform.position.x);
	}

	[Fact]
	public void Board_AFarBlockMovesTheSelectionAndTheSameBlockOrEmptySpaceClearsIt()
	{
		StartBoard();
		Arrange(quiet);
		Click(1, 1);
		Click(3, 3, 2);
		Assert.Equal(new Vector3(3, 3, 0), At("vibor"));
		Assert.Equal(1, Block(1, 1).transform.position.x);
		Click(3, 3, 2);
		Assert.Equal(-100, At("vibor").x);
		Click(1, 1);
		// (8, 3) is beyond the six columns, so the click lands on no block.
		Click(8, 3, 2);
		Assert.Equal(-100, At("vibor").x);
	}

	[Fact]
	public void Board_ThreeInAColumnAreDestroyedToo()
	{
		StartBoard();
		Arrange("234123", "412341", "234123", "112341", "134123", "112341");
		// No click is needed: the arranged column is found on the next frame.
		Frames(1);
		Assert.Equal(240, Global.point);
	}

	[Fact]
	public void BlockEffects_PointsHurtHealAndHit()
	{
		StartBoard();
		Global.hp_man = 40;
		Global.butil = 2;
		Global.patrons = 2;
		var hp_vrag = Global.hp_vrag;
		Arrange("234123", "555341", "444123", "333241", "222123", "111341");
		Frames(1);
		// From the other tests a b1 triple gives 240 and a b5 triple 270, so the middle term is
		// three 25-point triples: 240 + 225 + 270 = 735. The heal adds butil 2 per block, and the
		// hit takes patrons 2 per block.
		Assert.Equal(3 * 80 + 3 * 25 * 3 + 3 * 90, Global.point);
		Assert.Equal(40 - 3 + 3 * 2, Global.hp_man);
		Assert.Equal(hp_vrag - 3 * 2, Global.hp_vrag);
	}

	[Fact]
	public void BlockEffects_AHealStopsAtTheHerosHp()
	{
		StartBoard();
		Global.hp_man = 49;
		Arrange("234123", "412341", "234123", "312341", "334123", "312341");
		// A triple of b3 at butil 1 would reach 52; the expected 50 shows the cap.
		Frames(2);
		Assert.Equal(50, Global.hp_man);
	}

	[Fact]
	public void HpBars_StartFullAndFollowTheHp()
	{
		Host.Open("lvl_2");
		Frames(1);
		Assert.Equal(50, Global.hp_man);
		Assert.Equal(15, Global.hp_vrag);
		Global.hp_vrag = 7.5f;
		Frames(1);
		// Half the enemy's 15 HP halves its bar's full width of 1.67.
		Assert.Equal(1.67f / 2, GameObject.Find("hp_vrag").transform.localScale.x, 0.0001f);
		Assert.Equal(1.67f, GameObject.Find("hp_man").transform.localScale.x, 0.0001f);
	}

	[Fact]
	public void Shop_SlidesInStopsTheBoardAndSellsUpgrades()
	{
		StartBoard();
		Global.point = 13000;
		Click("Shop", 120);
		Assert.Equal(3.5f, At("shop").x, 0.01f);
		Assert.False(Get<game_play_>("Main Camera").enabled);

		Click("Buhlo_mk2", 2);
		Click("Patroni_mk3", 2);
		// Both buys together cost exactly 13000, since the points end at 0.
		Assert.Equal((0, 2, 3), (Global.point, Global.butil, Global.patrons));
		// num_1 and num_5 are the overlays of goods 0 and 4: Buhlo_mk2 and Patroni_mk3.
		Assert.True(Shown("num_1_ok") && Shown("num_5_ok") && !Shown("num_2_ok"));
		Assert.True(Shown("num_1") && Shown("num_6"));
		Assert.Equal("butil_2", Get<SpriteRenderer>("butil").sprite.name);
		Assert.Equal("patron_3", Get<SpriteRenderer>("patron").sprite.name);

		Click("Shop", 120);
		Assert.Equal(-3.5f, At("shop").x, 0.01f);
		Assert.True(Get<game_play_>("Main Camera").enabled);
	}

	[Fact]
	public void Shop_APurchaseWithoutThePointsOrBelowWhatIsOwnedChangesNothing()
	{
		StartBoard();
		Click("Shop", 120);
		Global.point = 4999;
		Click("Buhlo_mk2");
		Assert.Equal((4999, 1), (Global.point, Global.butil));
		Global.point = 20000;
		Global.patrons = 3;
		Click("Patroni_mk2");
		Assert.Equal((20000, 3), (Global.point, Global.patrons));
	}

	[Fact]
	public void Pause_StopsTheBoardUntilBackAndEscapeWhilePausedGoesToTheMenu()
	{
		// Before the comic's Play, pausing and going back leaves the board off.
		Host.Open("lvl_1");
		// Pausing before the comic's Play and going back must not switch the board on.
		Escape(120);
		Click("back", 120);
		Assert.False(Get<game_play_>("Main Camera").enabled);
		StartBoard();
		Click("Pause", 120);
		Assert.Equal(3.5f, At("pouse").x, 0.01f);
		Assert.False(Block(1, 1).collider2D.enabled);
		Assert.False(Get<game_play_>("Main Camera").enabled);

		Click("back", 120);
		Assert.Equal(12.5f, At("pouse").x, 0.01f);
		Assert.True(Block(1, 1).collider2D.enabled);
		Assert.True(Get<game_play_>("Main Camera").enabled);

		Escape(120);
		Assert.Equal(3.5f, At("pouse").x, 0.01f);
		Assert.False(Get<game_play_>("Main Camera").enabled);
		Click("back", 120);
		Assert.True(Get<game_play_>("Main Camera").enabled);
		Escape(120);
		// A single Escape frame while paused is enough to load the menu.
		Escape(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void Pause_RestartAndSpisokResetPointsAndUpgrades()
	{
		Host.Open("lvl_2");
		// Restart reloads lvl_2, whose comic then needs Play again on the next pass.
		foreach (var (button, level) in new[] { ("Restart", "lvl_2"), ("spisok", "menu") })
		{
			Click("Play");
			(Global.point, Global.butil, Global.patrons) = (9000, 3, 2);
			Click("Pause", 120);
			Click(button);
			Assert.Equal(level, Application.loadedLevelName);
			Assert.Equal((0, 1, 1), (Global.point, Global.butil, Global.patrons));
		}
	}

	[Fact]
	public void WinAndLose_PanelsComeAndTheNextLevelOpens()
	{
		StartBoard();
		Global.hp_vrag = 0;
		Frames(180);
		// The expected y is where the panel stands after exactly 180 frames, short of its rest at
		// 3.5, so any change to its speed or to the frame time changes it.
		Assert.Equal(4.525659f, At("win").y, 0.001f);
		Assert.False(Get<game_play_>("Main Camera").enabled);
		// The value is lvl_1's new_lvl_open, 1 + 1.
		Assert.Equal(2, Global.lvl_open);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl_op"));
		Global.point = 500;
		Click("next_lvl");
		Assert.Equal("lvl_2", Application.loadedLevelName);
		Assert.Equal(0, Global.point);

		StartBoard();
		Global.hp_man = 0;
		Frames(180);
		Assert.Equal(4.525659f, At("lose").y, 0.001f);
		Assert.False(Get<game_play_>("Main Camera").enabled);
	}

	[Fact]
	public void WinAndLose_AWinRaisesTheOpenLevelOnlyUpward()
	{
		Global.lvl_open = 4;
		StartBoard();
		Global.hp_vrag = 0;
		Frames(2);
		Assert.Equal(4, Global.lvl_open);
		// The win offers 2, below 4, so nothing is written and the empty file still gives 0.
		Assert.Equal(0, PlayerPrefs.GetInt("lvl_op"));
	}

	[Fact]
	public void Comic_SlidesInAndPlaySlidesItOut()
	{
		Host.Open("lvl_4");
		Frames(120);
		// com_1 starts at world x -4.5 (3.5 - 8) and com_2 at 11.5; both come to 3.5.
		Assert.Equal(3.5f, At("com_1").x, 0.01f);
		Assert.Equal(3.5f, At("com_2").x, 0.01f);
		Click("Play", 180);
		Assert.Equal(-12.5f, At("Comixs").x, 0.01f);
	}

	[Fact]
	public void Animations_FollowTheHp()
	{
		Host.Open("lvl_1");
		// Two frames so that every Start has run and the animators have reported before the first
		// change.
		Frames(2);
		(string change, Action act, string[] lines)[] steps =
		{
			("enemy hit", () => Global.hp_vrag -= 1, new[] { "man: Fire", "vrag: Uron" }),
			("hero hurt", () => Global.hp_man -= 1, new[] { "man: Uron", "vrag: Udar" }),
			("hero healed", () => Global.hp_man += 1, new[] { "man: Heel" }),
			("both dead", () => Global.hp_man = Global.hp_vrag = 0, new[] { "man: Die", "vrag: Die" }),
		};
		foreach (var step in steps)
		{
			Printed();
			step.act();
			Frames(1);
			var printed = Printed();
			Assert.All(step.lines, line => Assert.Contains(line, printed));
		}
	}

	[Fact]
	public void Sounds_OutliveLoadsAndFollowClicksHitsHealsAndTheShop()
	{
		Host.Open("logo");
		Frames(190);
		Click("Play", 60);
		Click("1-2");
		Assert.Equal("lvl_1", Application.loadedLevelName);
		// Both clicks play the kept Click source, and the load line follows in the frame of the
		// second click.
		Assert.Contains("play Click\nplay Click\nload lvl_1", Printed());
		(Action act, string line)[] steps =
		{
			(() => Global.hp_vrag -= 1, "play shotgun"),
			(() => Global.hp_man -= 1, "play Zombie_Attack"),
			(() => Global.hp_man += 1, "play Heal"),
			(() => Global.patrons = 2, "play Shop"),
		};
		foreach (var step in steps)
		{
			// The extra frame lets earlier sounds print so that Printed discards them.
			Frames(1);
			Printed();
			step.act();
			Frames(1);
			Assert.Contains(step.line, Printed());
		}
	}

	[Fact]
	public void InLevelAd_OnlyAClickOnItOpensItsStorePage()
	{
		StartBoard();
		Printed();
		// A board click and the Pause click must not open the ad.
		Click(1, 1);
		Click("Pause", 120);
		Assert.DoesNotContain("open", Printed());
		Click("reclam");
		var game = AdGame("gameone", "gametwo", "gamethree", "gamefour");
		Assert.Equal("open https://play.google.com/store/apps/details?id=com.example." + game + "\n", Printed());
	}

	[Fact]
	public void End_SpisokResetsAndGoesToTheMenu()
	{
		Host.Open("END");
		(Global.point, Global.butil, Global.patrons) = (9000, 3, 2);
		Click("spisok");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal((0, 1, 1), (Global.point, Global.butil, Global.patrons));
	}

	[Fact]
	public void Glide_ABlockGlidesToItsRodsHeight()
	{
		Host.Open("logo");
		Frames(12);
		Assert.Equal(At("rod").y, At("block").y);
	}

	[Fact]
	public void Keep_TheBackgroundOutlivesTheLoad()
	{
		Host.Open("logo");
		Frames(190);
		Assert.Equal("menu", Application.loadedLevelName);
		// The Background, kept across the load, is still live, while the logo's block went with
		// it.
		Assert.True(GameObject.Find("Background"));
		Assert.Null(GameObject.Find("block"));
	}
}
