// Stand-in for the Taltetix ad and platform service: it shows no ad and only prints which one was
// asked for.
using System;
using UnityEngine;

public enum AD_MODE
{
	AM_INSERT,
	AM_NATIVE
}

public enum AD_POS
{
	AP_STARTGAME,
	AP_HOMEGAMERESULTWINDOW
}

public class TaltetixFacade
{
	public static readonly TaltetixFacade Instance = new TaltetixFacade();

	public void ShowAd(AD_MODE mode, AD_POS pos)
	{
		Console.WriteLine("ad asked for: " + mode + " " + pos + " (none shown)");
	}

	public void OnQuit()
	{
		Application.Quit();
	}
}
