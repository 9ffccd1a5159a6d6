// The host's part: the menu scene "Scene0" and the board scene "Scene1", built in code with the
// game's own components (no scene files), and registered with the engine stand-in.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The lots 1 to 22 in _Index order: square, price, rent, rent with 1 to 4 houses, with a hotel,
    /// mortgage, house price.
    /// </summary>
    static readonly int[][] Lots =
    {
        new[] { 1, 60, 2, 10, 30, 90, 160, 250, 30, 50 }, new[] { 3, 60, 4, 20, 60, 180, 320, 450, 30, 50 },
        new[] { 6, 100, 6, 30, 90, 270, 400, 550, 50, 50 }, new[] { 8, 100, 6, 30, 90, 270, 400, 550, 50, 50 },
        new[] { 9, 120, 8, 40, 100, 300, 450, 600, 60, 50 }, new[] { 11, 140, 10, 50, 150, 450, 625, 750, 70, 100 },
        new[] { 13, 140, 10, 50, 150, 450, 625, 750, 70, 100 }, new[] { 14, 160, 12, 60, 180, 500, 700, 900, 80, 100 },
        new[] { 16, 180, 14, 70, 200, 550, 750, 950, 90, 100 }, new[] { 18, 180, 14, 70, 200, 550, 750, 950, 90, 100 },
        new[] { 19, 200, 16, 80, 220, 600, 800, 1000, 100, 100 }, new[] { 21, 220, 18, 90, 250, 700, 875, 1050, 110, 150 },
        new[] { 23, 220, 18, 90, 250, 700, 875, 1050, 110, 150 }, new[] { 24, 240, 20, 100, 300, 750, 925, 1100, 120, 150 },
        new[] { 26, 260, 22, 110, 330, 800, 975, 1150, 130, 150 }, new[] { 27, 260, 22, 110, 330, 800, 975, 1150, 130, 150 },
        new[] { 29, 280, 24, 120, 360, 850, 1025, 1200, 140, 150 }, new[] { 31, 300, 26, 130, 390, 900, 1100, 1275, 150, 200 },
        new[] { 32, 300, 26, 130, 390, 900, 1100, 1275, 150, 200 }, new[] { 34, 320, 28, 150, 450, 1000, 1200, 1400, 160, 200 },
        new[] { 37, 350, 35, 175, 500, 1100, 1300, 1500, 175, 200 }, new[] { 39, 400, 50, 200, 600, 1400, 1700, 2000, 200, 200 },
    };
    /// <summary>
    /// One set letter per row of Lots, read by row index: rows 0 and 1 are set A, rows 2 to 4 are
    /// set B, and rows 20 and 21 are set H. It must hold at least Lots.Length (22) letters, or
    /// Complexes[lot] throws for the last rows.
    /// </summary>
    const string Complexes = "AABBBCCCDDDEEEFFFGGGHH";
    /// <summary>
    /// Board squares of the four stations. A square's position in this array is the station's slot
    /// in properties.stations, its letter name (0 gives A) and its offset from _Index 22.
    /// </summary>
    static readonly int[] StationSquares = { 5, 15, 25, 35 };
    /// <summary>
    /// Board squares of the two utilities. A square's position here gives its slot in
    /// properties.utilities, the name Utility 1 or 2, and _Index 26 or 27.
    /// </summary>
    static readonly int[] UtilitySquares = { 12, 28 };

    public static void Register()
    {
        // Only the builder delegates are passed. A scene's objects are made when its builder is
        // called, not here.
        SceneManager.Register("Scene0", BuildMenu);
        SceneManager.Register("Scene1", BuildBoard);
    }

    /// <summary>
    /// A null parent leaves the object a root. Because worldPositionStays is false, a child keeps
    /// its own local position under the parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Every call makes a new GameObject, so each component built by these helpers sits on its own
    /// object.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction action)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(action);
        return button;
    }

    static Image MakeImage(string name, GameObject parent, Color color)
    {
        var image = Add<Image>(name, parent);
        image.color = color;
        return image;
    }

    /// <summary>
    /// wholeNumbers makes the slider step by one. The value is set after the range, so it starts at
    /// min: the menu's player slider starts at 2 of 2 to 4, and the debug mode slider at 0 of 0 to
    /// 2.
    /// </summary>
    static Slider MakeSlider(string name, GameObject parent, float min, float max)
    {
        var slider = Add<Slider>(name, parent);
        slider.minValue = min;
        slider.maxValue = max;
        slider.wholeNumbers = true;
        slider.value = min;
        return slider;
    }

    static void BuildMenu()
    {
        // StateManager, PlayerManager and GameData share one root object named GameManager, kept
        // apart from the menu canvas.
        var gameManager = Make("GameManager", null);
        gameManager.AddComponent<StateManager>();
        gameManager.AddComponent<PlayerManager>();
        gameManager.AddComponent<GameData>();

        var canvas = Make("Menu", null);
        // The name input, slider, label and Play button are stored on SceneManager0 fields. The
        // Exit button is only bound to OnButtonExit and is not stored anywhere.
        var menu = canvas.AddComponent<SceneManager0>();
        menu.playerNameInput = Add<InputField>("Name", canvas);
        menu.slider = MakeSlider("Players", canvas, 2, 4);
        menu.numberPlayerText = Label("Number", canvas);
        menu.playGame = MakeButton("Play", canvas, menu.PlayGame);
        MakeButton("Exit", canvas, menu.OnButtonExit);
    }

    static void BuildBoard()
    {
        // All board managers share one root object, Manager. The locals are kept so later steps
        // can fill their fields and bind buttons to their methods.
        var manager = Make("Manager", null);
        var manager1 = manager.AddComponent<Manager1>();
        var parents = manager.AddComponent<ParentGameObject>();
        var deckManager = manager.AddComponent<DeckManager>();
        var properties = manager.AddComponent<Properties>();
        var chance = manager.AddComponent<Chance>();
        var chest = manager.AddComponent<CommunityChest>();
        var topButtons = manager.AddComponent<TopButtonScript>();
        var popUps = manager.AddComponent<HumanPopUpManager>();
        var icon = manager.AddComponent<TryToMovePlayerIcon>();

        // The bank is its own root object and becomes the first owner of every lot, station and
        // utility below.
        manager1.bank = Add<Bank>("Bank", null);
        manager1.diceResult = new[] { new Vector2(1, 7), new Vector2(1, 7) };
        manager1.clip = new AudioClip();

        var canvas = Make("Canvas", null);
        parents.canvas = canvas;
        parents.topPanel = Make("Players", canvas);
        parents.topMenuButton = new[]
        {
            MakeButton("Menu", canvas, topButtons.OnMenuButtonPressed),
            MakeButton("Build", canvas, topButtons.OnBuildButtonPressed),
            MakeButton("Sell", canvas, topButtons.OnSellButtonPressed),
            MakeButton("Mortgage", canvas, topButtons.OnMortageButtonPressed),
            MakeButton("Unmortgage", canvas, topButtons.OnUnmortageButtonPressed),
        };
        // Board holds one child per square, plus the player icon added after the loop.
        var board = Make("Board", canvas);
        parents.buttomPanelPlayerProperty = Make("Property panel", canvas);

        // Prefabs is made inactive before anything is added under it, so the templates built below
        // are not active in the hierarchy and their components are not woken when added. Only an
        // Instantiate copy wakes, since it becomes a root that keeps the template's own
        // activeSelf.
        var prefabs = Make("Prefabs", null);
        prefabs.SetActive(false);
        var ownerMark = Add<OwnerSlot>("Owner", prefabs);
        // The owner mark's image sits on the same object as OwnerSlot, not on a child.
        ownerMark.ownerImage = ownerMark.gameObject.AddComponent<Image>();
        var houseMark = Add<HouseSlot>("Houses", prefabs);
        // Four images, House 1 to House 4, are children of the Houses template and appear in that
        // order in houseSlotImages.
        houseMark.houseSlotImages = Enumerable.Range(1, 4).Select(i => MakeImage("House " + i, houseMark.gameObject, Color.green)).ToArray();
        var hotelMark = MakeImage("Hotel", prefabs, Color.red).gameObject;
        var lotCard = BuildLotCard(prefabs);
        var stationCard = BuildStationCard(prefabs);

        // There are forty squares, 0 to 39. Every square gets an object and a Button, but only the
        // 22 lots, 4 stations and 2 utilities get anything more.
        deckManager.decks = new GameObject[40];
        properties.properties = new Property[Lots.Length];
        properties.stations = new Station[StationSquares.Length];
        properties.utilities = new Utility[UtilitySquares.Length];
        for (int square = 0; square < deckManager.decks.Length; square++)
        {
            var deck = Make("Square " + square, board);
            deckManager.decks[square] = deck;
            var button = deck.AddComponent<Button>();
            // Finds the row whose first column is this square. For square 6, lot is 2, so the set
            // is Complexes[2] (B) and the name is "3". All three lookups give -1 when the square
            // is absent.
            int lot = Array.FindIndex(Lots, l => l[0] == square);
            int station = Array.IndexOf(StationSquares, square);
            int utility = Array.IndexOf(UtilitySquares, square);
            // Squares such as 0, 2, 4 and 10 match no table and keep a Button with no listener.
            if (lot < 0 && station < 0 && utility < 0) continue;

            // Every DeckScript points at the same three templates under Prefabs, not at copies of
            // its own.
            var deckScript = deck.AddComponent<DeckScript>();
            deckScript.ownerSlot = ownerMark.gameObject;
            deckScript.houseSlot = houseMark.gameObject;
            deckScript.hotelSlot = hotelMark;
            BaseProperty p;
            if (lot >= 0)
            {
                int[] l = Lots[lot];
                var property = deck.AddComponent<Property>();
                // The 1-based row number as text, so lot 0 is named "1". These are the same names
                // BuildPropertyPanel gives the first 22 icons.
                property._Name = (lot + 1).ToString();
                // Lots take _Index 0 to 21, stations 22 to 25 and utilities 26 and 27. This single
                // 0 to 27 numbering matches the order of the 28 icon images in BuildPropertyPanel.
                property._Index = lot;
                property._Complex = Complexes[lot].ToString();
                // Columns 2 to 7 are the rents and column 9 is the house price. Lot 0 gets rent 2,
                // hotel rent 250 and house price 50.
                property._RentPrice = l[2];
                property._1HouseRentPrice = l[3];
                property._2HouseRentPrice = l[4];
                property._3HouseRentPrice = l[5];
                property._4HouseRentPrice = l[6];
                property._HotelRentPrice = l[7];
                property._BuildHousePrice = l[9];
                // Every lot shares the one lot card template, while stations and utilities share
                // the station card.
                property.popUpPropertyGo = lotCard;
                properties.properties[lot] = property;
                var deckButton = deck.AddComponent<DeckButton>();
                deckButton.buttonId = lot;
                // deckButton is declared inside this block, so each lambda holds its own square's
                // DeckButton and reads buttonId when clicked, not when built.
                button.onClick.AddListener(() => deckButton.OnButtonPressed(deckButton.buttonId));
                p = property;
            }
            else if (station >= 0)
            {
                var s = deck.AddComponent<Station>();
                // Station 0 is named A and station 3 is named D, matching the letter icons in
                // BuildPropertyPanel.
                s._Name = ((char)('A' + station)).ToString();
                s._Index = 22 + station;
                s.popUpPropertyGo = stationCard;
                properties.stations[station] = s;
                var deckButton = deck.AddComponent<DeckButtonStation>();
                deckButton.buttonId = station;
                button.onClick.AddListener(() => deckButton.OnButtonPressed(deckButton.buttonId));
                p = s;
            }
            else
            {
                var u = deck.AddComponent<Utility>();
                u._Name = "Utility " + (utility + 1);
                u._Index = 26 + utility;
                // Utilities use the station card template too, so there is no separate utility
                // card.
                u.popUpUtilityGo = stationCard;
                properties.utilities[utility] = u;
                var deckButton = deck.AddComponent<DeckButtonUtility>();
                deckButton.buttonId = utility;
                button.onClick.AddListener(() => deckButton.OnButtonPressed(deckButton.buttonId));
                p = u;
            }
            // Lots take their price from column 1, stations 200 and utilities 150. The mortgage is
            // column 8 for lots and half the price otherwise, which is 100 for a station and 75
            // for a utility. Lot 0 gets price 60 and mortgage 30.
            p._SellPrice = lot >= 0 ? Lots[lot][1] : station >= 0 ? 200 : 150;
            p._MortagePrice = lot >= 0 ? Lots[lot][8] : p._SellPrice / 2;
            p._Owner = manager1.bank;
            // Links the property back to the DeckScript added on this same square object.
            p.connectedDeck = deckScript;
        }
        icon.playerIcon = MakeImage("Icon", board, Color.white).gameObject;

        BuildDebugPanel(canvas);

        manager1.playerPrefab = BuildPlayer(prefabs);
        manager1.winnerPanel = BuildWinnerPanel(prefabs);
        // Chance and community chest share one card template and the same canvas.
        chance.popUpObject = chest.popUpObject = BuildCard(prefabs);
        chance.canvas = chest.canvas = canvas;
        topButtons.MenuPopUp = BuildMenuPopUp(prefabs);
        popUps.humanFinishPopUp = BuildFinishPopUp(prefabs);
    }

    /// <summary>
    /// The debug controls are an input with a Move button for PlayerScriptForDebugOnly, a 0 to 2
    /// slider with a Set mode button for ChangeStateButon, and a Test button that always passes 0
    /// to ButtonTest.
    /// </summary>
    static void BuildDebugPanel(GameObject canvas)
    {
        var panel = Make("Debug", canvas);
        var move = panel.AddComponent<PlayerScriptForDebugOnly>();
        move.inputField = Add<InputField>("Square", panel);
        MakeButton("Move", panel, move.OnButtonPressed);
        var mode = panel.AddComponent<ChangeStateButon>();
        mode.slider = MakeSlider("Mode", panel, 0, 2);
        MakeButton("Set mode", panel, mode.ChangeState);
        var test = panel.AddComponent<ButtonTest>();
        MakeButton("Test", panel, () => test.OnButtonPressed(0));
    }

    static GameObject BuildLotCard(GameObject prefabs)
    {
        // Each card field gets one label on its own child object. The Buy button's GameObject, not
        // the Button itself, is stored as OkButton, while Cancel is only bound.
        var card = Add<PropertyPopUp>("Lot card", prefabs);
        var go = card.gameObject;
        card.propertyName = Label("Lot", go);
        card.complexName = Label("Set", go);
        card.sellPrice = Label("Price", go);
        card.rentPrice = Label("Rent", go);
        card.rentWith1House = Label("1 house", go);
        card.rentWith2Houses = Label("2 houses", go);
        card.rentWith3Houses = Label("3 houses", go);
        card.rentWith4Houses = Label("4 houses", go);
        card.rentWithHotle = Label("Hotel", go);
        card.mortagePrice = Label("Mortgage", go);
        card.buildHousePrice = Label("House", go);
        card.buttonPanel = Make("Buttons", go);
        card.OkButton = MakeButton("Buy", card.buttonPanel, card.ButtonBuyPressed).gameObject;
        MakeButton("Cancel", card.buttonPanel, card.ButtonCancelPressed);
        return go;
    }

    static GameObject BuildStationCard(GameObject prefabs)
    {
        // Besides the Buy and Cancel buttons, the station card has only a name label.
        var card = Add<StationPopUp>("Station card", prefabs);
        var go = card.gameObject;
        card.stationName = Label("Name", go);
        card.buttonPanel = Make("Buttons", go);
        card.OkButton = MakeButton("Buy", card.buttonPanel, card.ButtonBuyPressed).gameObject;
        MakeButton("Cancel", card.buttonPanel, card.ButtonCancelPressed);
        return go;
    }

    static GameObject BuildCard(GameObject prefabs)
    {
        var card = Add<PopUpChanceScript>("Card", prefabs);
        card.popUpText = Label("Text", card.gameObject);
        return card.gameObject;
    }

    /// <summary>
    /// All per-player scripts sit on the Player object, while the token, dice, top bar and pop-ups
    /// are separate objects under Prefabs. An Instantiate copy of Player remaps only references
    /// inside its own tree, so every copy's fields still point at these same shared templates.
    /// </summary>
    static GameObject BuildPlayer(GameObject prefabs)
    {
        var go = Make("Player", prefabs);
        var player = go.AddComponent<Player>();
        var manager = go.AddComponent<PlayerComponentManager>();
        var topName = go.AddComponent<TopName>();
        var gacuk = go.AddComponent<GacukScript>();
        var dice = go.AddComponent<DiceScript>();
        go.AddComponent<OutsideRoutine>().player = player;
        var panel = go.AddComponent<PlayerPropertyPanel>();
        go.AddComponent<PlayerInTrouble>();
        go.AddComponent<ComplexChecker>();
        var trade = go.AddComponent<Trade>();
        // listScripts holds manager, dice, panel and topName in that order. The other scripts
        // added above are not in it.
        player.listScripts.AddRange(new MonoBehaviour[] { manager, dice, panel, topName });
        manager.topName = topName;
        manager.gacukScript = gacuk;
        manager.diceScript = dice;

        gacuk.gacuk = MakeImage("Token", prefabs, Color.white).gameObject;

        var diceGo = Make("Dice", prefabs);
        // Builds two dice, Die 1 and Die 2, each with six face labels. numbers[0] is the label
        // reading 1 and numbers[5] the one reading 6.
        diceGo.AddComponent<DiceController>().dices = new[] { 1, 2 }.Select(n =>
        {
            var die = Add<DiceObject>("Die " + n, diceGo);
            die.numbers = Enumerable.Range(1, 6).Select(face => Label(face.ToString(), die.gameObject, face.ToString()).gameObject).ToArray();
            return die;
        }).ToArray();
        dice.dice = diceGo;

        var bar = MakeImage("Top bar", prefabs, Color.white);
        bar.fillCenter = false;
        var show = bar.gameObject.AddComponent<ShowNameMoney>();
        // The name and money labels are children of the bar, and the bar is stored as the top name
        // template.
        show._Name = Label("Name", bar.gameObject);
        show._Money = Label("$", bar.gameObject);
        topName.topNamePrefab = bar.gameObject;

        // There are two HumanThrowDice objects. The plain one offers only Throw, bound to
        // ThrowDice. The jail one adds a text, a Throw button bound to ThrowDiceOnJail, and Pay
        // 50.
        var throwPopUp = Add<HumanThrowDice>("Throw pop-up", prefabs);
        MakeButton("Throw", throwPopUp.gameObject, throwPopUp.ThrowDice);
        manager.playerThrowDicePopUp = throwPopUp.gameObject;
        var jailPopUp = Add<HumanThrowDice>("Jail pop-up", prefabs);
        Label("Text", jailPopUp.gameObject, "In jail");
        MakeButton("Throw", jailPopUp.gameObject, jailPopUp.ThrowDiceOnJail);
        MakeButton("Pay 50", jailPopUp.gameObject, jailPopUp.Pay50);
        manager.playerThrowDicePopUpOnJail = jailPopUp.gameObject;

        panel.buttomPanel = BuildPropertyPanel(prefabs);
        trade.tradePanel = BuildTradePanel(prefabs);
        return go;
    }

    /// <summary>
    /// Kept inactive: a player's copy shows only while that player's PlayerPropertyPanel is enabled.
    /// </summary>
    static GameObject BuildPropertyPanel(GameObject prefabs)
    {
        var panel = Add<PropertyPanelButtom>("Property panel", prefabs);
        var go = panel.gameObject;
        go.SetActive(false);
        var icons = Make("Icons", go);
        // The names run 1 to 22, then A to D, then Utility 1 and 2. These are the same names and
        // order as the _Name and _Index values BuildBoard gives, so iconImages[p._Index] is named
        // after property p.
        string[] names = Enumerable.Range(1, 22).Select(i => i.ToString()).Concat(new[] { "A", "B", "C", "D", "Utility 1", "Utility 2" }).ToArray();
        panel.iconImages = names.Select(n => MakeImage(n, icons, Color.white)).ToArray();
        panel.freeJailChance = MakeImage("Chance jail card", go, Color.white);
        panel.freeJailCC = MakeImage("Chest jail card", go, Color.white);
        panel.houseCount = Label("Houses", go, "Houses : 0");
        panel.hotelCount = Label("Hotels", go, "Hotels : 0");
        // Both arrows are made under prefabs, not under the panel, so hiding the panel does not
        // hide them.
        panel.arrow = new[] { MakeImage("Arrow out", prefabs, Color.red).gameObject, MakeImage("Arrow in", prefabs, Color.green).gameObject };
        return go;
    }

    static GameObject BuildTradePanel(GameObject prefabs)
    {
        var trade = Add<TradePanel>("Trade", prefabs);
        var go = trade.gameObject;
        // Offers and To labels each pair with a container, Gives and Gets. The OK and Cancel
        // buttons are stored as GameObjects in that order.
        trade.name1 = Label("Offers", go);
        trade.parent1 = Make("Gives", go);
        trade.name2 = Label("To", go);
        trade.parent2 = Make("Gets", go);
        trade.tradePanelButtons = new[]
        {
            MakeButton("OK", go, trade.ButtonOkPressed).gameObject,
            MakeButton("Cancel", go, trade.ButtonCancelPressed).gameObject,
        };
        return go;
    }

    static GameObject BuildMenuPopUp(GameObject prefabs)
    {
        var menu = Add<MenuScript>("Game menu", prefabs);
        var go = menu.gameObject;
        Label("Text", go, "Paused");
        MakeButton("Resume", go, menu.OnButtonResume);
        MakeButton("Restart", go, menu.OnButtonRestart);
        MakeButton("Quit", go, menu.OnButtonQuit);
        MakeButton("Exit", go, menu.OnButtonExit);
        return go;
    }

    static GameObject BuildFinishPopUp(GameObject prefabs)
    {
        var popUp = Add<HumanFinishPopUp>("Finish pop-up", prefabs);
        var button = MakeButton("Finish", popUp.gameObject, popUp.OnButtonPressed);
        // The text label is a child of the Finish button and starts as "Finish".
        popUp.finishOrBanckrupt = Label("Text", button.gameObject, "Finish");
        return popUp.gameObject;
    }

    static GameObject BuildWinnerPanel(GameObject prefabs)
    {
        var panel = Add<WinnerPanel>("Winner", prefabs);
        panel.winnerText = Label("Text", panel.gameObject);
        MakeButton("Main menu", panel.gameObject, panel.ButtonPressed);
        return panel.gameObject;
    }
}
