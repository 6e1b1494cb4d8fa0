// The game's scenes, built in code as the Unity player loads them (shared/GAME.md, "The scenes the example
// builds"). Art and sound are blank placeholders; only what the scripts tap has a collider.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The names LvUpScript gives the characters on unlock, from 1 to 10.
	/// </summary>
	static readonly string[] names = { "咲夜", "ルーミア", "大妖精", "美鈴", "小悪魔", "パチュリー", "レミリア", "フランドール", "魔理沙", "霊夢" };

	/// <summary>
	/// One placeholder font, shared by every label below and handed to each script that has a font
	/// field.
	/// </summary>
	static readonly Font font = new Font("placeholder");

	public static void Register()
	{
		Engine.RegisterScene("tutorialScene", TutorialScene);
		Engine.RegisterScene("mainScene", MainScene);
		Engine.RegisterScene("questScene", QuestScene);
		Engine.RegisterScene("levelUpScene", LevelUpScene);
		// zukanScene has no builder of its own: it holds only what every menu scene holds.
		Engine.RegisterScene("zukanScene", MenuScene);
	}

	static void TutorialScene()
	{
		BattleField();
		GameObject tutorial = Make("Tutorial", 0, -2.5f);
		Sound(tutorial, "tap");
		TutorialScript script = tutorial.AddComponent<TutorialScript>();
		script.fukidasi = Engine.Prefab("fukidasi");
		// The bubble's text is a child of the fukidasi prefab, so it exists only where that prefab
		// is put in the scene; J1 finds it only after about two seconds.
		Label("tutorialText", 0, 2.5f, "", script.fukidasi);
		script.menu = MenuPrefab();
	}

	static void MainScene()
	{
		// MenuScene runs first, so BattleField finds its camera and makes no second one.
		MenuScene();
		BattleField();
		Make("imobile", 0, -6).AddComponent<imobileInterScript>();
		Make("nend", 0, -6).AddComponent<nendInterScript>();
	}

	static void QuestScene()
	{
		MenuScene();
		Make("timeCanvas", 0, 0).AddComponent<Canvas>();
		GameObject quest = Make("Quest", 0, -6);
		Sound(quest, "tap");
		QuestScript script = quest.AddComponent<QuestScript>();
		script.font = font;
		script.iyadaCanvas = Engine.Prefab("iyadaCanvas");
		script.iyadaCanvas.AddComponent<Canvas>();
		Label("kaiwa", 0, 0, "", script.iyadaCanvas);
		for (int i = 0; i < 10; i++) {
			// i % 5 * 3 spreads each row over x = -6, -3, 0, 3, 6; p1 to p5 sit at y 3 and p6 to
			// p10 at y 1, e.g. p7 (i = 6) at (-3, 1).
			Sprite("p" + (i + 1), -6 + i % 5 * 3, i < 5 ? 3 : 1);
		}
	}

	static void LevelUpScene()
	{
		MenuScene();
		GameObject levelUp = Make("LvUp", 0, -6);
		Sound(levelUp, "tap");
		LvUpScript script = levelUp.AddComponent<LvUpScript>();
		script.kaihouEffect = Engine.Prefab("kaihouEffect");
		script.kaihouEffect.AddComponent<ParticleScript>();
		script.charas = new SpriteRenderer[10];
		for (int i = 1; i <= 10; i++) {
			// Rows step down 0.75 from 3.6, so chara1 sits at y 3.6 and chara10 at 3.6 - 9 * 0.75
			// = -3.15.
			float y = 3.6f - (i - 1) * 0.75f;
			script.charas[i - 1] = Make("chara" + i, -7.5f, y).AddComponent<SpriteRenderer>();
			Label("name" + i, -6, y, names[i - 1]);
			Label("lv" + i, -4, y, "");
			Label("attack" + i, -2, y, "");
			Label("exp" + i, 1, y, "");
			// The button's collider is 0.5 high, less than the 0.75 row step, so neighbouring
			// rows' buttons don't overlap; the kaihou label is placed on the same spot as its
			// caption.
			Sprite("lvup" + i, 5, y).GetComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
			Label("kaihou" + i, 5, y, "レベルアップ");
		}
	}

	/// <summary>
	/// What every menu scene holds: a camera, the menu bar, the EXP display and the ad objects.
	/// </summary>
	static void MenuScene()
	{
		Make("Main Camera", 0, 0).AddComponent<Camera>();
		// A clone is placed, so the scene holds menu(Clone), with the four item sprites as its
		// children.
		UnityEngine.Object.Instantiate(MenuPrefab());
		Label("exp", -5, 4.5f, "");
		Label("nakama", -1, 4.5f, "");
		Make("EXP", 0, -6).AddComponent<EXPScript>();
		Make("ads", 0, -6).AddComponent<GoogleMobileAdsDemoScript>();
		Make("resume", 0, -6).AddComponent<ResumeScript>();
	}

	static GameObject MenuPrefab()
	{
		GameObject menu = Engine.Prefab("menu");
		menu.AddComponent<TransitionScript>();
		Sound(menu, "tap");
		string[] items = { "battle", "quest", "levelUp", "zukan" };
		for (int i = 0; i < items.Length; i++) {
			// Items sit 4 apart at y -4.5: battle at x -6, quest at -2, levelUp at 2 and zukan at
			// 6.
			Sprite(items[i], -6 + i * 4, -4.5f, menu);
		}
		return menu;
	}

	/// <summary>
	/// mainScene's battle field, which the tutorial shows too.
	/// </summary>
	static void BattleField()
	{
		// A menu scene has already made Main Camera; the tutorial has not, so only there is one
		// made here.
		if (!Camera.main) {
			Make("Main Camera", 0, 0).AddComponent<Camera>();
		}
		Make("Canvas", 0, 0).AddComponent<Canvas>();
		GameObject damageCanvas = Make("DamageCanvas", 0, 0);
		damageCanvas.AddComponent<Canvas>();
		Transform topLeft = Make("TopLeft", 2.5f, 3).transform;
		// This object, named BottomLeft, is passed below as areaBottomRight; together with TopLeft
		// the area spans x 2.5 to 6.5 and y -1.5 to 3.
		Transform bottomRight = Make("BottomLeft", 6.5f, -1.5f).transform;
		GameObject frame = Make("BossHPFrame", 4.5f, 3.5f);
		Slider bossSlider = Make("BossSlider", 0, 0, frame).AddComponent<Slider>();
		// The scene's bar starts full, so the helpers' attack loops go on until sliderScript sets the HP.
		bossSlider.value = 1;
		Label("baiText", 0, 0, "通常", Sprite("bai", 7.5f, 4.5f));
		Sprite("c", 7.5f, 3);

		GameObject hanafubuki = Engine.Prefab("hanafubuki");
		Sound(hanafubuki, "hanabi");
		hanafubuki.AddComponent<HanabiScript>();
		TekiInstanceScript spawner = Make("TekiInstance", 4.5f, 0.5f).AddComponent<TekiInstanceScript>();
		// Enemy prefabs are named 1 to 68, with enemy n at index n - 1; their instances appear in
		// the scene as "n(Clone)".
		spawner.enemyObject = new GameObject[68];
		for (int i = 0; i < 68; i++) {
			GameObject enemy = Engine.Prefab((i + 1).ToString());
			enemy.AddComponent<SpriteRenderer>();
			enemy.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
			Sound(enemy, "tap");
			sliderScript slider = enemy.AddComponent<sliderScript>();
			slider.hanafubukiEfffect = hanafubuki;
			slider.font = font;
			slider.clearSe = Clip("clear");
			spawner.enemyObject[i] = enemy;
		}

		GameObject knife = Engine.Prefab("knife");
		knife.AddComponent<SpriteRenderer>();
		knife.AddComponent<KnifeScript>();
		GameObject sounanoka = Engine.Prefab("sounanoka");
		sounanoka.AddComponent<Text>().font = font;
		sounanoka.AddComponent<SounanokaScript>();
		GameObject effect = Engine.Prefab("effect");
		effect.AddComponent<SpriteRenderer>();
		effect.AddComponent<EffectDeleteScript>();
		GameObject charge = Engine.Prefab("chargeEffect");
		charge.AddComponent<ParticleScript>();
		for (int i = 1; i <= 10; i++) {
			// Helpers get no collider; p1 to p5 stand at y 2 and p6 to p10 at y 0, with x from
			// -7.5 in steps of 1.5, e.g. p7 at (-6, 0).
			GameObject helper = Sprite("p" + i, -7.5f + (i - 1) % 5 * 1.5f, i <= 5 ? 2 : 0, null, false);
			Sound(helper, "attack");
			// Each helper's script is found by name in the Assembly-CSharp assembly, so the type
			// names p1Script to p10Script must resolve there.
			Component script = helper.AddComponent(Type.GetType("p" + i + "Script, Assembly-CSharp"));
			// p1 gets the knife, p2 gets sounanoka, and every other helper gets the shared effect.
			Serialize(script, "effect", i == 1 ? knife : i == 2 ? sounanoka : effect);
			Serialize(script, "chargeEffect", charge);
			Serialize(script, "bossSlider", bossSlider);
			Serialize(script, "areaTopLeft", topLeft);
			Serialize(script, "areaBottomRight", bottomRight);
			Serialize(script, "font", font);
			Serialize(script, "canvasObject", damageCanvas);
		}

		GameObject bgm = Make("BGM", 0, -6);
		bgm.AddComponent<AudioSource>();
		BGMFadeoutScript fader = bgm.AddComponent<BGMFadeoutScript>();
		fader.bgm = new AudioClip[5];
		for (int i = 0; i < 5; i++) {
			fader.bgm[i] = Clip("bgm" + i);
		}
		Sprite("cirno", -1, -2.5f, null, false).AddComponent<cirnoScript>();
	}

	/// <summary>
	/// Sets a script's field as the scene file would, where the script has that field.
	/// </summary>
	static void Serialize(Component script, string field, object value)
	{
		// GetField with no binding flags finds only public instance fields; where none has that
		// name nothing is set, and a value of the wrong type makes SetValue throw.
		script.GetType().GetField(field)?.SetValue(script, value);
	}

	static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		// The position is set before parenting; SetParent with worldPositionStays false keeps it
		// as the offset from the parent, so BossSlider at (0, 0) under BossHPFrame sits at (4.5,
		// 3.5).
		made.transform.position = new Vector3(x, y);
		if (parent != null) {
			made.transform.SetParent(parent.transform, false);
		}
		return made;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null, bool tappable = true)
	{
		GameObject sprite = Make(name, x, y, parent);
		sprite.AddComponent<SpriteRenderer>();
		if (tappable) {
			sprite.AddComponent<BoxCollider2D>();
		}
		return sprite;
	}

	static Text Label(string name, float x, float y, string text, GameObject parent = null)
	{
		Text label = Make(name, x, y, parent).AddComponent<Text>();
		label.text = text;
		label.font = font;
		return label;
	}

	static void Sound(GameObject gameObject, string clip)
	{
		gameObject.AddComponent<AudioSource>().clip = Clip(clip);
	}

	static AudioClip Clip(string name)
	{
		// A one-sample, one-channel, 44100 Hz clip that is not streamed; the tests tell the clips
		// apart by name, as J11 does with bgm.clip.name.
		return AudioClip.Create(name, 1, 1, 44100, false);
	}
}
