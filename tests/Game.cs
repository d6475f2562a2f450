using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's host from a fresh launch, online, and reads the game as a player sees it.</summary>
static class Game
{
	public static readonly string[] ToGarage = { "Yes", "Playbutton", "Load_selected:0" };
	public static readonly string[] ToLevel = ToGarage.Append("SelectButton").ToArray();
	public static readonly string[] ToPickStop = ToLevel.Concat(new[] { "Vertical=1", "45", "Vertical=0", "60" }).ToArray();
	public static readonly string[] Boarded = ToPickStop.Concat(new[] { "SelectCurrentMission:0", "280" }).ToArray();
	public static readonly string[] Won = Boarded.Concat(new[] { "Vertical=1", "60", "Vertical=0", "90", "60" }).ToArray();
	static StringWriter output;

	public static string Play(params string[] words)
	{
		output = new StringWriter();
		Console.SetOut(output);
		Host.Launch();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		return Then(words);
	}

	/// <summary>More words in the same run; what they printed, which holds no exception.</summary>
	public static string Then(params string[] words)
	{
		int start = output.GetStringBuilder().Length;
		Host.Run(words);
		var printed = output.ToString().Substring(start);
		Assert.DoesNotContain("[exception]", printed);
		return printed;
	}

	public static GameObject Find(string name) => Engine.Objects.First(g => g.name == name);
	public static T Get<T>(string name) => Find(name).GetComponent<T>();
	public static bool Shown(string name) => Find(name).activeInHierarchy;
	public static int Scene => SceneManager.GetActiveScene().buildIndex;
	public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

	/// <summary>The store pays for the product: a test's own call, as nothing in the game makes it pay.</summary>
	public static void Pay(string product) =>
		Purchaser.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(product, ProductType.NonConsumable)));
}
