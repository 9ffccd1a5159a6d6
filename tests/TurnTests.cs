/*
 * Plays single turns through Host clicks and checks movement by the dice, the handover to computer
 * players, doubles, jail from square 30 and from a third double, the pay for passing start, and
 * what Host.Show reports.
 */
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

    [Fact]
    public void FinishPassesTheTurnAndTheComputerPlayersPlayUntilItComesBack()
    {
        var manager = Game.Start();
        Game.Dice(1, 3);
        Host.Click("Throw");
        Host.Click("Cancel");

        Assert.True(Host.Click("Finish"));

        Assert.Equal(0, manager.activePlayerId);
        Assert.Equal(4, Game.Square(manager.players[1]));
        // Both computer players use the same 1 and 3 and stop on square 4 before the turn comes
        // back.
        Assert.Equal(4, Game.Square(manager.players[2]));
        Assert.NotNull(Host.Button("Throw"));
    }

    [Fact]
    public void TheScreenShowsOnceTheCardsThatCameAndWentWhileTheGameRan()
    {
        Game.Start(2, "Alice", 13);
        Game.Dice(3, 4);
        Host.Click("Throw");

        Assert.Contains("Card(Clone): Text Bank pays you dividend of $50", Host.Show());
        // A second Show no longer lists the card, so each card that appears is reported only once.
        Assert.DoesNotContain("Card(Clone)", Host.Show());

        Game.Dice(1, 2);
        Host.Click("Finish");

        // After Finish, the bot throws 1 and 2 to square 3, and the lot card for lot 2 appears.
        Assert.Contains("Lot card(Clone): Lot 2 | Set A | Price 60", Host.Show());
    }

    [Fact]
    public void ADoubleThrowsAgainAndTheThirdDoubleGoesToJailWithoutMoving()
    {
        var manager = Game.Start();
        Game.Dice(2, 2);
        Host.Click("Throw");
        Host.Click("Finish");
        Assert.Equal(0, manager.activePlayerId);
        // After a double the human keeps the turn and throws again: 4 + 4 = 8.
        Host.Click("Throw");
        Assert.Equal(8, Game.Square(Game.Human));
        Host.Click("Cancel");
        Host.Click("Finish");

        Host.Click("Throw");

        // The third double sends the human to jail on square 10 instead of moving on to 12.
        Assert.Equal(10, Game.Square(Game.Human));
        Assert.True(Game.Human.isOnJail);
        Host.Click("Finish");
        Assert.Equal(0, manager.activePlayerId);
        Assert.NotNull(Host.Button("Pay 50"));
    }

    [Fact]
    public void PassingStartPaysAndSquareThirtySendsToJail()
    {
        Game.Start(2);
        Game.Dice(19, 20);
        Host.Click("Throw");
        Host.Click("Cancel");
        Game.Dice(1, 3);
        Host.Click("Finish");

        Host.Click("Throw");

        // From square 39, a throw of 4 crosses start to square 3 and pays 200, giving 2000 + 200.
        Assert.Equal(3, Game.Square(Game.Human));
        Assert.Equal(2200, Game.Human._Money);
        Host.Click("Cancel");
        Host.Click("Finish");
        Game.Dice(13, 14);
        Host.Click("Throw");
        // 3 + 27 = 30, the square that sends the token to jail on square 10.
        Assert.Equal(10, Game.Square(Game.Human));
        Assert.True(Game.Human.isOnJail);
    }
}
