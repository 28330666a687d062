// Stand-in for the Vungle ad SDK: it starts nothing, it prints the app ids it was given.
using System;

public static class Vungle
{
    public static void init (string androidAppId, string iosAppId, string windowsAppId)
    {
        Console.WriteLine("Vungle.init " + androidAppId + " " + iosAppId + " " + windowsAppId);
    }
}
