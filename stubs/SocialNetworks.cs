// Stand-in for the share plug-in: instead of opening the device's share sheet it writes
// "share: TITLE URL".
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url) => Console.WriteLine("share: " + title + " " + url);
}
