using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void CoinsAndVehicleUnlocksOutliveARestart()
	{
		Play.Start("Data");
		Play.Steps("wait 0.1");
		GeneralDataManager.Instance.AddCoins(6);
		LSVehicleDataManager.Instance.Vehicles[1].Unlock();
		LSVehicleDataManager.Instance.Save();

		// Passing keepPrefs makes the restart read the saved prefs instead of starting as a new
		// device.
		var output = Play.Scenes("", true, "Data");
		Assert.Contains("[analytics] session started", output);
		Assert.Contains("6 coins", output);
		Assert.True(LSVehicleDataManager.Instance.Vehicles[1].IsUnlocked);
	}

	[Fact]
	public void SpendingMoreThanIsHeldOrANegativeAmountIsRefused()
	{
		Play.Start("Data");
		Play.Steps("wait 0.1");
		var coins = GeneralDataManager.Instance;
		coins.AddCoins(10);
		// The negative amount is ignored, so the balance stays at 10.
		coins.AddCoins(-5);
		Assert.False(coins.SpendCoins(11));
		Assert.False(coins.SpendCoins(-1));
		Assert.Equal(10, coins.NumCoins);
		Assert.True(coins.SpendCoins(4));
		Assert.Equal(6, coins.NumCoins);
	}

	[Fact]
	public void SavedKeysLoadBackWithDefaultsForWhatIsMissingOrUnreadable()
	{
		Engine.Reset(null);
		var save = new SaveDataString("test");
		save.Add("car", new[] { "true", "12", "1.5" });
		save.Add("truck", new[] { "", "twelve" });
		save.Save();

		var loaded = SaveDataString.Load("test");
		Assert.Equal(new[] { "car", "truck" }, loaded.GetKeys());
		Assert.True(loaded.GetBool("car", 0, false));
		Assert.Equal(12, loaded.GetInt("car", 1, 0));
		Assert.Equal(1.5f, loaded.GetFloat("car", 2, 0));
		// An empty value reads as false, not as the default.
		Assert.False(loaded.GetBool("truck", 0, true));
		// "twelve" does not parse, so the default 7 comes back, as it does for the missing key
		// "bus" and the missing index 3.
		Assert.Equal(7, loaded.GetInt("truck", 1, 7));
		Assert.Equal(7, loaded.GetInt("bus", 0, 7));
		Assert.Equal("none", loaded.GetString("car", 3, "none"));
	}

	[Fact]
	public void TheCheaterStringLoadsNothing()
	{
		Engine.Reset(null);
		// This exact stored string loads as an empty save.
		PlayerPrefs.SetString("test", "#cheater#");
		Assert.Empty(SaveDataString.Load("test").GetKeys());
	}
}
