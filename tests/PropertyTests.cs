/*
 * Checks buying, rent for lots, stations and utilities, mortgaging, building and selling houses
 * evenly, and how a set breaks when a lot is lost. Game.Give hands a property to a player and
 * charges its price, and the expected balances include that charge. Ownership is read through
 * GetOwner, rent through GetPrice, and the board's look through Host.Look and Host.Show.
 */
using UnityEngine;
using Xunit;

public class PropertyTests
{
    [Theory]
    [InlineData(1, 2, 3, 60)]   // lot 2
    [InlineData(2, 3, 5, 200)]  // station A
    [InlineData(5, 7, 12, 150)] // utility 1
    public void BuyingPaysAndMarksTheSquare(int a, int b, int square, int price)
    {
        var manager = Game.Start();
        Game.Dice(a, b);
        Host.Click("Throw");

        Host.Click("Buy");

        // DeckManager.decks is indexed by square number, so square 3 gives lot 2, square 5 gives
        // station A and square 12 gives utility 1.
        var p = manager.GetComponent<DeckManager>().decks[square].GetComponent<BaseProperty>();
        Assert.Equal(Game.Human, p.GetOwner());
        Assert.Equal(2000 - price, Game.Human._Money);
        Assert.Contains("Owner(Clone) " + (Color)Game.Human.GetColor(), Host.Look("Square " + square));
    }

    [Fact]
    public void BuyCannotBeClickedWhenMoneyIsShortAndCancelBuysNothing()
    {
        var manager = Game.Start();
        Game.Human.SetMoney(50);
        Game.Dice(1, 2);
        Host.Click("Throw");

        // With 50 against a price of 60, Buy refuses the click.
        Assert.False(Host.Click("Buy"));
        Host.Click("Cancel");

        Assert.Equal(manager.bank, Game.Lot(2).GetOwner());
        Assert.Equal(50, Game.Human._Money);
        Assert.NotNull(Host.Button("Finish"));
    }

    [Fact]
    public void LandingOnAnotherPlayersLotPaysItsRent()
    {
        var manager = Game.Start();
        var owner = manager.players[1];
        Game.Give(owner, Game.Lot(2));
        Game.Dice(1, 2);

        Host.Click("Throw");

        Assert.Equal(2000 - 4, Game.Human._Money);
        // The owner paid 60 for lot 2 through Game.Give and receives its rent of 4.
        Assert.Equal(2000 - 60 + 4, owner._Money);
        Assert.NotNull(Host.Button("Finish"));
    }

