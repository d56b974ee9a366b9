// Stand-in for the ad service's caller: it shows no ad, and writes one line saying which ad was
// asked for.
using UnityEngine;

public class AdsCallerManager
{
    public static AdsCallerManager Instance { get; } = new AdsCallerManager();

    public void LoadAdCall() => Ask("LoadAdCall");
    public void LevelCompleteAdCall() => Ask("LevelCompleteAdCall");
    public void LevelFailedAdCall() => Ask("LevelFailedAdCall");
    public void PauseAdCall() => Ask("PauseAdCall");

    static void Ask(string ad) => Debug.Log("Ad asked for: " + ad);
}
