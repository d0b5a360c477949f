// Stand-ins for the outside services the scripts reach: the ad service (full-screen ads and the
// banner) and the in-app store plug-in. Nothing is shown, paid or sent: each prints what would
// happen.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
			Console.WriteLine("ads: initialized " + gameId);
		}

		public static bool IsReady() { return initialized; }

		public static void Show() { Console.WriteLine("ads: full-screen ad shown"); }
	}
}

/// <summary>The ad banner, told to show or hide by message.</summary>
public class AdBanner : MonoBehaviour
{
	public bool shown;

	public void Show()
	{
		shown = true;
		Console.WriteLine("ads: banner shown");
	}

	public void Hide()
	{
		shown = false;
		Console.WriteLine("ads: banner hidden");
	}
}

namespace OnePF
{
	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku { get; set; }
	}

	public static class OpenIABEventManager
	{
		public static event Action<Purchase> purchaseSucceededEvent;
	}

	/// <summary>A store that answers every purchase unpaid.</summary>
	public static class OpenIAB
	{
		static readonly Dictionary<string, string> skus = new Dictionary<string, string>();

		public static void mapSku(string sku, string storeName, string storeSku) { skus[sku] = storeName + "/" + storeSku; }

		public static void init(Options options) { Console.WriteLine("store: ready with " + options.storeKeys.Count + " key(s)"); }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Console.WriteLine("store: " + (skus.ContainsKey(sku) ? skus[sku] : sku) + " not bought (unpaid)");
		}
	}
}
