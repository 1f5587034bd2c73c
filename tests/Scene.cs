// The host's part for the tests: each test starts from an empty world with a "Main Camera" and builds
// its scene's objects as a scene would hold them (inactive, fields set, then active).
using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected const string Reply = "file://stubs/server/policy.txt";
    protected const string ReplyEnd = "file://stubs/server/policy_end.txt";

    protected Scene()
    {
        Engine.Clear();
        string root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs", "server")))
        {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
        }
        Directory.SetCurrentDirectory(root);
        // A new launch of the game: the ads manager's shared state starts empty.
        foreach (FieldInfo f in typeof(MyAdsManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
        {
            if (f.FieldType != typeof(string))
            {
                f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
        }
        InterstitialAd.ShowCount = 0;
        BannerView.Showing = false;
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>An inactive object with a box collider, and the components given.</summary>
    protected static GameObject Box(string name, float x = 0, float y = 0)
    {
        GameObject go = Obj(name, x, y);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    protected static void On(params GameObject[] objects)
    {
        foreach (GameObject go in objects)
        {
            go.SetActive(true);
        }
    }

    protected static void Click(float x, float y)
    {
        Engine.Pointer(x, y, true);
        Engine.Frame();
        Engine.Pointer(x, y, false);
        Engine.Frame();
    }

    /// <summary>Presses at the first point and moves there, held, to the second.</summary>
    protected static void Drag(float x, float y, float toX, float toY)
    {
        Engine.Pointer(x, y, true);
        Engine.Frame();
        Engine.Pointer(toX, toY, true);
        Engine.Frame();
    }

    /// <summary>A prefab: an inactive object that is only instantiated.</summary>
    protected static GameObject Prefab(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    protected static SoundEffect BGScreen()
    {
        GameObject go = Obj("BGScreen");
        SoundEffect effect = go.AddComponent<SoundEffect>();
        effect.audioFinishAction = go.AddComponent<AudioSource>();
        effect.audioFinishScreen = go.AddComponent<AudioSource>();
        effect.audioStar1 = go.AddComponent<AudioSource>();
        On(go);
        return effect;
    }

    protected static Sound BG()
    {
        GameObject go = Obj("BG");
        Sound sound = go.AddComponent<Sound>();
        sound.audioBG = go.GetComponent<AudioSource>();
        sound.audioClick = go.AddComponent<AudioSource>();
        sound.audio_NPT = go.AddComponent<AudioSource>();
        On(go);
        return sound;
    }

    /// <summary>The next step, dormant until Active: its collider is off.</summary>
    protected static ActiveToPlay NextStep()
    {
        GameObject go = Box("Next", 20, 20);
        go.GetComponent<BoxCollider2D>().enabled = false;
        ActiveToPlay next = go.AddComponent<ActiveToPlay>();
        On(go);
        return next;
    }

    /// <summary>"LoadAdsApp" as the first scene holds it, reading the stubs/server replies.</summary>
    protected static LoadRemotePolicy LoadAdsApp(string reply = Reply)
    {
        GameObject go = Obj("LoadAdsApp");
        LoadRemotePolicy policy = go.AddComponent<LoadRemotePolicy>();
        policy.LinkServer = reply;
        policy.LinkServerForEnd = ReplyEnd;
        go.AddComponent<TestConnect>().LinkServer = Reply;
        go.AddComponent<LoadXmlImage>();
        go.AddComponent<LoadAdsInApp>();
        On(go);
        return policy;
    }
}
