// Starts games through the start's own scenes and host, with dice and shuffles fixed.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static Manager1 Start(int players = 3, string name = "Alice", int seed = 1)
    {
        Random.InitState(seed);
        Host.Start();
        Host.Type("Name", name);
        Host.Slide("Players", players);
        Host.Click("Play");
        return Manager1.Instance;
    }

    public static Player Human => Manager1.Instance.players[0];

    /// <summary>Every throw from now on is a and b.</summary>
    public static void Dice(int a, int b) =>
        Manager1.Instance.diceResult = new[] { new Vector2(a, a + 1), new Vector2(b, b + 1) };

    public static Property Lot(int number) => Manager1.Instance.properties[number - 1];

    public static Properties Board => Manager1.Instance.GetComponent<Properties>();

    /// <summary>The player buys the lot from the bank, as a purchase in the game does.</summary>
    public static void Give(Player player, BaseProperty p) => player.BuyProperty(player, Manager1.Instance.bank, p);

    public static int Square(Player player) => player.GetComponent<GacukScript>().GetGacukPosition();
}
