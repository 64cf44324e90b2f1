// Stand-in for the Adsetus ads SDK: showing an ad only writes a line.
using System;

public class Adsetus
{
    public static void ShowAd()
    {
        Console.WriteLine("ad shown");
    }
}
