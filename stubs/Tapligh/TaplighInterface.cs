// Stand-in for the Tapligh video-ad service: a plain stand-in that answers as the service would,
// later and not inside the call: LoadAd reports the ad ready, ShowAd then reports the reward.
using System;
using UnityEngine;

public class TaplighInterface
{
    static TaplighInterface instance;

    // Game seconds the stand-in takes to load an ad and to play it.
    public const float LoadSeconds = 0.2f;
    public const float ShowSeconds = 0.5f;

    public Action<string> OnLoadReadyListener;
    public Action<string> OnRewardReadyListener;

    public static TaplighInterface Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TaplighInterface();
            }
            return instance;
        }
    }

    public void InitializeTapligh(string token)
    {
    }

    public void LoadAd(string unitCode)
    {
        Engine.Later(LoadSeconds, () =>
        {
            if (OnLoadReadyListener != null)
            {
                OnLoadReadyListener(unitCode);
            }
        });
    }

    public void ShowAd(string unitCode)
    {
        Debug.Log("[ad] video shown");
        Engine.Later(ShowSeconds, () =>
        {
            if (OnRewardReadyListener != null)
            {
                OnRewardReadyListener(unitCode);
            }
        });
    }
}
