// Stand-in for the ad service the loading screens call: it shows no ad, it prints which one was
// asked for.
using System;

public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    public void ShowVideo ()
    {
        Console.WriteLine("AdManager.ShowVideo");
    }

    public void ShowBanner ()
    {
        Console.WriteLine("AdManager.ShowBanner");
    }
}
