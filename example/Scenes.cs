// Plays the host's part, which Unity plays for the game: builds each scene in code, as a loaded scene would give it.
// Positions are world units; buttons and panels stand at z -1, so they are hit before the blocks.
using UnityEngine;

public static class Scenes
{
	// The enemy's HP in lvl_1..lvl_4.
	static readonly float[] enemyHp = { 10, 15, 20, 25 };

	public static void Build(string level)
	{
		if (level == "logo") LogoScene();
		else if (level == "menu") MenuScene();
		else if (level == "END") EndScene();
		else LevelScene(level[4] - '0');
	}

	static void LogoScene()
	{
		Script<logo>(Make("logo", 3.5f, 3.5f));
		var sound = Script<Sound>(new GameObject("Sound"));
		foreach (var field in typeof(Sound).GetFields())
			if (field.FieldType == typeof(AudioSource))
			{
				var source = new GameObject(field.Name.TrimEnd('_'));
				source.transform.parent = sound.transform;
				field.SetValue(sound, source.AddComponent<AudioSource>());
			}
		Script<DD>(Make("Background", 3.5f, 3.5f));
		Script<anim_block>(Make("block", 3.5f, 6)).rod = Make("rod", 3.5f, 2).transform;
	}

	static void MenuScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		var menu = Script<Menu>(new GameObject("Menu"));
		menu.Play_button = Button("Play", 3.5f, 4);
		menu.Exit_button = Button("Exit", 3.5f, 2);
		menu.gam_button = Button("rate", 1, 1);
		menu.sound_1 = Button("sound_1", 6, 1);
		menu.sound_2 = Button("sound_2", 6, 1);
		var panel = Panel("vibor_lvl", 12.5f, 3.5f);
		menu.vibor_lvl = panel.gameObject;
		Button("1-2", -1.5f, 1, panel);
		menu.lvl_2_2 = Button("2-2", 1.5f, 1, panel);
		menu.lvl_3_2 = Button("3-2", -1.5f, -1, panel);
		menu.lvl_4_2 = Button("4-2", 1.5f, -1, panel);
		menu.lvl_2_1 = Make("2-1", 1.5f, 1, panel);
		menu.lvl_3_1 = Make("3-1", -1.5f, -1, panel);
		menu.lvl_4_1 = Make("4-1", 1.5f, -1, panel);
		Button("back", 0, -2.5f, panel);
		menu.mainSprite = (SpriteRenderer)Button("reclam", 1, 6).renderer;
	}

	// lvl_1..lvl_4: the board (columns and rows 1..6) centred on x 3.5, where the panels come to rest.
	static void LevelScene(int n)
	{
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		var board = camera.AddComponent<game_play_>();
		board.enabled = false;
		board.pole_x = board.pole_y = 7;
		board.block_1 = Block(1);
		board.block_2 = Block(2);
		board.block_3 = Block(3);
		board.block_4 = Block(4);
		board.block_5 = Block(5);
		board.vibor = Make("vibor", -100, -100).transform;

		var shop = Script<Shop>(camera);
		shop.shop = Panel("shop", -3.5f, 3.5f);
		string[] goods = { "Buhlo_mk2", "Buhlo_mk3", "Buhlo_mk4SUPER", "Patroni_mk2", "Patroni_mk3", "Patroni_mk4" };
		for (int i = 0; i < 6; i++)
		{
			float x = i < 3 ? -1 : 1, y = 2 - 2 * (i % 3);
			Button(goods[i], x, y, shop.shop);
			foreach (var overlay in new[] { "num_" + (i + 1), "num_" + (i + 1) + "_ok" })
				typeof(Shop).GetField(overlay).SetValue(shop, Make(overlay, x, y, shop.shop));
		}
		shop.pouse = Panel("pouse", 12.5f, 3.5f);
		Button("back", 0, 2, shop.pouse);
		Button("Restart", 0, 0, shop.pouse);
		Button("spisok", 0, -2, shop.pouse);
		var ad = Script<reclam>(Button("reclam", 2, 0, shop.pouse));
		ad.mainSprite = (SpriteRenderer)ad.renderer;
		shop.win = Panel("win", 3.5f, 14.5f);
		Button("next_lvl", 0, 0, shop.win);
		shop.lose = Panel("lose", 3.5f, -5.5f);
		shop.Comixs = Panel("Comixs", 3.5f, 3.5f);
		Button("Play", 0, -3.5f, shop.Comixs);
		var comic = Script<Com_x>(shop.Comixs.gameObject);
		comic.com_1 = Make("com_1", -8, 1, shop.Comixs).transform;
		comic.com_2 = Make("com_2", 8, -1, shop.Comixs).transform;
		shop.next_lvl_name = n < 4 ? "lvl_" + (n + 1) : "END";
		shop.new_lvl_open = n + 1;

		Button("Shop", 1, 7.5f);
		Button("Pause", 6, 7.5f);
		Script<HP_man>(Make("hp_man", 1, 8)).HP = 50;
		Script<HP_vrag>(Make("hp_vrag", 6, 8)).HP = enemyHp[n - 1];
		var man = Make("man", 1, 9);
		Script<Anim_man>(man).anim_man = man.AddComponent<Animator>();
		var vrag = Make("vrag", 6, 9);
		Script<Anim_vrag>(vrag).anim_man = vrag.AddComponent<Animator>();
		Script<Up_butil>(Make("butil", 2.5f, 8));
		Script<Up_patron>(Make("patron", 4.5f, 8));
	}

	static void EndScene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Script<END>(new GameObject("END"));
		Button("spisok", 3.5f, 3.5f);
	}

	// A jewel b1..b5 for game_play_ to copy onto the board.
	static Transform Block(int n)
	{
		var block = Host.Prefab("b" + n);
		block.AddComponent<SpriteRenderer>().sprite = Placeholder("b" + n);
		block.AddComponent<Collider2D>();
		block.AddComponent<name_box>().name_box_num = "b" + n;
		return block.transform;
	}

	// An object with a sprite; placed relative to its parent, if it has one.
	static GameObject Make(string name, float x, float y, Transform parent = null, float z = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		g.AddComponent<SpriteRenderer>().sprite = Placeholder(name);
		return g;
	}

	// A clickable thing: a sprite with a collider, at z -1 with its panel or by itself.
	static GameObject Button(string name, float x, float y, Transform parent = null)
	{
		var g = Make(name, x, y, parent, parent != null ? 0 : -1);
		g.AddComponent<Collider2D>();
		return g;
	}

	static Transform Panel(string name, float x, float y) => Make(name, x, y, null, -1).transform;

	// A script whose Sprite fields hold blank placeholders named after the fields.
	static T Script<T>(GameObject g) where T : Component, new()
	{
		var script = g.AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(Sprite)) field.SetValue(script, Placeholder(field.Name));
		return script;
	}

	static Sprite Placeholder(string name) => new Sprite { name = name };
}
