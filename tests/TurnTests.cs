using UnityEngine;
using Xunit;

public class TurnTests
{
    [Fact]
    public void MenuStartsTheBoardWithTheNamedHumanAndComputerPlayers()
    {
        var manager = Game.Start(3, "Alice");

        Assert.Equal(new[] { "Alice", "Casandra", "Paijo" }, manager.players.ConvertAll(p => p._Name));
        Assert.All(manager.players, p => Assert.Equal(2000, p._Money));
        Assert.NotNull(Host.Button("Throw"));
    }

    [Fact]
    public void ThrowMovesTheTokenByTheDiceAndShowsTheLotCard()
    {
        Game.Start();
        Game.Dice(1, 2);

        Host.Click("Throw");

        Assert.Equal(3, Game.Square(Game.Human));
        Assert.NotNull(Host.Button("Buy"));
        Assert.NotNull(Host.Button("Cancel"));
    }
}