    [Fact]
    public void RentFollowsTheSetHousesAndHotel()
    {
        var manager = Game.Start();
        var owner = manager.players[1];
        Game.Give(owner, Game.Lot(1));
        Assert.Equal(2, Game.Lot(1).GetPrice());
        Game.Give(owner, Game.Lot(2));
        // Owning both lots of set A doubles lot 1's rent from 2 to 4.
        Assert.Equal(4, Game.Lot(1).GetPrice());

        int[] rents = { 10, 30, 90, 160, 250 };
        foreach (int rent in rents)
        {
            // Lot 2 is built after each check to keep the houses even; otherwise a second house on
            // lot 1 would be refused.
            owner.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(1));
            Assert.Equal(rent, Game.Lot(1).GetPrice());
            owner.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(2));
        }
    }

    [Fact]
    public void StationAndUtilityRentFollowHowManyAreOwned()
    {
        var manager = Game.Start();
        var owner = manager.players[1];
        var stations = Game.Board.stations;
        int[] stationRents = { 25, 50, 100, 200 };
        for (int i = 0; i < 4; i++)
        {
            Game.Give(owner, stations[i]);
            // Rent is read from the first station and doubles with each station owned: 25, 50,
            // 100, 200.
            Assert.Equal(stationRents[i], stations[0].GetPrice());
        }
        Game.Give(owner, Game.Board.utilities[0]);
        Assert.Equal(35, Game.Board.utilities[0].GetPrice());
        Game.Give(owner, Game.Board.utilities[1]);
        // Utility rent here is a fixed 35 with one utility owned and 75 with both.
        Assert.Equal(75, Game.Board.utilities[0].GetPrice());
    }

    [Fact]
    public void MortgageAndUnmortgageFromTheTopAndSquareButtons()
    {
        Game.Start();
        var human = Game.Human;
        BaseProperty[] owned = { Game.Lot(2), Game.Board.stations[0], Game.Board.utilities[0] };
        foreach (var p in owned) Game.Give(human, p);
        Engine.RunUntilIdle();
        int money = human._Money;

        Host.Click("Mortgage");
        foreach (int square in new[] { 3, 5, 12 }) Assert.True(Host.Click("Square " + square));

        // Mortgaging pays half of each price: 30 for lot 2, 100 for the station and 75 for the
        // utility. Mortgaged properties take no rent, and the owner marker turns grey.
        Assert.Equal(money + 30 + 100 + 75, human._Money);
        Assert.All(owned, p => Assert.Equal(0, p.GetPrice()));
        Assert.Contains("Owner(Clone) " + Color.grey, Host.Look("Square 3"));

        Host.Click("Unmortgage");
        foreach (int square in new[] { 3, 5, 12 }) Assert.True(Host.Click("Square " + square));

        // Unmortgaging costs exactly what mortgaging paid, so the money returns to where it
        // started.
        Assert.Equal(money, human._Money);
        Assert.Empty(human.mortagedProperties);
        Assert.Contains("Owner(Clone) " + (Color)human.GetColor(), Host.Look("Square 3"));
    }

    [Fact]
    public void AMortgagedLotOfAWholeSetTakesNoRent()
    {
        var manager = Game.Start();
        var owner = manager.players[1];
        Game.Give(owner, Game.Lot(1));
        Game.Give(owner, Game.Lot(2));

        owner.MortageProperty(Game.Lot(2));

        Assert.Equal(0, Game.Lot(2).GetPrice());
        // Lot 1 falls back to its single rent of 2, because one mortgaged lot stops the set
        // counting as whole.
        Assert.Equal(2, Game.Lot(1).GetPrice());
    }

    [Fact]
    public void BuildAndSellHousesEvenlyFromTheTopButtons()
    {
        Game.Start();
        var human = Game.Human;
        Game.Give(human, Game.Lot(1));
        Game.Give(human, Game.Lot(2));
        Engine.RunUntilIdle();

        Host.Click("Build");
        Assert.True(Host.Click("Square 1"));
        // A second house on lot 1 is refused until lot 2, on square 3, has one as well.
        Assert.False(Host.Click("Square 1"));
        Assert.True(Host.Click("Square 3"));
        Assert.Contains("Houses : 2", Host.Show());
        Assert.Equal(1, LitHouses(1));

        for (int i = 0; i < 4; i++)
        {
            Host.Click("Square 1");
            Host.Click("Square 3");
        }
        // Four more rounds bring each lot to five steps. The houses then become hotels, and none
        // of the house markers on square 1 counts as lit.
        Assert.Contains("Hotels : 2", Host.Show());
        Assert.Contains("Houses : 0", Host.Show());
        Assert.Contains("Hotel(Clone)", Host.Look("Square 1"));
        Assert.Equal(0, LitHouses(1));

        Host.Click("Sell");
        Assert.True(Host.Click("Square 1"));
        // Selling lot 1's hotel puts four houses back. A second sale on lot 1 is refused while lot
        // 2 still holds its hotel.
        Assert.False(Host.Click("Square 1"));
        Assert.Contains("Hotels : 1", Host.Show());
        Assert.Contains("Houses : 4", Host.Show());
        // Rent with four houses is 160.
        Assert.Equal(160, Game.Lot(1).GetPrice());
        Assert.Equal(4, LitHouses(1));
        Assert.DoesNotContain("Hotel(Clone)", Host.Look("Square 1"));
    }

    static int LitHouses(int square)
    {
        string look = Host.Look("Square " + square);
        // Each Split length is one more than its count of occurrences, so the difference equals
        // the number of "House " entries minus those marked #00000000.
        return look.Split("House ").Length - look.Split("#00000000").Length;
    }

    [Fact]
    public void AHouseNeedsMoreMoneyThanItsPrice()
    {
        Game.Start();
        var human = Game.Human;
        Game.Give(human, Game.Lot(1));
        Game.Give(human, Game.Lot(2));
        human.SetMoney(50);

        human.GetComponent<ComplexChecker>().BuildHouseForHuman(Game.Lot(1));

        // A house costs 50, yet with exactly 50 in hand the build is refused and nothing is taken.
        Assert.Equal(0, Game.Lot(1)._HouseState);
        Assert.Equal(50, human._Money);
    }

    [Fact]
    public void LosingALotBreaksTheSet()
    {
        var manager = Game.Start();
        var owner = manager.players[1];
        Game.Give(owner, Game.Lot(3));
        Game.Give(owner, Game.Lot(4));
        Game.Give(owner, Game.Lot(5));
        var checker = owner.GetComponent<ComplexChecker>();
        // Lots 3, 4 and 5 together make a single buildable entry.
        Assert.Single(checker.listComplexBuildHouse);

        owner.RemoveProperty(Game.Lot(5));

        Assert.Empty(checker.listComplexBuildHouse);
        // Losing lot 5 drops the set: rent falls back to the single rent of 6, and building is no
        // longer allowed.
        Assert.Equal(6, Game.Lot(3).GetPrice());
        Assert.False(Game.Lot(3)._allowBuildHouse);
    }
}
