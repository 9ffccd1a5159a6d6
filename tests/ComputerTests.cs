/*
 * Plays whole turns through the Game and Host helpers and checks what computer players decide on
 * their own: buying, building, trading, and raising money for debts by mortgaging or selling
 * houses. Each test sets up ownership and money with Game.Give and SetMoney, fixes the dice with
 * Game.Dice, then clicks Throw and Finish so the computer players act before control returns to
 * the human. Dice set by Game.Dice stay in force for later throws until they are set again, so one
 * call can steer several players in a row.
 */
using UnityEngine;
using Xunit;

public class ComputerTests
{
    /// <summary>The human throws 1 and 3 to square 4, which has no action; the computer then throws a and b.</summary>
    static void HumanPasses(int a, int b)
    {
        Game.Dice(1, 3);
        Host.Click("Throw");
        Game.Dice(a, b);
        Host.Click("Finish");
    }

    [Fact]
    public void ComputerPlayersBuyByThemselves()
    {
        var manager = Game.Start();

        HumanPasses(2, 4);

        // Player 1 buys lot 3 on square 6 for 100. Player 2 then throws the same 2 and 4, lands
        // there and pays 6 rent, giving 2000 - 100 + 6 and 2000 - 6.
        Assert.Equal(manager.players[1], Game.Lot(3).GetOwner());
        Assert.Equal(2000 - 100 + 6, manager.players[1]._Money);
        Assert.Equal(2000 - 6, manager.players[2]._Money);
    }

    [Fact]
    public void AComputerPlayerBuildsOnAWholeSet()
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        Game.Give(bot, Game.Lot(1));
        Game.Give(bot, Game.Lot(2));

        // The bot's own throw of 1 and 3 ends on square 4, where nothing happens, so everything it
        // spends afterwards goes on building.
        HumanPasses(1, 3);

