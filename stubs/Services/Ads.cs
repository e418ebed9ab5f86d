// Stand-in for the ad services (UnityEngine.Advertisements and the game's AdmobIniBanner glue): no
// video is ever ready and no ad is ever shown.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static bool IsReady(string zone) => false;
        public static void Show(string zone, ShowOptions options) => Engine.Log("ads: no video to show");
    }
}

public class AdmobIniBanner : MonoBehaviour
{
    public static AdmobIniBanner AIB;
    void Awake() { AIB = this; }
    public void VideoShow() { }
    public void InterstitialShow() { }
    public void Exit() { }
}
