// Stand-in for IntegerAdsManager, the game's ad network (not rebuilt): it shows no ads. ShowMoreGames
// prints that the more-games page shows and keeps IsMoreGamesShowing true until the player closes the
// page (the example's `back` command calls CloseMoreGames).
using System;

public class IntegerAdsManager
{
	public static IntegerAdsManager Instance = new IntegerAdsManager();
	public bool IsMoreGamesShowing;

	public void ShowMoreGames()
	{
		Console.WriteLine("more games page shows");
		IsMoreGamesShowing = true;
	}

	public void CloseMoreGames()
	{
		IsMoreGamesShowing = false;
	}
}
