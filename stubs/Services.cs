// Stand-ins for the outside services the game calls: Facebook sign-in (never signed in), the
// RewardMob reward SDK (records and logs each reward), the billing plugin (every purchase fails,
// unpaid, on a later frame), and the namespaces that the scripts name but take nothing from.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsLoggedIn { get { return false; } }
    }
}

namespace RewardMobSDK
{
    public class RewardMob
    {
        private static RewardMob _instance;
        public static RewardMob instance { get { return _instance ?? (_instance = new RewardMob()); } }

        public readonly List<string> rewardsSent = new List<string>();
        public bool isButtonVisible;

        public void SendReward(string message, int count)
        {
            rewardsSent.Add(message + " x" + count);
            Debug.Log("RewardMob reward: " + message + " x" + count);
        }

        public void ShowButton() { isButtonVisible = true; }
        public void HideButton() { isButtonVisible = false; }
    }
}

public static class GameBillingManager
{
    public static event Action<string> purchaseFailedEvent;

    public static void init() { }

    public static void purchase(string productId)
    {
        EngineHost.Later(() => { if (purchaseFailedEvent != null) purchaseFailedEvent(productId + ": payment not made"); }, 1f);
    }
}

namespace com.shephertz.app42.paas.sdk.csharp { }
namespace com.shephertz.app42.paas.sdk.csharp.storage { }
namespace P31 { }
namespace gallevel.Lib { }
namespace com.raltero { }
namespace WaterBasketball { }
