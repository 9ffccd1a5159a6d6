/*
 * Checks how bankruptcy removes a player and where its lots go, how the last remaining player
 * wins, and how the pause menu, the Bankrupt button and the debug panel change the running game or
 * lead back to the main menu. Each test fixes dice, money and ownership, then plays through Host
 * clicks.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class GameOverAndMenuTests
{
    [Fact]
    public void ABankruptComputerPlayerGivesItsLotsToItsCreditorAndTheTurnGoesOn()
    {
        var manager = Game.Start(3);
        Player other = manager.players[1], bankrupt = manager.players[2];
        Game.Give(Game.Human, Game.Lot(3));
        Game.Give(bankrupt, Game.Lot(22));
        // With lot 22 already mortgaged and only 2 in hand, the bankrupt player cannot meet the
        // rent of 6 on the human's lot 3.
        bankrupt.MortageProperty(Game.Lot(22));
        bankrupt.SetMoney(2);
        Game.Dice(1, 3);
        Host.Click("Throw");
        Game.Dice(2, 4);

        Host.Click("Finish");

        // The bankrupt player is dropped from the list, and its lot passes to the human creditor
        // still mortgaged. The other computer player has already moved to square 6 when the turn
        // returns.
        Assert.Equal(new[] { Game.Human, other }, manager.players);
        Assert.Equal(Game.Human, Game.Lot(22).GetOwner());
        Assert.True(Game.Lot(22)._IsMortaged);
        Assert.Contains("(Bankrupt)", Host.Show());
        Assert.Equal(0, manager.activePlayerId);
        Assert.Equal(6, Game.Square(other));
        Assert.NotNull(Host.Button("Throw"));
    }

    [Fact]
    public void AComputerPlayerBankruptFromACardDebtGivesItsLotsToTheBank()
    {
        var manager = Game.Start(3, "Alice", 67);
        Player bankrupt = manager.players[1], other = manager.players[2];
        Game.Give(bankrupt, Game.Lot(3));
        bankrupt.MortageProperty(Game.Lot(3));
        bankrupt.SetMoney(30);
        Game.Dice(1, 3);
        Host.Click("Throw");
        // The other computer player stops on the mortgaged lot and owes its owner nothing.
        Game.Dice(2, 4);
        Host.Click("Finish");
        // Square 17: collect $50 from every player.
        Game.Dice(6, 7);
        Host.Click("Throw");
        // The card on square 17 takes 50 from every player, leaving 30 - 50 = -20 with only a
        // mortgaged lot behind it.
        Assert.Equal(-20, bankrupt._Money);

        Game.Dice(1, 3);
        Host.Click("Finish");

        Assert.Equal(new[] { Game.Human, other }, manager.players);
        // A debt owed to a card rather than to a player sends the lot to the bank.
        Assert.Equal(manager.bank, Game.Lot(3).GetOwner());
        Assert.NotNull(Host.Button("Throw"));
    }

    [Fact]
    public void TheLastPlayerLeftWinsAndTheWinnerPanelBringsTheMenuBack()
    {
        var manager = Game.Start(2);
        var bankrupt = manager.players[1];
        Game.Give(bankrupt, Game.Lot(22));
        bankrupt.MortageProperty(Game.Lot(22));
        // Starting the turn with negative money makes the bot go bankrupt, which leaves the human
        // as the last player.
        bankrupt.SetMoney(-10);
        Game.Dice(1, 3);
        Host.Click("Throw");

        Host.Click("Finish");

        Assert.Equal(manager.bank, Game.Lot(22).GetOwner());
        // A lot returned to the bank loses its mortgage, unlike a lot passed to a creditor.
        Assert.False(Game.Lot(22)._IsMortaged);
        Assert.Contains("Alice WIN", Host.Show());
        Host.Click("Main menu");
        Assert.NotNull(Host.Button("Play"));
    }

    [Fact]
    public void TheHumansBankruptButtonBringsTheMenuBack()
    {
        Game.Start();
        Game.Human.SetMoney(0);
        Game.Dice(1, 3);
        Host.Click("Throw");

        // Click reports whether the button could be clicked. With no money, the Bankrupt button is
        // available to the human after the throw.
        Assert.True(Host.Click("Bankrupt"));

        Assert.NotNull(Host.Button("Play"));
        // Leaving the game destroys the game object named Manager.
        Assert.Null(GameObject.Find("Manager"));
    }

    [Fact]
    public void TheMenuPausesResumesRestartsAndQuits()
    {
        var manager = Game.Start();
        Host.Click("Menu");
        Assert.Equal(0, Time.timeScale);
        Game.Dice(1, 3);
        Host.Click("Throw");
        // While the time scale is 0, the token stays on square 0 even though Throw was clicked.
        // Resume lets it finish the move to 4.
        Assert.Equal(0, Game.Square(Game.Human));

        Host.Click("Resume");
        Assert.Equal(4, Game.Square(Game.Human));

        Game.Human.SetMoney(5);
        Host.Click("Menu");
        Host.Click("Restart");
        // Restart builds a new manager, resets money to 2000 and sets time running again.
        Assert.NotSame(manager, Manager1.Instance);
        Assert.Equal(2000, Game.Human._Money);
        Assert.Equal(1, Time.timeScale);

        // Quit and Exit both lead to the main menu, and Play starts a new game for the next pass
        // of the loop.
        foreach (string leave in new[] { "Quit", "Exit" })
        {
            Host.Click("Menu");
            Host.Click(leave);
            Assert.NotNull(Host.Button("Play"));
            Host.Click("Play");
        }
    }

    [Fact]
    public void TheDebugPanelMovesTheHumanSetsTheModeAndMovesTheIcon()
    {
        Game.Start();
        Host.Type("Square", "5");
        Host.Click("Move");
        Assert.Equal(5, Game.Square(Game.Human));
        Assert.NotNull(Host.Button("Buy"));

        Host.Slide("Mode", 1);
        Host.Click("Set mode");
        Assert.True(GameState.IsMortage);
        var log = new StringWriter();
        var stdout = Console.Out;
        // Console output is captured only around the Test click and restored before the assert, so
        // a failing assert cannot leave it redirected.
        Console.SetOut(log);
        Host.Click("Test");
        Console.SetOut(stdout);
        Assert.Contains("OnButtonMortage", log.ToString());

        var icon = GameObject.Find("Icon");
        var board = icon.transform.parent;
        // Pressing the A key moves the icon under a different parent transform.
        Host.Key(KeyCode.A);
        Assert.NotEqual(board, icon.transform.parent);
    }
}
