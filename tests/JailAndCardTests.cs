/*
 * Covers leaving jail by paying, by a double, or after three failed throws, along with the effects
 * of cards drawn from the Chance and Community Chest decks. The seed passed to Game.Start fixes
 * the deck order, so each seed decides which card a test meets. Draw executes a deck directly and
 * reads back the popup text.
 */
using UnityEngine;
using Xunit;

public class JailAndCardTests
{
    /// <summary>Every player throws 14 and 16 to square 30 and goes to jail; the human's turn comes back.</summary>
    static Manager1 AllInJail()
    {
        var manager = Game.Start();
        Game.Dice(14, 16);
        Host.Click("Throw");
        Host.Click("Finish");
        Assert.All(manager.players, p => Assert.True(p.isOnJail));
        return manager;
    }

    [Fact]
    public void PayingFiftyFreesTheHumanAndMovesAndAComputerPlayerPaysByItself()
    {
        var manager = AllInJail();
        // The dice are set before paying because the human moves straight out of jail by 1 + 3,
        // from square 10 to 14.
        Game.Dice(1, 3);

        Host.Click("Pay 50");

        Assert.False(Game.Human.isOnJail);
        Assert.Equal(14, Game.Square(Game.Human));
        Assert.Equal(1950, Game.Human._Money);
        // Cancel declines lot 8 on square 14 so that Finish can pass the turn.
        Host.Click("Cancel");
        Host.Click("Finish");
        Assert.False(manager.players[1].isOnJail);
        Assert.Equal(14, Game.Square(manager.players[1]));
    }

    [Fact]
    public void ADoubleFreesTheHumanAndTheThirdFailedThrowPaysAndMoves()
    {
        var bot = AllInJail().players[1];
        bot.SetMoney(69);
        Game.Dice(1, 3);
        for (int i = 0; i < 2; i++)
        {
            Host.Click("Throw");
            Assert.True(Game.Human.isOnJail);
            Host.Click("Finish");
        }

        // The third failed throw makes the human pay 50 and move 4 to square 14, where rent of 12
        // is owed.
        Host.Click("Throw");

        // The other computer player paid to leave at once and bought lot 8, on square 14.
        Assert.False(Game.Human.isOnJail);
        Assert.Equal(14, Game.Square(Game.Human));
        Assert.Equal(2000 - 50 - 12, Game.Human._Money);
        // Released, a first double moves the human and the computer player is released the same way.
        Host.Click("Finish");
        Assert.False(bot.isOnJail);
        Assert.Equal(0, bot.GetComponent<PlayerComponentManager>().sameThrowAmmount);
        // Once out of jail, a double moves normally: 14 + 4 = 18.
        Game.Dice(2, 2);
        Host.Click("Throw");
        Assert.Equal(18, Game.Square(Game.Human));

        AllInJail();
        Game.Dice(2, 2);
        Host.Click("Throw");
        // In a fresh game, a first double frees the human at no cost and moves it 10 + 4 = 14.
        Assert.False(Game.Human.isOnJail);
        Assert.Equal(14, Game.Square(Game.Human));
        Assert.Equal(2000, Game.Human._Money);
    }

    [Theory]
    [InlineData(13, 3, 4, 7, 50, false)]    // chance: bank pays a dividend of $50
    [InlineData(35, 8, 9, 17, -100, false)] // community chest: hospital fees of $100
    [InlineData(45, 3, 4, 4, 0, false)]     // chance: go back 3 spaces
    [InlineData(9, 3, 4, 10, 0, false)]     // chance: go to jail
    [InlineData(553, 3, 4, 7, -50, true)]   // chance: repairs, $25 a house
    public void ADrawnCardTakesEffectAndTheTurnPasses(int seed, int a, int b, int square, int money, bool houses)
    {
        Game.Start(2, "Alice", seed);
        if (houses)
        {
            Game.Give(Game.Human, Game.Lot(1));
            Game.Give(Game.Human, Game.Lot(2));
            Game.Human.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(1));
            Game.Human.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(2));
        }
        // before is read after the setup, so the cost of buying and building on lots 1 and 2 is
        // left out. Only the card's effect counts, such as 2 houses × 25 = 50 in the last row.
        int before = Game.Human._Money;
        Game.Dice(a, b);

        Host.Click("Throw");

        Assert.Equal(square, Game.Square(Game.Human));
        Assert.Equal(before + money, Game.Human._Money);
        // Only the go-to-jail row ends on square 10, and it is the only row expected to leave the
        // human in jail.
        Assert.Equal(square == 10, Game.Human.isOnJail);
        Assert.NotNull(Host.Button("Finish"));
    }

    [Fact]
    public void TheNearestRailroadIsFoundForwardAcrossStart()
    {
        Game.Start(2, "Alice", 7);
        Game.Dice(17, 19);

        Host.Click("Throw");

        // A throw of 17 + 19 = 36 reaches a card that sends the human forward past start to the
        // station on square 5. The human collects 200 on the way, and Buy is offered.
        Assert.Equal(5, Game.Square(Game.Human));
        Assert.Equal(2200, Game.Human._Money);
        Assert.NotNull(Host.Button("Buy"));
    }

    static string Draw(MonoBehaviour deck)
    {
        if (deck is Chance chance) chance.Execute(); else ((CommunityChest)deck).Execute();
        var card = GameObject.Find("Card(Clone)");
        // Renaming the popup stops the next Find from returning this same card.
        card.name = "Drawn";
        return card.GetComponent<PopUpChanceScript>().popUpText.text;
    }

    [Fact]
    public void ShuffledDecksDealFifteenAndSixteenCardsInTurn()
    {
        string otherFirst = Draw(Game.Start(2, "Alice", 2).GetComponent<Chance>());
        var manager = Game.Start(2, "Alice", 1);
        var chance = manager.GetComponent<Chance>();
        var chest = manager.GetComponent<CommunityChest>();
        string firstChance = Draw(chance), firstChest = Draw(chest);
        Assert.NotEqual(otherFirst, firstChance);
        // The first cards were already drawn, so the loops make 14 and 15 more draws. The next
        // draw repeats the first card, which shows decks of 15 and 16 starting over.
        for (int i = 1; i < 15; i++) Draw(chance);
        for (int i = 1; i < 16; i++) Draw(chest);

        Assert.Equal(firstChance, Draw(chance));
        Assert.Equal(firstChest, Draw(chest));
    }
}
