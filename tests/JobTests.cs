/*
 * Plays each job end to end through the AppRun helpers: a test seeds PlayerPrefs or CommonScript
 * flags, loads a scene, advances time with Engine.Frame or Wait, taps objects by name, then checks
 * names, texts, colors, audio counts, PlayerPrefs and how many printed dialog, ad and log lines
 * contain a text. Checks usually follow one Engine.Frame after a load. Paired waits such as 1.9
 * then 0.2 seconds bracket a moment near two seconds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of shared/GAME.md, played on the example's scenes.
/// </summary>
public class JobTests : AppRun
{
	[Fact]
	public void J1_Tutorial()
	{
		Engine.LoadLevel("tutorialScene");
		Wait(1.9f);
		Assert.Null(GameObject.Find("tutorialText"));
		Wait(0.2f);
		Assert.Equal("やっと来たわね。", TextOf("tutorialText"));
		Assert.NotNull(GameObject.Find("zukan"));
		// Each tap moves the text on by one line; the tap counts between checks are how many lines
		// pass before the next highlight: 4 to battle, 1 to the enemy, 1 to levelUp, 3 to quest
		// and 1 to zukan.
		for (int i = 0; i < 4; i++) {
			Tap("tutorialText");
		}
		Assert.Equal(Color.red, ColorOf("battle"));
		Tap("tutorialText");
		Assert.Equal(Color.cyan, ColorOf("1(Clone)"));
		Tap("tutorialText");
		Assert.Equal(Color.white, ColorOf("1(Clone)"));
		Assert.Equal(Color.red, ColorOf("levelUp"));
		for (int i = 0; i < 3; i++) {
			Tap("tutorialText");
		}
		Assert.Equal(Color.red, ColorOf("quest"));
		Tap("tutorialText");
		Assert.Equal(Color.red, ColorOf("zukan"));
		Tap("tutorialText");
		Assert.Equal("それじゃ、今日も紅魔館の平和の為に頑張りましょう。", TextOf("tutorialText"));
		Tap("tutorialText");
		Wait(1.9f);
		Assert.Equal("tutorialScene", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("mainScene", Application.loadedLevelName);
	}

	[Fact]
	public void J2_TapTheBoss()
	{
		// tekiNum 2 gives a 4000 HP boss; with these two damages a tap takes 20 HP and adds 1 to
		// expSum, which reads as 100 before anything is earned.
		PlayerPrefs.SetInt("tekiNum", 2);
		PlayerPrefs.SetString("player1damage", "300");
		PlayerPrefs.SetString("player2damage", "100");
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.Equal(4000, BossHP);
		Tap("3(Clone)");
		Assert.Equal(3980, BossHP);
		Assert.Equal("101", PlayerPrefs.GetString("expSum", ""));
		Assert.Equal("20", TextOf("New Game Object"));
		Assert.NotEqual(1, GameObject.Find("3(Clone)").transform.localScale.x);
		Wait(1);
		Assert.Equal(1, GameObject.Find("3(Clone)").transform.localScale.x);
		// After a reload the HP is still 3980, so damage carries across scene loads.
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.Equal(3980, BossHP);
	}

	[Fact]
	public void J3_BossDefeat()
	{
		// A saved slider value of "1" is what lets the single tap below defeat the boss.
		PlayerPrefs.SetString("slider", "1");
		Engine.LoadLevel("mainScene");
		Wait(1.5f);
		Tap("1(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("tekiNum", 0));
		Assert.Equal("0", PlayerPrefs.GetString("slider", ""));
		Assert.Null(GameObject.Find("BossHPFrame"));
		AudioSource enemy = GameObject.Find("1(Clone)").GetComponent<AudioSource>();
		// Times add up from the tap: by 2.1 s the BGM is gone, the enemy has played two one-shots
		// at pitch 1.2 and the flowers are out; by 6.0 s the enemy is fully transparent; by 6.2 s
		// mainScene has reloaded with enemy 2.
		Wait(2.1f);
		Assert.Null(GameObject.Find("BGM"));
		Assert.Equal(2, enemy.oneShots);
		Assert.Equal(1.2f, enemy.pitch);
		Assert.NotNull(GameObject.Find("hanafubuki(Clone)"));
		Wait(3.9f);
		Assert.Equal(0, GameObject.Find("1(Clone)").GetComponent<SpriteRenderer>().color.a);
		Wait(0.2f);
		Assert.Equal("mainScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("2(Clone)"));
	}

	[Fact]
	public void J4_HelpersAttack()
	{
		// Helpers 1 to 5 each get damage 100; p4 is left at level 0 and p5 is flagged as away on a
		// quest, so neither should be in the scene.
		PlayerPrefs.SetInt("tekiNum", 3);
		for (int i = 1; i <= 5; i++) {
			PlayerPrefs.SetInt("player" + i + "lv", i == 4 ? 0 : 100);
			PlayerPrefs.SetString("player" + i + "damage", "100");
		}
		CommonScript.p5questFlg = true;
		Engine.LoadLevel("mainScene");
		bool knife = false;
		bool sounanoka = false;
		for (int frame = 0; frame < 300; frame++) {
			Engine.Frame();
			foreach (GameObject shown in Engine.Objects) {
				if (shown.name == "New Game Object") {
					Assert.InRange(int.Parse(shown.GetComponent<Text>().text), 80, 120);
				}
				knife |= shown.name == "knife(Clone)" && shown.transform.localScale.x == 0.1f;
				sounanoka |= shown.name == "sounanoka(Clone)" && shown.GetComponent<Text>().fontSize == 42;
			}
		}
		Assert.True(knife && sounanoka);
		Assert.NotNull(GameObject.Find("p3"));
		Assert.Null(GameObject.Find("p4"));
		Assert.Null(GameObject.Find("p5"));
		// The bound expects at least three hits of 80 or more on a boss that starts at 8000 HP.
		Assert.True(BossHP <= 8000 - 3 * 80);
		Assert.True(double.Parse(PlayerPrefs.GetString("expSum", "")) > 100);
	}

	[Fact]
	public void J5_EXPAndPartyDisplay()
	{
		Engine.LoadLevel("zukanScene");
		Engine.Frame();
		Assert.Equal("経験値　100EXP", TextOf("exp"));
		Assert.Equal("仲間　0/10", TextOf("nakama"));
		PlayerPrefs.SetString("expSum", "1234567");
		PlayerPrefs.SetInt("nakama", 3);
		Engine.Quit();
		Restart();
		Engine.LoadLevel("zukanScene");
		Engine.Frame();
		Assert.Equal("経験値　1,234,567EXP", TextOf("exp"));
		Assert.Equal("仲間　3/10", TextOf("nakama"));
	}

	[Fact]
	public void J6_UnlockAndLevelUp()
	{
		Engine.LoadLevel("levelUpScene");
		Engine.Frame();
		Assert.Equal("", TextOf("name1"));
		Assert.Equal("開放に必要なEXP：15", TextOf("exp1"));
		Assert.Equal(Color.white, ColorOf("lvup1"));
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), ColorOf("lvup2"));
		Engine.Press(GameObject.Find("lvup1").transform.position);
		Engine.Frame();
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), ColorOf("lvup1"));
		Engine.Release();
		Assert.Equal(Color.white, ColorOf("lvup1"));
		Assert.Equal("咲夜", TextOf("name1"));
		Assert.Equal("Lv1", TextOf("lv1"));
		Assert.Equal("攻撃力：40", TextOf("attack1"));
		Assert.Equal("レベルアップ", TextOf("kaihou1"));
		Assert.Equal("仲間　1/10", TextOf("nakama"));
		// Unlocking cost 15 of the starting 100 EXP, and the first level-up costs 15 more,
		// bringing expSum to 70.
		Assert.Equal("85", PlayerPrefs.GetString("expSum", ""));
		Tap("lvup1");
		Assert.Equal("Lv2", TextOf("lv1"));
		Assert.Equal("攻撃力：43", TextOf("attack1"));
		Assert.Equal("次のLvまで：17", TextOf("exp1"));
		Assert.Equal("70", PlayerPrefs.GetString("expSum", ""));
	}

	[Fact]
	public void J7_TrainingQuest()
	{
		PlayerPrefs.SetInt("player1lv", 1);
		PlayerPrefs.SetString("player1damage", "400");
		Engine.LoadLevel("questScene");
		Engine.Frame();
		Tap("p1");
		// A damage of 400 yields a 30-second quest worth 4,000 EXP at 80 percent; the dialog is
		// logged as one line, with its lines joined by " / ".
		Assert.Equal(1, Count("[dialog] 咲夜でよろしいですか？ / 修行時間：30秒 / 獲得経験値：4,000 / 成功率：80％  [OK] [NO]"));
		DialogManager.Instance.Answer(true);
		Engine.Frame();
		Assert.StartsWith("＼", TextOf("kaiwa"));
		Wait(2.1f);
		Assert.Null(GameObject.Find("p1"));
		Assert.Equal("0:30", TextOf("New Game Object"));
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.Null(GameObject.Find("p1"));
		Engine.LoadLevel("questScene");
		Wait(25);
		Assert.Equal("0:05", TextOf("New Game Object"));
		// Seeding the random generator before the quest ends fixes the success roll: seed 1
		// succeeds here and seed 6 fails in RuleTests, so 100 + 4,000 gives 4100.
		Random.InitState(1);
		Wait(5);
		Assert.Equal(1, Count("[dialog] 咲夜の修行成功！ / 4,000EXP手に入れた！  [Close]"));
		Assert.Equal("4100", PlayerPrefs.GetString("expSum", ""));
		Assert.Null(GameObject.Find("New Game Object"));
		DialogManager.Instance.Answer(true);
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.NotNull(GameObject.Find("p1"));
	}

	[Fact]
	public void J8_Menu()
	{
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		AudioSource tapSound = GameObject.Find("menu(Clone)").GetComponent<AudioSource>();
		Tap("battle");
		Wait(1);
		Assert.Equal("mainScene", Application.loadedLevelName);
		Assert.Equal(0, tapSound.oneShots);
		Tap("levelUp");
		Assert.Equal(1, tapSound.oneShots);
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), ColorOf("levelUp"));
		// levelUp is grayed at once and the scene changes between 0.1 and 0.15 seconds later;
		// quest, tapped on the new scene, takes between 0.2 and 0.3 seconds.
		Wait(0.1f);
		Assert.Equal("mainScene", Application.loadedLevelName);
		Wait(0.05f);
		Assert.Equal("levelUpScene", Application.loadedLevelName);
		Tap("quest");
		Wait(0.2f);
		Assert.Equal("levelUpScene", Application.loadedLevelName);
		Wait(0.1f);
		Assert.Equal("questScene", Application.loadedLevelName);
		// timeCanvas outlives the move to zukanScene, which doesn't build it, and is switched off
		// there.
		Assert.True(GameObject.Find("timeCanvas").GetComponent<Canvas>().enabled);
		Tap("zukan");
		Wait(0.3f);
		Assert.Equal("zukanScene", Application.loadedLevelName);
		Assert.False(GameObject.Find("timeCanvas").GetComponent<Canvas>().enabled);
		Tap("battle");
		Wait(0.3f);
		Assert.Equal("mainScene", Application.loadedLevelName);
	}

	[Fact]
	public void J9_DoubleSpeed()
	{
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		// The bai button is absent until the bai pref is 1; after that the taps switch between 通常
		// at time scale 1 and 倍速 at 2.
		Assert.Null(GameObject.Find("bai"));
		PlayerPrefs.SetInt("bai", 1);
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Tap("bai");
		Assert.Equal("通常", TextOf("baiText"));
		Assert.Equal(1, Time.timeScale);
		Tap("bai");
		Assert.Equal("倍速", TextOf("baiText"));
		Assert.Equal(2, Time.timeScale);
	}

	[Fact]
	public void J10_EmptyTheBossHP()
	{
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Tap("c");
		Assert.Null(GameObject.Find("BossHPFrame"));
		Assert.Equal(1, PlayerPrefs.GetInt("tekiNum", 0));
	}

	[Fact]
	public void J11_BGM()
	{
		PlayerPrefs.SetInt("tekiNum", 7);
		Engine.LoadLevel("mainScene");
		AudioSource bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
		Assert.Equal("bgm2", bgm.clip.name);
		Assert.True(bgm.isPlaying);
		Wait(1.5f);
		Assert.Equal(0.8f, bgm.volume);
		Engine.LoadLevel("zukanScene");
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.Same(bgm, Engine.Objects.Single(shown => shown.name == "BGM").GetComponent<AudioSource>());
		Tap("c");
		Wait(1.5f);
		// A Unity object compares false once destroyed, so this checks that the boss defeat faded
		// the BGM to 0 and removed it.
		Assert.False(bgm);
		Assert.Equal(0, bgm.volume);
		Engine.LoadLevel("mainScene");
		bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
		Wait(0.5f);
		Tap("c");
		Wait(1.5f);
		Assert.False(bgm);
	}

	[Fact]
	public void J12_GoogleAdsAndReview()
	{
		PlayerPrefs.SetString("expSum", "5");
		for (int load = 1; load <= 29; load++) {
			Engine.LoadLevel("zukanScene");
			Engine.Frame();
			// An interstitial shows on every tenth load: load / 10 is 0 for loads 1 to 9, 1 for 10
			// to 19 and 2 for 20 to 29.
			Assert.Equal(load / 10, Count("[ad] shown: interstitial"));
		}
		Assert.Equal(29, Count("[ad] shown: SmartBanner banner"));
		Assert.Equal(28, Count("[ad] hidden: SmartBanner banner"));
		Assert.Equal(1, Count("HandleAdLoaded"));
		Assert.Equal(3, Count("HandleInterstitialLoaded"));
		// The review offer appears once in the 29 loads; answering yes adds 100,000 to the
		// starting 5 and opens the store page.
		Assert.Equal(1, Count("100,000EXPプレゼント！  [レビューをする] [今はしない]"));
		DialogManager.Instance.Answer(true);
		Assert.Equal("100005", PlayerPrefs.GetString("expSum", ""));
		Assert.Equal(1, Count("[url] https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void J13_AdSdkStartAndPauseLog()
	{
		Engine.LoadLevel("zukanScene");
		Engine.Frame();
		Engine.Pause(true);
		Engine.Pause(false);
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		// Two loads start the ad SDK only once and leave a single resume object.
		Assert.Equal(1, Count("[ad] appC cloud started with media key YOUR_MEDIA_KEY"));
		Assert.Single(Engine.Objects, shown => shown.name == "resume");
		Assert.Equal(1, Count("applicationWillResignActive or onPause"));
		Assert.Equal(1, Count("applicationDidBecomeActive or onResume"));
	}

	[Fact]
	public void J14_IMobileFullScreenAd()
	{
		Engine.LoadLevel("mainScene");
		// The first mainScene load only starts the ad; the full-screen spot is registered once and
		// shown on each of the next two loads.
		Assert.Equal(1, Count("[ad] i-mobile started spot YOUR_IMOBILE_SID"));
		Assert.Equal(0, Count("[ad] i-mobile shown"));
		Engine.LoadLevel("mainScene");
		Engine.LoadLevel("mainScene");
		Assert.Equal(1, Count("[ad] i-mobile registered full-screen spot YOUR_IMOBILE_SID"));
		Assert.Equal(2, Count("[ad] i-mobile shown: full-screen spot YOUR_IMOBILE_SID"));
	}

	[Fact]
	public void J15_Effects()
	{
		Engine.LoadLevel("mainScene");
		Object.Instantiate(GameObject.Find("p3").GetComponent<p3Script>().effect);
		Object.Instantiate(GameObject.Find("p3").GetComponent<p3Script>().chargeEffect);
		GameObject flowers = (GameObject)Object.Instantiate(GameObject.Find("1(Clone)").GetComponent<sliderScript>().hanafubukiEfffect);
		// Waits add up: the effect is gone between 1.95 and 2.05 s and the charge effect by 3.05
		// s; cirno still stands at x = -1 at 59.75 s, is turned and moving at 62.75 s, and is back
		// at angle 0 at x 10.66 by 66.25 s.
		Wait(1.95f);
		Assert.NotNull(GameObject.Find("effect(Clone)"));
		Wait(0.1f);
		Assert.Null(GameObject.Find("effect(Clone)"));
		Assert.NotNull(GameObject.Find("chargeEffect(Clone)"));
		Wait(1);
		Assert.Null(GameObject.Find("chargeEffect(Clone)"));
		Assert.Equal(3, flowers.GetComponent<AudioSource>().oneShots);
		Transform cirno = GameObject.Find("cirno").transform;
		Wait(56.7f);
		Assert.Equal(-1, cirno.position.x);
		Wait(3);
		Assert.InRange(cirno.position.x, -0.9f, 10.6f);
		Assert.NotEqual(0, cirno.eulerAngles.y);
		Wait(3.5f);
		Assert.Equal(10.66f, cirno.position.x, 3);
		Assert.Equal(0, cirno.eulerAngles.y);
	}

	[Fact]
	public void J16_FadeSample()
	{
		Engine.LoadLevel("zukanScene");
		// FadeSample on a fresh object loads Scene1 about two seconds later; Scene1 is not a name
		// Scenes.Register adds, and the test expects no Main Camera after the load.
		new GameObject("button").AddComponent<FadeSample>().FadeScene();
		Wait(1.9f);
		Assert.Equal("zukanScene", Application.loadedLevelName);
		Wait(0.2f);
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Main Camera"));
	}
}
