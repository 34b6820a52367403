/*
 * Drives the shop screen from the start menu, with coin and key counts put straight into
 * PlayerPrefs before it opens. Buy, next and tab clicks are checked against the PlayerPrefs
 * counters they change, the title and price texts, and the scale and material of the items in
 * shopMain.nowObj. Each "click next" is followed by 20 frames before the next click or check.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// n counts from 1, so Item(1) is child 0 of the open tab's object.
	/// </summary>
	static Transform Item(int n)
	{
		return shopMain.nowObj.GetChild(n - 1);
	}

	[Fact]
	public void BuyingTheFirstBoostLevelSpendsItsPriceAndRaisesTheLevel()
	{
		PlayerPrefs.SetInt("NumberOfNormals", 2000);
		Run("click shop; wait 2");
		Assert.Equal("Power Up\nBroomstick", Text("ShopTitle"));
		Assert.Equal("500", Text("Price"));
		// Although the constructor cleared PlayerPrefs, 5 keys and 5 freezes are expected once the
		// shop is open.
		Assert.Equal(5, PlayerPrefs.GetInt("totalNumberOfKook"));
		Assert.Equal(5, PlayerPrefs.GetInt("NumberOfFreeze"));
		Run("click buy; wait 1");
		// 2000 − 500 = 1500, and the next boost level is then priced at 1000.
		Assert.Equal(1500, PlayerPrefs.GetInt("NumberOfNormals"));
		Assert.Equal(1, PlayerPrefs.GetInt("BoostLevel"));
		Assert.True(PowerUps.boostActive);
		Assert.Equal("1000", Text("Price"));
		// The first wheelchair level, too, lasts that level's time.
		Run("click next; wait 20; click next; wait 20; click next; wait 20; click buy; wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("wheelchairLevel"));
		Assert.Equal(36 + 8, Raycast.wheelchairTime);
	}

	[Fact]
	public void TooFewCoinsOrKeysShowsTheMessageSpendsNothing()
	{
		PlayerPrefs.SetInt("NumberOfNormals", 100);
		PlayerPrefs.SetInt("totalNumberOfKook", 2);
		Run("click shop; wait 2; click buy; wait 1");
		// The message reaches Host output, which Play captures in its writer. Coins and boost
		// level stay unchanged.
		Assert.Contains("[GUI] You don't have enough Coins", output.ToString());
		Assert.Equal(100, PlayerPrefs.GetInt("NumberOfNormals"));
		Assert.Equal(0, PlayerPrefs.GetInt("BoostLevel"));
		// After 120 frames the focus moves two items on to Mega Coin, which is paid in keys, and
		// the 2 keys held are too few.
		Run("wait 120; click next; wait 20; click next; wait 20; click buy; wait 1");
		Assert.Equal("Power Up\nMega Coin", Text("ShopTitle"));
		Assert.Contains("[GUI] You don't have enough Keys", output.ToString());
		Assert.Equal(2, PlayerPrefs.GetInt("totalNumberOfKook"));
	}

	[Fact]
	public void SingleUsesAddAChargeAndAThemeIsBoughtOnce()
	{
		PlayerPrefs.SetInt("NumberOfNormals", 1500);
		Run("click shop; wait 2; click SingleUses; wait 2; click buy; wait 1");
		// The freeze bought on the SingleUses tab adds one to the 5 already held.
		Assert.Equal(6, PlayerPrefs.GetInt("NumberOfFreeze"));
		Run("click BackGrounds; wait 2; click next; wait 20; click buy; wait 1; click buy; wait 1");
		// 1500 − 200 = 1300 goes on the freeze and one theme. The second buy of the same theme
		// spends nothing, selects it and hides its price.
		Assert.Equal(200, PlayerPrefs.GetInt("NumberOfNormals"));
		Assert.Equal(2, PlayerPrefs.GetInt("Selected"));
		Assert.False(GameObject.Find("Price").GetComponent<GUIText>().enabled);
		// Another tab shows its prices again.
		Run("click Ups; wait 2");
		Assert.True(GameObject.Find("Price").GetComponent<GUIText>().enabled);
		Assert.Equal("500", Text("Price"));
	}

	[Fact]
	public void TabsOpenNextMovesTheFocusAndBackLeaves()
	{
		Run("click shop; wait 2; click SingleUses; wait 2");
		Assert.Equal("SingleUses(Clone)", shopMain.nowObj.name);
		// The focused item is scaled to 1.25 with its "On" material; when the focus moves on, it
		// returns to 1 with the "Off" material.
		Assert.Equal(1.25f, Item(1).localScale.x);
		Assert.Equal("singleOn0", Item(1).renderer.sharedMaterial.name);
		Run("click next; wait 20");
		// witchItem holds the 1-based index of the focused item.
		Assert.Equal(2, just_collide.witchItem);
		Assert.Equal(1.25f, Item(2).localScale.x);
		Assert.Equal(1f, Item(1).localScale.x);
		Assert.Equal("singleOff0", Item(1).renderer.sharedMaterial.name);
		Run("click Store; wait 2; click Ups; wait 2; click Store; wait 2");
		// After leaving Store and coming back, the first item is expected at 1.2, compared to 3
		// decimal places.
		Assert.Equal(1.2f, Item(1).localScale.x, 3);
		Run("click back; wait 2");
		Assert.True(Shown("StartMenu(Clone)"));
		Assert.False(Shown("ShopScreen(Clone)"));
	}

	[Fact]
	public void AStorePackCreditsItsCoinsOnlyWhenPaid()
	{
		Run("click shop; wait 2; click Store; wait 2; click next; wait 20; click next; wait 20; click next; wait 20");
		Assert.Equal("Store\nWrist clock", Text("ShopTitle"));
		Run("click buy; wait 1");
		// Without a paid answer the buy credits nothing. The finally block sets the answer back so
		// no later test is paid.
		Assert.Equal(0, PlayerPrefs.GetInt("NumberOfNormals"));
		SoomlaStore.AnswerPaidForTest(true);
		try
		{
			Run("click buy; wait 1");
		}
		finally
		{
			SoomlaStore.AnswerPaidForTest(false);
		}
		Assert.Equal(2000, PlayerPrefs.GetInt("NumberOfNormals"));
	}
}