        Assert.Equal(5, Game.Lot(1)._HouseState);
        Assert.Equal(5, Game.Lot(2)._HouseState);
        Assert.Equal(2, bot._OwnedHotels);
        // 120 is what Game.Give charged for lots 1 and 2. The ten building steps, five per lot
        // with the fifth becoming a hotel, cost 50 each.
        Assert.Equal(2000 - 120 - 10 * 50, bot._Money);
    }

    [Fact]
    public void AComputerPlayerHoldingTwoWholeSetsEndsItsTurnOnce()
    {
        var manager = Game.Start(3);
        var bot = manager.players[1];
        for (int number = 1; number <= 5; number++) Game.Give(bot, Game.Lot(number));
        bot.SetMoney(100);

        // Too little money to build: both build coroutines end in the same frame.
        HumanPasses(1, 3);

        // Player 2 having moved, and the turn being back with the human, shows that the bot's turn
        // ended once and player 2 still got its own turn.
        Assert.Equal(4, Game.Square(manager.players[2]));
        Assert.Equal(0, manager.activePlayerId);
    }

    [Fact]
    public void AComputerPlayerInDebtMortgagesLotsOutsideWholeSetsFirstAndWhenRichUnmortgages()
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        Game.Give(Game.Human, Game.Lot(3));
        Game.Give(bot, Game.Lot(1));
        Game.Give(bot, Game.Lot(2));
        Game.Give(bot, Game.Lot(4));
        bot.SetMoney(2);

        // The bot lands on the human's lot 3 and owes 6 with only 2 in hand. Lot 4 lies outside
        // its whole set of lots 1 and 2, so lot 4 is the one mortgaged, for 50.
        HumanPasses(2, 4);

        Assert.True(Game.Lot(4)._IsMortaged);
        Assert.False(Game.Lot(1)._IsMortaged);
        Assert.Equal(2 - 6 + 50, bot._Money);
        Assert.Equal(2000 - 100 + 6, Game.Human._Money);

        // With money again, the bot throws 2 and 4 once more on Finish, and the mortgage on lot 4
        // is lifted by the time the turn returns.
        bot.SetMoney(2000);
        Game.Dice(2, 4);
        Host.Click("Throw");
        Host.Click("Finish");
        Assert.False(Game.Lot(4)._IsMortaged);
    }

    [Fact]
    public void AComputerPlayerInDebtSellsHousesBeforeBankruptcy()
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        Game.Give(Game.Human, Game.Lot(3));
        Game.Give(bot, Game.Lot(1));
        Game.Give(bot, Game.Lot(2));
        var checker = bot.GetComponent<ComplexChecker>();
        checker.BuildHouseForHuman(Game.Lot(1));
        checker.BuildHouseForHuman(Game.Lot(2));
        bot.SetMoney(2);

        HumanPasses(2, 4);

        // One house sold for 25 covers the debt of 6, leaving 2 - 6 + 25. Only one of the two
        // houses goes.
        Assert.Equal(1, Game.Lot(1)._HouseState + Game.Lot(2)._HouseState);
        Assert.Equal(2 - 6 + 25, bot._Money);
        Assert.Equal(2000 - 100 + 6, Game.Human._Money);
    }

    [Fact]
    public void AComputerPlayerThatSellsAHouseForADebtToTheBankPaysNoOneElse()
    {
        var manager = Game.Start(2, "Alice", 553);
        var bot = manager.players[1];
        Game.Give(bot, Game.Lot(1));
        Game.Give(bot, Game.Lot(2));
        bot.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(1));
        bot.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(2));
        bot.SetMoney(30);

        // Chance at square 7: repairs, $25 a house.
        HumanPasses(3, 4);

        // The repair card charges 2 houses × 25 = 50. Selling one house for 25 gives 30 - 50 + 25,
        // a balance that reflects only the bank debt and that one sale.
        Assert.Equal(30 - 50 + 25, bot._Money);
        Assert.Equal(0, manager.activePlayerId);
    }

    [Fact]
    public void AComputerPlayerInDebtSellsAHouseOfASetSoldDownAndBuiltAgain()
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        var checker = bot.GetComponent<ComplexChecker>();
        Game.Give(Game.Human, Game.Lot(3));
        for (int number = 6; number <= 8; number++) Game.Give(bot, Game.Lot(number));
        for (int number = 6; number <= 8; number++) checker.BuildHouseForHuman(Game.Lot(number));
        // Houses 1,1,1 sold down to 0,0,1 and built up to 1,0,1: either lot with a house may be sold.
        checker.SellHouseForHuman(Game.Lot(6));
        checker.SellHouseForHuman(Game.Lot(7));
        checker.BuildHouseForHuman(Game.Lot(6));
        bot.SetMoney(2);

        HumanPasses(2, 4);

        Assert.Equal(1, Game.Lot(6)._HouseState + Game.Lot(7)._HouseState + Game.Lot(8)._HouseState);
        // The sale brings 50 on this set, so the bot ends with 2 - 6 + 50.
        Assert.Equal(2 - 6 + 50, bot._Money);
    }

    [Fact]
    public void AComputerPlayerThatSoldAndMortgagedAHotelSetLaterSellsItsOtherHotels()
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        var checker = bot.GetComponent<ComplexChecker>();
        Game.Give(Game.Human, Game.Lot(6));
        Game.Give(Game.Human, Game.Lot(8));
        Game.Give(bot, Game.Lot(1));
        Game.Give(bot, Game.Lot(2));
        for (int i = 0; i < 10; i++) checker.BuildHouseForHuman(Game.Lot(1 + i % 2));
        bot.SetMoney(-275);

        // Rent 10 on square 11: the ten houses of set A are sold and both its lots mortgaged.
        HumanPasses(5, 6);
        Assert.True(Game.Lot(1)._IsMortaged && Game.Lot(2)._IsMortaged);

        // The human's throw comes first. Set B is then given and built into three hotels (fifteen
        // steps) before the bot's turn. Money is set to 2000 to cover Give and the builds, then
        // cut to 5.
        Game.Dice(2, 4);
        Host.Click("Throw");
        bot.SetMoney(2000);
        for (int number = 3; number <= 5; number++) Game.Give(bot, Game.Lot(number));
        for (int i = 0; i < 15; i++) checker.BuildHouseForHuman(Game.Lot(3 + i % 3));
        bot.SetMoney(5);
        // Rent 12 on square 14: one hotel of set B is sold.
        Game.Dice(1, 2);
        Host.Click("Finish");

        // The bot moves 3 from square 11 to square 14 and owes 12. Selling one hotel turns it back
        // into four houses, so the lots hold 5 + 5 + 4 = 14 and the bot has 5 - 12 + 25.
        Assert.Equal(14, Game.Lot(3)._HouseState + Game.Lot(4)._HouseState + Game.Lot(5)._HouseState);
        Assert.Equal(5 - 12 + 25, bot._Money);
    }

    [Fact]
    public void ComputerPlayersSwapLotsThatCompleteTheirSets()
    {
        var manager = Game.Start(3);
        Player first = manager.players[1], second = manager.players[2];
        Game.Give(first, Game.Lot(6));
        Game.Give(first, Game.Lot(7));
        Game.Give(first, Game.Lot(9));
        Game.Give(second, Game.Lot(8));
        Game.Give(second, Game.Lot(10));
        Game.Give(second, Game.Lot(11));

        HumanPasses(1, 3);

        // Each player gives up the one lot the other lacks, so first ends with 6, 7, 8 and second
        // with 9, 10, 11, and both then build on the completed sets.
        Assert.Equal(first, Game.Lot(8).GetOwner());
        Assert.Equal(second, Game.Lot(9).GetOwner());
        Assert.True(Game.Lot(8)._HouseState > 0);
        Assert.True(Game.Lot(9)._HouseState > 0);
    }

    [Theory]
    [InlineData("OK")]
    [InlineData("Cancel")]
    public void AnOfferToTheHumanShowsTheTradePanel(string answer)
    {
        var manager = Game.Start(2);
        var bot = manager.players[1];
        var human = Game.Human;
        Game.Give(bot, Game.Lot(6));
        Game.Give(bot, Game.Lot(7));
        Game.Give(bot, Game.Lot(9));
        Game.Give(human, Game.Lot(8));
        Game.Give(human, Game.Lot(10));
        Game.Give(human, Game.Lot(11));
        Game.Dice(1, 3);
        Host.Click("Throw");
        Host.Click("Finish");
        // The same kind of offer made to the human is not settled at once; it waits on the OK
        // button.
        Assert.NotNull(Host.Button("OK"));

        Host.Click(answer);

        // OK swaps lots 8 and 9, while Cancel leaves them where they were. In either case the turn
        // returns to the human.
        bool swapped = answer == "OK";
        Assert.Equal(swapped ? bot : human, Game.Lot(8).GetOwner());
        Assert.Equal(swapped ? human : bot, Game.Lot(9).GetOwner());
        Assert.Equal(0, manager.activePlayerId);
    }
}
