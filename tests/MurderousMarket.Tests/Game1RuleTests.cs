/*
 * Unit checks of Game1's rules, run against one Game1 from Play.lab() and reached through Play by
 * member name. They cover box contact and nearness, kill points in each of the four modes, each
 * mode's end check, random picks, round setup from the sliders, final standings and end-of-round
 * quips. people() rebuilds the units and puts the game into mainGame with a chosen mode, so a test
 * calls it before any rule it checks. Fields it does not touch, such as timeLeft, carry over from
 * whatever ran earlier. The end checks share endAfterTheDelay, which pins down the
 * pause-then-countdown order they all follow.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Murderous_Market;
using Xunit;

public class Game1RuleTests
{
    /// <summary>
    /// Shared by every test here; a field set by one test stays for the next, so each test sets the
    /// fields its own checks read.
    /// </summary>
    static Game1 game = Play.lab();

    /// <summary>
    /// Units 0 to players-1 are players (third argument true) and the rest townsfolk; each Random
    /// is seeded with the unit's index so runs repeat. A gameEndScreenDelay of -10 is the value the
    /// end tests expect to remain while no end has been found.
    /// </summary>
    static Person[] people(int count, int players, int typeOfGame)
    {
        Person[] p = new Person[count];
        for (int i = 0; i < count; i++)
        {
            p[i] = new Person(new Rectangle(0, 0, 1280, 720), new System.Random(i), i < players);
            p[i].setOutfit(0, new Texture2D[6, 48], false);
        }
        Play.set(game, "movePlayer", p);
        Play.set(game, "unitCount", count);
        Play.set(game, "playerCount", players);
        Play.set(game, "playersLiving", players);
        Play.set(game, "typeOfGame", typeOfGame);
        Play.set(game, "gameEndScreenDelay", -10);
        Play.set(game, "paused", false);
        // The state's type is taken from its current value and its static mainGame field read, so
        // the value is reached without naming that type.
        Play.set(game, "state", Play.get<object>(game, "state").GetType().GetField("mainGame").GetValue(null));
        return p;
    }

    /// <summary>
    /// Six units; arrange sets flags such as infected or isWerewolf, then the victim is marked dead
    /// and score credits the killer. The killer is a fresh unit, so the result is that one kill's
    /// points.
    /// </summary>
    static int scoreFor(int typeOfGame, int players, int killer, int victim, System.Action<Person[]> arrange)
    {
        Person[] p = people(6, players, typeOfGame);
        arrange(p);
        p[victim].dead = true;
        Play.call(game, "score", killer, victim);
        return p[killer].score;
    }

    [Fact]
    public void unitColisionCountsTouchingEdgesAndNotApart()
    {
        // The first box spans 0 to 10 on each axis and the second starts at 10, so a shared corner
        // counts as contact; a one-pixel gap at 11 does not.
        Assert.True(game.UnitColision(new Rectangle(0, 0, 10, 10), new Rectangle(10, 10, 5, 5)));
        Assert.False(game.UnitColision(new Rectangle(0, 0, 10, 10), new Rectangle(11, 0, 5, 5)));
        Assert.False(game.UnitColision(new Rectangle(0, 0, 10, 10), new Rectangle(0, 11, 5, 5)));
    }

    [Fact]
    public void nearbyUnitGivesTheDirectionOfTheWatcherOrMinusOne()
    {
        // Directions run clockwise from 0 above to 7 above-left; the second box is the watcher and
        // 50 the reach. A watcher at x 150, y 120 is 50 left and 80 up, giving 7; one at 600, 600
        // is beyond reach, giving -1.
        Rectangle focus = new Rectangle(200, 200, 40, 80);
        Assert.Equal(7, game.NearbyUnit(focus, new Rectangle(150, 120, 40, 80), 50)); //above, left
        Assert.Equal(0, game.NearbyUnit(focus, new Rectangle(200, 120, 40, 80), 50)); //above
        Assert.Equal(1, game.NearbyUnit(focus, new Rectangle(250, 120, 40, 80), 50)); //above, right
        Assert.Equal(6, game.NearbyUnit(focus, new Rectangle(170, 200, 40, 80), 50)); //left
        Assert.Equal(2, game.NearbyUnit(focus, new Rectangle(230, 200, 40, 80), 50)); //right
        Assert.Equal(5, game.NearbyUnit(focus, new Rectangle(150, 280, 40, 80), 50)); //below, left
        Assert.Equal(4, game.NearbyUnit(focus, new Rectangle(200, 280, 40, 80), 50)); //below
        Assert.Equal(3, game.NearbyUnit(focus, new Rectangle(250, 280, 40, 80), 50)); //below, right
        Assert.Equal(-1, game.NearbyUnit(focus, new Rectangle(600, 600, 40, 80), 50));
    }

    [Fact]
    public void scoreForEachModeAndVictim()
    {
        // Points traced from these asserts: market -2 for a townsperson, 15 for a player; festival
        // 1 and 10; plague 1 for an infected townsperson, 2 for a bearer, -1 for a healthy one, 5
        // or -5 for an infected or healthy player; darkness -1 when a villager kills a
        // townsperson, 1 when the werewolf does, 30 for killing the werewolf, -10 for killing a
        // villager, 5 for the werewolf killing one.
        Assert.Equal(-2, scoreFor(0, 2, 0, 3, p => { })); //market, a townsperson
        Assert.Equal(15, scoreFor(0, 2, 0, 1, p => { })); //market, a player
        // people() leaves timeLeft alone, so the one-player kill draws on this 100: 100 - 15 = 85.
        Play.set(game, "timeLeft", 100);
        Assert.Equal(1, scoreFor(0, 1, 0, 3, p => { })); //market alone: a kill costs 15 seconds
        Assert.Equal(85, Play.get<int>(game, "timeLeft"));
        Assert.Equal(1, scoreFor(1, 2, 0, 3, p => { })); //festival
        Assert.Equal(10, scoreFor(1, 2, 0, 1, p => { }));
        Assert.Equal(1, scoreFor(2, 2, 0, 3, p => p[3].infected = true)); //plague: infected
        Assert.Equal(2, scoreFor(2, 2, 0, 3, p => p[3].infected = p[3].plagued = true)); //a bearer
        Assert.Equal(-1, scoreFor(2, 2, 0, 3, p => { })); //healthy
        Assert.Equal(5, scoreFor(2, 2, 0, 1, p => p[1].infected = true));
        Assert.Equal(-5, scoreFor(2, 2, 0, 1, p => { }));
        Assert.Equal(-1, scoreFor(3, 2, 0, 3, p => { })); //darkness: a villager kills a townsperson
        Assert.Equal(1, scoreFor(3, 2, 0, 3, p => p[0].isWerewolf = true));
        Assert.Equal(30, scoreFor(3, 2, 0, 1, p => p[1].isWerewolf = true));
        Assert.Equal(-10, scoreFor(3, 2, 0, 1, p => { }));
        Assert.Equal(5, scoreFor(3, 2, 0, 1, p => p[0].isWerewolf = true));
    }

    /// <summary>
    /// The first call finds the end, pauses and sets the delay to 110; the next 110 calls keep
    /// state on mainGame while it runs down, and only the 112th call moves state to score.
    /// </summary>
    static void endAfterTheDelay(string check)
    {
        Play.call(game, check);
        Assert.True(Play.get<bool>(game, "paused"));
        Assert.Equal(110, Play.get<int>(game, "gameEndScreenDelay"));
        for (int i = 0; i < 110; i++)
        {
            Play.call(game, check);
        }
        Assert.Equal("mainGame", Play.text(game, "state"));
        Play.call(game, check);
        Assert.Equal("score", Play.text(game, "state"));
    }

    [Fact]
    public void murderousMarketEndsWhenTheTargetDiesAloneAfterTheDelay()
    {
        // With one player, unit 1 is the target; while it lives and 50 seconds remain the check
        // finds no end and the delay stays at -10.
        Person[] p = people(6, 1, 0);
        Play.set(game, "timeLeft", 50);
        Play.call(game, "murderousMarketEnd");
        Assert.Equal(-10, Play.get<int>(game, "gameEndScreenDelay"));
        p[1].dead = true;
        endAfterTheDelay("murderousMarketEnd");
    }

    [Fact]
    public void festivalEndsWhenTheLastSurvivorLeadsAndGivesThirtySecondsOtherwise()
    {
        // One player left and the other dead, but a survivor on 0 points does not lead: the clock
        // drops from 100 to 30 and play goes on. At 3 points the survivor leads and the same check
        // ends the round.
        Person[] p = people(6, 2, 1);
        Play.set(game, "timeLeft", 100);
        Play.set(game, "playersLiving", 1);
        p[1].dead = true;
        Play.call(game, "festivalOfSlaughterEnd");
        Assert.Equal(30, Play.get<int>(game, "timeLeft"));
        Assert.Equal(-10, Play.get<int>(game, "gameEndScreenDelay"));
        p[0].score = 3;
        endAfterTheDelay("festivalOfSlaughterEnd");
    }

    [Fact]
    public void blackPlagueEndsHealthyWithABonusOrAtTheClock()
    {
        // Three ends are traced. With the clock past zero, nobody infected and player 1 dead, wins
        // stay 0 and only the living player gets 10. An infected townsperson at 0 gives 1 and no
        // bonus; both players infected gives 2.
        Person[] p = people(6, 2, 2);
        Play.set(game, "timeLeft", -1);
        p[1].dead = true;
        endAfterTheDelay("blackPlagueDayEnd");
        Assert.Equal(0, Play.get<int>(game, "blackPlagueWins"));
        Assert.Equal(10, p[0].score);
        Assert.Equal(0, p[1].score);

        p = people(6, 2, 2);
        p[4].infected = true;
        Play.set(game, "timeLeft", 0);
        endAfterTheDelay("blackPlagueDayEnd");
        Assert.Equal(1, Play.get<int>(game, "blackPlagueWins"));
        Assert.Equal(0, p[0].score);

        p = people(6, 2, 2);
        p[0].infected = p[1].infected = true;
        Play.set(game, "timeLeft", 0); //all players sick as the clock runs out: one end, the bearers'
        endAfterTheDelay("blackPlagueDayEnd");
        Assert.Equal(2, Play.get<int>(game, "blackPlagueWins"));
    }

    [Fact]
    public void nightsOfDarknessEndWhenTheNightsRunOutVillagersScoreAndLampsGoOff()
    {
        // Player 1 is the werewolf and nightsLeft of -1 means the nights are spent; the villager
        // gets 10, the werewolf nothing, and the lit, broken lamp is reset to off and whole.
        Person[] p = people(6, 2, 3);
        p[1].isWerewolf = true;
        Play.set(game, "werewolfNumb", 1);
        Play.set(game, "nightsLeft", -1);
        Lamp[] lamps = { new Lamp(100, 100) };
        lamps[0].on = lamps[0].broken = true;
        Play.set(game, "lampPost", lamps);
        endAfterTheDelay("nightsOfDarknessEnd");
        Assert.Equal(10, p[0].score);
        Assert.Equal(0, p[1].score);
        Assert.False(lamps[0].on || lamps[0].broken);
    }

    [Fact]
    public void randomLessAddsDistinctNumbersToTheGivenOnes()
    {
        // The given 2 stays first, and distinct numbers are added until the list holds each of 0
        // to 3 once.
        List<int> chosen = game.RandomLess(3, new List<int> { 2 }, 4);
        Assert.Equal(new[] { 0, 1, 2, 3 }, chosen.OrderBy(n => n));
        Assert.Equal(2, chosen[0]);
    }

    [Fact]
    public void deadPlayerPicksALivingOtherPlayerOrGivesUp()
    {
        // With players 1 and 2 dead, the call for 1 returns 3. Once 3 dies too, breakInf is zeroed
        // so the try count starts clean before the call that gives up.
        Person[] p = people(6, 4, 0);
        p[1].dead = p[2].dead = true;
        Assert.Equal(3, (int)Play.call(game, "deadPlayer", 1, 0));
        p[3].dead = true;
        Play.set(game, "breakInf", 0);
        Assert.Equal(1, (int)Play.call(game, "deadPlayer", 1, 0)); //after 200 tries: the talker's neighbour
        p[3].dead = false;
        for (int i = 0; i < 400; i++) //the tries are counted for each choice, not over many
            Assert.Equal(3, (int)Play.call(game, "deadPlayer", i % 4, 0));
    }

    [Fact]
    public void createChoicesFollowTheSliders()
    {
        // Slider 0 feeds createRounds, 1 createTimer, 2 createMap and 4 createNpcAmmount; changes
        // stay on the shared game, so slider 0 is put back at the end.
        Slider[] sliders = Play.get<Slider[]>(game, "customizeSliders");
        // Mode 3, so createTimer fills nightsLeft rather than timeLeft.
        people(6, 2, 3);
        sliders[1].disabled = false;
        sliders[1].chosenOption = 2;
        Play.call(game, "createTimer");
        Assert.Equal(2, Play.get<int>(game, "nightsLeft")); //darkness counts nights
        Play.set(game, "typeOfGame", 0);
        Play.call(game, "createTimer");
        // In the market, timer option 2 gives 120 seconds; option 0 gives -1 seconds together with
        // 10 nights.
        Assert.Equal(120, Play.get<int>(game, "timeLeft"));
        sliders[1].chosenOption = 0;
        Play.call(game, "createTimer");
        Assert.Equal(-1, Play.get<int>(game, "timeLeft"));
        Assert.Equal(10, Play.get<int>(game, "nightsLeft"));

        sliders[4].chosenOption = 1;
        // Option 1 draws between 5 and 15 units and option 5 between 80 and 95, so each option is
        // a band, not a fixed count.
        Play.call(game, "createNpcAmmount");
        Assert.InRange(Play.get<int>(game, "unitCount"), 5, 15);
        sliders[4].chosenOption = 5;
        Play.call(game, "createNpcAmmount");
        Assert.InRange(Play.get<int>(game, "unitCount"), 80, 95);

        sliders[2].chosenOption = 3;
        // Option 3 picks map 3 and builds its wallMap; option 5 is random and lands on one of maps
        // 0 to 4.
        Play.call(game, "createMap");
        Assert.Equal(3, Play.get<int>(game, "mapChoice"));
        Assert.NotNull(Play.get<WallsMap>(game, "wallMap"));
        sliders[2].chosenOption = 5;
        Play.call(game, "createMap");
        Assert.InRange(Play.get<int>(game, "mapChoice"), 0, 4);

        // With the last option, roundNumber 1 and totalScoreReset, oneOfEach holds modes 0 to 3
        // once each, starting with the current mode 0. The second score button becomes selected
        // and totalScore gets two entries for the two players.
        sliders[0].chosenOption = sliders[0].options.Count - 1; //each game mode
        Play.set(game, "roundNumber", 1);
        Play.set(game, "totalScoreReset", true);
        Play.call(game, "createRounds");
        List<int> modes = Play.get<List<int>>(game, "oneOfEach");
        Assert.Equal(new[] { 0, 1, 2, 3 }, modes.OrderBy(n => n));
        Assert.Equal(0, modes[0]);
        Assert.True(Play.get<Button[]>(game, "scoreButtons")[1].selected);
        Assert.Equal(2, Play.get<System.Array>(game, "totalScore").Length);
        sliders[0].chosenOption = 0;
    }

    [Fact]
    public void finalPlayerScoreWinsOnRoundsThenPointsAndTies()
    {
        // Two players, so totalScore has two entries; the same array is refilled for each case.
        people(6, 2, 0);
        object totals = Play.get<System.Array>(game, "totalScore");
        SpriteBatch batch = Play.get<SpriteBatch>(game, "spriteBatch");
        System.Func<int, int, int, int, bool[]> winners = (rounds0, score0, rounds1, score1) =>
        {
            System.Array t = (System.Array)totals;
            Play.set(t.GetValue(0), "roundsWon", rounds0);
            Play.set(t.GetValue(0), "score", score0);
            Play.set(t.GetValue(1), "roundsWon", rounds1);
            Play.set(t.GetValue(1), "score", score1);
            // finalPlayerScore runs inside Begin and End of the game's own spriteBatch, as it
            // would while drawing.
            batch.Begin();
            bool[] w = { (bool)Play.call(game, "finalPlayerScore", 0, 0), (bool)Play.call(game, "finalPlayerScore", 1, 0) };
            batch.End();
            return w;
        };
        // Rounds won decide first: 2 beats 1 despite 1 point against 9. Equal rounds fall to
        // points, 3 losing to 4, and a full tie makes both winners.
        Assert.Equal(new[] { true, false }, winners(2, 1, 1, 9));
        Assert.Equal(new[] { false, true }, winners(1, 3, 1, 4));
        Assert.Equal(new[] { true, true }, winners(1, 4, 1, 4));
    }

    [Fact]
    public void quipsFollowTheScoreRanges()
    {
        Person[] p = people(6, 2, 0);
        // Sets player 0's score and asks for its quip, passing " his ", which the returned line
        // uses.
        System.Func<string, int, string> quip = (method, score) =>
        {
            p[0].score = score;
            return (string)Play.call(game, method, 0, " his ");
        };
        Assert.Equal(" was a horrible person", quip("quipForMurderousMarketDay", -11));
        Assert.Equal(" did not do much of anything", quip("quipForMurderousMarketDay", 0));
        Assert.Equal(" kept his head in the game", quip("quipForMurderousMarketDay", 7));
        Assert.Equal(" was an expert assassin", quip("quipForMurderousMarketDay", 15));
        Assert.Equal(" decided to pick flowers instead", quip("quipForFestivalOfSlaughter", 0));
        Assert.Equal(" killed everything that moved", quip("quipForFestivalOfSlaughter", 50));
        Assert.Equal(" hid in a corner until the plague went away", quip("quipForBlackPlagueDay", 10));
        p[0].dead = true;
        // Dead at 0 points, the plague quip is about a stab in the back.
        Assert.Equal(" was stabbed in the back by a false friend", quip("quipForBlackPlagueDay", 0));
        Assert.Equal(" found out the hard way who the Werewolf was", quip("quipForNightsOfDarkness", -3));
    }
}
