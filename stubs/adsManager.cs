// Stand-in for the ad service: shows no ad and sends nothing, it prints each call the game makes.
using System.Runtime.CompilerServices;
using UnityEngine;

public class adsManager
{
    public static readonly adsManager Instance = new adsManager();

    static void Call([CallerMemberName] string name = null) => Debug.Log("ads: " + name);

    public void AdmobInter() => Call();
    public void showLargeAdTopLeft() => Call();
    public void removeLargeAdTopLeft() => Call();
    public void showLargeAdTopRight() => Call();
    public void removeLargeAdTopRight() => Call();
    public void showLargeAdBottomLeft() => Call();
    public void removeLargeAdBottomLeft() => Call();
    public void showLargeAdBottomRight() => Call();
    public void showSmallAdTopLeft() => Call();
    public void removeSmallAdTopLeft() => Call();
    public void showAdOnLevelComplete() => Call();
    public void showAdOnLevelFailed() => Call();
}
