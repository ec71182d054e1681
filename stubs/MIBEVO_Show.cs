// Advertising stand-in (not the advert service): interstitial adverts are not shown here.
using System;

public class MIBEVO_Show
{
	public static MIBEVO_Show Instance = new MIBEVO_Show();

	public bool show_on_timer;

	public void ShowNow()
	{
		Console.WriteLine("Advert: none shown (advertising stand-in)");
	}
}
