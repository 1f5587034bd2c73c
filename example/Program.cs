// The start: plays the host's part for the first scene, the splash, building its objects as the scene
// would hold them (inactive, fields set, then active), runs about six seconds of game time and prints
// what the scripts have set. Run from the project's root, where the stubs/server links point.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

static class Program
{
    static void Main()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.SetActive(false);
        camera.AddComponent<Camera>();
        camera.AddComponent<FullScreen>();

        GameObject touch = new GameObject("TouchParticles");
        touch.SetActive(false);
        touch.AddComponent<ParticleSystem>();

        GameObject bg = new GameObject("BG");
        bg.SetActive(false);
        Sound sound = bg.AddComponent<Sound>();
        sound.audioBG = bg.GetComponent<AudioSource>();
        sound.audioClick = bg.AddComponent<AudioSource>();
        sound.audio_NPT = bg.AddComponent<AudioSource>();
        sound.audio_beatuful = bg.AddComponent<AudioSource>();
        sound.particlesTouch = touch;

        GameObject loadAdsApp = new GameObject("LoadAdsApp");
        loadAdsApp.SetActive(false);
        LoadRemotePolicy policy = loadAdsApp.AddComponent<LoadRemotePolicy>();
        policy.LinkServer = "file://stubs/server/policy.txt";
        policy.LinkServerForEnd = "file://stubs/server/policy_end.txt";
        loadAdsApp.AddComponent<TestConnect>().LinkServer = policy.LinkServer;
        LoadXmlImage image = loadAdsApp.AddComponent<LoadXmlImage>();
        LoadAdsInApp adsInApp = loadAdsApp.AddComponent<LoadAdsInApp>();

        GameObject ads = new GameObject("AdsManager");
        ads.SetActive(false);
        ads.AddComponent<MyAdsManager>();

        foreach (GameObject go in new[] { camera, bg, loadAdsApp, ads })
        {
            go.SetActive(true);
        }
        Engine.Run(6);

        Console.WriteLine("Level now loaded: " + Application.loadedLevelName);
        Console.WriteLine("Remote settings: privacy button " + policy.BtPrivacyShow + ", policy " + policy.PolicyShow
            + ", case " + policy.caseToUse + ", load time " + policy.loadTime + " s, show time " + policy.showTime + " s");
        Console.WriteLine("Ads links: " + adsInApp.AdsImageLink + ", " + adsInApp.FullAdsLink);
        Console.WriteLine("Promotion image: store id " + image.GooglePlayId + ", image " + image.mySprite.texture.width
            + " x " + image.mySprite.texture.height + "; end reply's store id " + image.GooglePlayIdEnd);
        Console.WriteLine("Banner showing: " + BannerView.Showing);
    }
}
