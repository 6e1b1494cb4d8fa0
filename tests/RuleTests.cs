/*
 * Pins down the numbers and branches behind the jobs with the same AppRun helpers: each case seeds
 * PlayerPrefs, loads a scene, runs a frame and taps, then reads back prefs and texts. Each Theory
 * row gives one input and the exact value it must yield.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : AppRun
{
	/// <summary>
	/// Boss HP at tekiNum 0, 2 and 11 is 1000, 4000 and 1,740,800; at 100 the product no longer
	/// fits and the HP falls back to 1.
	/// </summary>
	[Theory]
	[InlineData(0, 1000f)]
	[InlineData(2, 4000f)]
	[InlineData(11, 1740800f)]
	[InlineData(100, 1f)]
	public void BossHPGrowsByTheFactorOfEachBeatenEnemyAndFallsBackToOneOnOverflow(int tekiNum, float hp)
	{
		PlayerPrefs.SetInt("tekiNum", tekiNum);
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Assert.Equal(hp, GameObject.Find("BossSlider").GetComponent<Slider>().maxValue);
	}

	/// <summary>
	/// Defeating boss 6 goes straight to 8, and defeating 67 reaches 68 and sets bai to 1, which
	/// shows the double-speed button.
	/// </summary>
	[Theory]
	[InlineData(6, 8, 0)]
	[InlineData(67, 68, 1)]
	public void DefeatSkipsEnemySevenAndOpensDoubleSpeedAtSixtyEight(int before, int after, int bai)
	{
		PlayerPrefs.SetInt("tekiNum", before);
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Tap("c");
		Assert.Equal(after, PlayerPrefs.GetInt("tekiNum", 0));
		Assert.Equal(bai, PlayerPrefs.GetInt("bai", 0));
	}

	[Fact]
	public void TapWithoutPartyDamageStillTakesOneHPAndGivesOneEXP()
	{
		// A damage total of 9 still takes 1 HP, 1000 to 999, and gives 1 EXP.
		PlayerPrefs.SetString("player1damage", "9");
		Engine.LoadLevel("mainScene");
		Engine.Frame();
		Tap("1(Clone)");
		Assert.Equal(999, BossHP);
		Assert.Equal("101", PlayerPrefs.GetString("expSum", ""));
	}

	[Fact]
	public void UnlockNeedsMoreEXPThanItsCost()
	{
		// 15 EXP equals the first unlock's cost, which is not enough; J6 unlocks with 100.
		PlayerPrefs.SetString("expSum", "15");
		Engine.LoadLevel("levelUpScene");
		Engine.Frame();
		Tap("lvup1");
		Assert.Equal("", TextOf("name1"));
		Assert.Equal(0, PlayerPrefs.GetInt("player1lv", 0));
		Assert.Equal("15", PlayerPrefs.GetString("expSum", ""));
	}

	[Theory]
	[InlineData(9, 175)]
	[InlineData(99, 513000100)]
	[InlineData(199, 5130150300100)]
	[InlineData(299, 5130150324930100)]
	public void LevelUpAttackGrowsByEachLevelAndMultipliesAtHundreds(int level, double attack)
	{
		// Each row raises player 1 from level n to n + 1; the cost is the stored 1000 EXP, and the
		// next cost becomes 1150, 15 percent more.
		PlayerPrefs.SetString("expSum", "100000");
		PlayerPrefs.SetInt("player1lv", level);
		PlayerPrefs.SetString("player1damage", "100");
		PlayerPrefs.SetString("player1exp", "1000");
		Engine.LoadLevel("levelUpScene");
		Engine.Frame();
		Tap("lvup1");
		Assert.InRange(double.Parse(PlayerPrefs.GetString("player1damage", "")), attack * 0.999999, attack * 1.000001);
		Assert.Equal("1150", PlayerPrefs.GetString("player1exp", ""));
		Assert.Equal("99000", PlayerPrefs.GetString("expSum", ""));
	}

	[Theory]
	[InlineData(2, "ルーミア", "732", "143")]
	[InlineData(3, "大妖精", "6,119", "667")]
	[InlineData(4, "美鈴", "38,768", "6,785")]
	[InlineData(5, "小悪魔", "385,211", "81,075")]
	[InlineData(6, "パチュリー", "5,465,195", "1,322,500")]
	[InlineData(7, "レミリア", "75,690,799", "25,207,999")]
	[InlineData(8, "フランドール", "1,676,816,136", "556,024,988")]
	[InlineData(9, "魔理沙", "55,591,312,232", "20,370,007,078")]
	[InlineData(10, "霊夢", "2,543,359,877,875", "1,142,634,950,811")]
	public void EachCharacterUnlocksAndLevelsUpWithItsOwnNameAndGrowth(int n, string name, string attack, string nextCost)
	{
		// Enough EXP for anything: the character is unlocked, forced to level 9 and raised to 10,
		// and nakama reads 1/10 because only that one is unlocked.
		PlayerPrefs.SetString("expSum", "9999999999999");
		Engine.LoadLevel("levelUpScene");
		Engine.Frame();
		Tap("lvup" + n);
		Assert.Equal(name, TextOf("name" + n));
		Assert.Equal("仲間　1/10", TextOf("nakama"));
		PlayerPrefs.SetInt("player" + n + "lv", 9);
		Tap("lvup" + n);
		Assert.Equal("Lv10", TextOf("lv" + n));
		Assert.Equal("攻撃力：" + attack, TextOf("attack" + n));
		Assert.Equal("次のLvまで：" + nextCost, TextOf("exp" + n));
	}

	[Fact]
	public void QuestDeclinedOrLockedStartsNothing()
	{
		PlayerPrefs.SetInt("player2lv", 1);
		PlayerPrefs.SetString("player2damage", "100");
		Engine.LoadLevel("questScene");
		Engine.Frame();
		// p3 has no saved level or damage; the test expects no dialog and one FormatException in
		// the log.
		Tap("p3");
		Assert.False(DialogManager.Instance.IsOpen);
		Assert.Equal(1, Count("FormatException"));
		// Declining p2's quest leaves p2 in place and its flag false, with no iyadaCanvas clone.
		Tap("p2");
		DialogManager.Instance.Answer(false);
		Wait(2.1f);
		Assert.NotNull(GameObject.Find("p2"));
		Assert.False(CommonScript.p2questFlg);
		Assert.Null(GameObject.Find("iyadaCanvas(Clone)"));
	}

	[Fact]
	public void FailedQuestAddsNoEXPAndFreesTheHelper()
	{
		PlayerPrefs.SetInt("player1lv", 1);
		PlayerPrefs.SetString("player1damage", "400");
		Engine.LoadLevel("questScene");
		Engine.Frame();
		Tap("p1");
		DialogManager.Instance.Answer(true);
		Wait(32);
		// The seed is set before the quest's end, so its roll uses it, and seed 6 makes that roll
		// fail.
		Random.InitState(6);
		Wait(0.2f);
		Assert.Equal(1, Count("[dialog] 咲夜の修行失敗...もう一度挑戦しましょう！  [Close]"));
		Assert.Equal("100", PlayerPrefs.GetString("expSum", ""));
		Assert.False(CommonScript.p1questFlg);
	}

	[Fact]
	public void DeclinedReviewGivesNothingAndIsNotAskedAgain()
	{
		// Across 58 loads the review offer comes once; declining it gives no EXP and opens no
		// link.
		for (int load = 1; load <= 58; load++) {
			Engine.LoadLevel("zukanScene");
			Engine.Frame();
			if (DialogManager.Instance.IsOpen) {
				DialogManager.Instance.Answer(false);
			}
		}
		Assert.Equal(1, Count("100,000EXPプレゼント"));
		Assert.Equal(0, Count("[url]"));
		Assert.Equal("100", PlayerPrefs.GetString("expSum", ""));
	}

	[Fact]
	public void BgmStopSilencesMusicAndTapSounds()
	{
		// bgmStop 1 keeps the BGM silent and stops the enemy and menu tap sounds.
		PlayerPrefs.SetInt("bgmStop", 1);
		Engine.LoadLevel("mainScene");
		Wait(1.5f);
		Assert.False(GameObject.Find("BGM").GetComponent<AudioSource>().isPlaying);
		Tap("1(Clone)");
		Tap("levelUp");
		Assert.Equal(0, GameObject.Find("1(Clone)").GetComponent<AudioSource>().oneShots);
		Assert.Equal(0, GameObject.Find("menu(Clone)").GetComponent<AudioSource>().oneShots);
	}
}
