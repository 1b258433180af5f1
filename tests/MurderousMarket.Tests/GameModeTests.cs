/*
 * End-to-end checks that play one round per mode, each map's obstacle and a costume power, frame
 * by frame. Play.toRound gives menu steps reaching a round for the given pads and settings, and
 * Play.at gives the frame the round starts. Play.steps turns these into a script, to which
 * frame-numbered press, stick and end lines are added. Play.run or Play.paid plays it, calling the
 * callback with the game and frame number each frame; the callback places units at chosen frames
 * and copies values into locals, asserted after the game returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Murderous_Market;
using Xunit;

public class GameModeTests
{
    /// <summary>
    /// Read from the game at each call, so callbacks see the unit array of the round in play.
    /// </summary>
    static Person[] people(Game1 g)
    {
        return Play.get<Person[]>(g, "movePlayer");
    }

    static void outOfReach(Person[] p, int from, int to) //the townsfolk from..to-1 stand far away
    {
        for (int i = from; i < to; i++) Play.moveTo(p[i], new Point(150, 130));
    }

    /// <summary>
    /// Direction 2 is right, as NearbyUnit numbers directions, and is set before the move; callers
    /// then aim with the stabBox on that side.
    /// </summary>
    static void faceRightAt(Person p, Point body)
    {
        p.oldDirection = 2;
        Play.moveTo(p, body);
    }

    [Fact]
    public void murderousMarketShopkeeperTalksAndAStabKillsTheOtherPlayerAndEndsTheRound()
    {
        List<string> steps = Play.toRound(2, 0);
        int start = Play.at(steps);
        bool talking = false;
        string message = "";
        int score = 0, npcDead = 0, living = 0;
        bool victimDead = false;
        // A is pressed two frames after the other player is put in the stab box at start+20;
        // start+200 leaves room for the end delay to pass.
        string script = Play.steps(steps) + (start + 22) + " press 1 A\n" + (start + 200) + " end";
        ShopKeeper keeper = null;
        Game1 game = Play.run(2, script, (g, f) =>
        {
            Person[] p = people(g);
            // The player goes onto a shopkeeper not already talking; by start+8 that keeper should
            // be talking to pad 0, and its message is read four frames later.
            if (f == start + 1)
            {
                keeper = Play.get<ShopKeeper[]>(g, "shopkeepers").First(k => !k.isTalking);
                Play.moveTo(p[0], keeper.rectangle.Center);
            }
            if (f == start + 8) talking = keeper.isTalking && keeper.talkingTo == 0;
            if (f == start + 12) message = keeper.message;
            if (f == start + 20)
            {
                // The other player is put at the centre of player 0's stab box, with player 0
                // facing right, ready for the A press.
                faceRightAt(p[0], p[1].rectangle.Center);
                Play.moveTo(p[1], p[0].stabBox.Center);
            }
            if (f == start + 40)
            {
                victimDead = p[1].dead;
                score = p[0].score;
                npcDead = p.Skip(2).Count(n => n.dead);
                living = Play.get<int>(g, "playersLiving"); //as Draw sees it
            }
        });
        Assert.True(talking);
        Assert.NotEqual("", message);
        Assert.True(victimDead);
        // 15 for the player killed, less 2 for each townsperson caught by the same stab.
        Assert.Equal(15 - 2 * npcDead, score);
        Assert.Equal(1, living);
        Assert.Equal("score", Play.text(game, "state"));
    }

    [Fact]
    public void festivalDaggerKillsIsPickedUpAndAGuardSeizesTheMurderer()
    {
        // One pad, festival, map 0, bought version; unit 1 is the guard. The victim is the last
        // unit and every townsperson between them is sent away, and X at start+5 throws a dagger.
        List<string> steps = Play.toRound(1, 1, 0, 0);
        int start = Play.at(steps);
        int victim = -1, guard = 1, thrownLeft = 2, score = 0, pickedUp = -1;
        bool dead = false, held = false;
        string script = Play.steps(steps) + (start + 5) + " press 1 X\n" + (start + 300) + " end";
        Game1 game = Play.paid(1, script, (g, f) =>
        {
            Person[] p = people(g);
            throwingDagger[] daggers = Play.get<throwingDagger[]>(g, "dagger");
            if (f == start + 1)
            {
                victim = p.Length - 1;
                outOfReach(p, 2, victim);
                faceRightAt(p[0], new Point(640, 450));
                // The victim stands 30 right of the player's right edge near its feet; the guard
                // overlaps the player's left side, and both are held still.
                Play.moveTo(p[victim], new Point(p[0].rectangle.Right + 30, p[0].rectangle.Bottom - 45));
                Play.moveTo(p[guard], new Point(p[0].rectangle.X - p[guard].rectangle.Width / 2 + 5, p[0].rectangle.Center.Y));
                Play.standStill(p[victim]);
                Play.standStill(p[guard]);
            }
            // Keeps the least daggersLeft seen, so the throw still shows after the dagger is
            // picked up; it drops from 2 to 1.
            if (f > start) thrownLeft = Math.Min(thrownLeft, daggers[0].daggersLeft);
            if (f == start + 40)
            {
                dead = p[victim].dead;
                score = p[0].score;
                held = p[0].held && p[guard].holdingWho == 0;
                // The player is moved onto the thrown dagger; five frames later it must be off the
                // ground with daggersLeft back at 2.
                Play.moveTo(p[0], daggers[1].position.Center);
            }
            if (f == start + 45)
            {
                pickedUp = daggers[1].onGround ? -1 : daggers[0].daggersLeft;
                // timeLeft and tics of 1 end the festival soon, so state reaches score before
                // start+300.
                Play.set(g, "timeLeft", 1);
                Play.set(g, "tics", 1);
            }
        });
        Assert.True(Play.get<Person[]>(game, "movePlayer")[guard].guard);
        Assert.Equal(1, thrownLeft);
        Assert.True(dead);
        // 1 point, the festival value for a townsperson.
        Assert.Equal(1, score);
        Assert.True(held);
        Assert.Equal(2, pickedUp);
        Assert.Equal("score", Play.text(game, "state"));
    }

    [Fact]
    public void blackPlagueStabbedBearerScoresAndTheInfectedPlayerEndsTheDay()
    {
        // One pad, plague; units 1 and 2 start as bearers. Unit 1 is sent far right and unit 2
        // into the stab box, and A at start+3 kills it for 2 points. At start+15 bearer 1 is put
        // on the player, infecting it, and with the only player sick blackPlagueWins ends at 2.
        List<string> steps = Play.toRound(1, 2);
        int start = Play.at(steps);
        int score = 0;
        bool bearerDead = false, bearersPlagued = false;
        string script = Play.steps(steps) + (start + 3) + " press 1 A\n" + (start + 200) + " end";
        Game1 game = Play.run(1, script, (g, f) =>
        {
            Person[] p = people(g);
            if (f == start + 1)
            {
                bearersPlagued = p[1].plagued && p[2].plagued;
                outOfReach(p, 3, p.Length);
                Play.moveTo(p[1], new Point(1100, 130));
                faceRightAt(p[0], new Point(640, 560));
                // The bearer's centre is set so its box starts 5 pixels inside the stab box's
                // right edge.
                Play.moveTo(p[2], new Point(p[0].stabBox.Right - 5 + p[2].rectangle.Width / 2, p[0].stabBox.Center.Y));
            }
            if (f == start + 15)
            {
                bearerDead = p[2].dead;
                score = p[0].score;
                Play.moveTo(p[1], p[0].rectangle.Center);
            }
        });
        Assert.True(bearersPlagued);
        Assert.True(bearerDead);
        Assert.Equal(2, score);
        Assert.True(people(game)[0].infected);
        Assert.Equal(2, Play.get<int>(game, "blackPlagueWins"));
        Assert.Equal("score", Play.text(game, "state"));
    }

    [Fact]
    public void nightsOfDarknessLampBrokenNightFallsLightSlowsTheWerewolfAndHeKills()
    {
        // Two pads, darkness; the wolf's index comes from werewolfNumb, so both pads press A at
        // start+3 (the wolf breaks lamp 0) and at start+32 (the wolf stabs).
        List<string> steps = Play.toRound(2, 3);
        int start = Play.at(steps);
        bool broken = false, night = false, looksWolf = false, shopsClosed = false, killed = false;
        double speedInLight = 0, speedInDark = 0;
        int lamps = 0, wolfScore = 0, npcDead = 0;
        string script = Play.steps(steps) + (start + 3) + " press 1 A\n" + (start + 3) + " press 2 A\n"
            + (start + 32) + " press 1 A\n" + (start + 32) + " press 2 A\n" + (start + 220) + " end";
        Game1 game = Play.run(2, script, (g, f) =>
        {
            if (f <= start) return;
            Person[] p = people(g);
            int wn = Play.get<int>(g, "werewolfNumb");
            Person wolf = p[wn], villager = p[1 - wn];
            Lamp[] lampPost = Play.get<Lamp[]>(g, "lampPost");
            Rectangle screen = Play.get<Rectangle>(g, "screenSize");
            // Picks whichever of two points, 300 left or right of centre, lies in no lamp's light;
            // First throws if both are lit.
            Point dark = new[] { new Point(screen.Center.X - 300, screen.Center.Y + 20), new Point(screen.Center.X + 300, screen.Center.Y + 20) }
                .First(d => lampPost.All(l => !l.lightLocation.Contains(d)));
            if (f == start + 1)
            {
                lamps = lampPost.Length;
                outOfReach(p, 2, p.Length);
                // dayLeft is held high so night waits, dropped to 1 at start+10 so night has
                // fallen by start+13, then raised again.
                Play.set(g, "dayLeft", 1000);
                Play.moveTo(wolf, lampPost[0].location.Center);
                Play.moveTo(villager, dark);
            }
            if (f == start + 8) broken = lampPost[0].broken;
            if (f == start + 10) Play.set(g, "dayLeft", 1);
            if (f == start + 13)
            {
                night = Play.get<bool>(g, "night");
                looksWolf = wolf.lookWerewolf;
                shopsClosed = Play.get<Item>(g, "costumeShops").closed;
                Play.set(g, "dayLeft", 1000);
                // With a second lamp the wolf stands in its light, where speed must be 1; in the
                // dark it is 2.
                if (lampPost.Length > 1) Play.moveTo(wolf, lampPost[1].lightLocation.Center);
            }
            if (f == start + 20)
            {
                speedInLight = wolf.speed;
                Play.moveTo(wolf, dark);
            }
            if (f == start + 25)
            {
                speedInDark = wolf.speed;
                faceRightAt(wolf, dark);
                // The villager goes into the wolf's stab box, seven frames before the second A
                // press.
                Play.moveTo(villager, wolf.stabBox.Center);
            }
            if (f == start + 40)
            {
                killed = villager.dead;
                wolfScore = wolf.score;
                npcDead = p.Skip(2).Count(n => n.dead);
            }
        });
        Assert.True(broken);
        Assert.True(night);
        Assert.True(looksWolf);
        Assert.True(shopsClosed);
        if (lamps > 1) Assert.Equal(1, speedInLight);
        Assert.Equal(2, speedInDark);
        Assert.True(killed);
        Assert.Equal(5 + npcDead, wolfScore); //5 for a player, 1 for each townsperson
        Assert.Equal("score", Play.text(game, "state"));
        Assert.All(Play.get<Lamp[]>(game, "lampPost"), l => Assert.False(l.on || l.broken)); //turned off at the end
    }

    [Theory]
    [InlineData(1, "riverMap", "leftRiverBox")]
    [InlineData(2, "alleyWay", "midBuildingBox")]
    [InlineData(3, "wallMap", "firstWallBox")]
    [InlineData(4, "planter", "leftPlanterBox")]
    public void thePlayerWalksUpToEachMapsObstacleAndStops(int map, string field, string boxName)
    {
        // One pad, market, the given map; the stick line holds pad 1's stick up for 100 frames
        // from start+2. The player starts with its feet about 60 below the obstacle's bottom edge.
        // It must rise more than 30 and stop within 20 of that edge.
        List<string> steps = Play.toRound(1, 0, map, 0);
        int start = Play.at(steps);
        int feetBefore = 0, feetAfter = 0, river1 = 0, river2 = 0;
        Rectangle box = Rectangle.Empty;
        string script = Play.steps(steps) + (start + 2) + " stick 1 0 1 100\n" + (start + 110) + " end";
        Game1 game = Play.paid(1, script, (g, f) =>
        {
            if (f <= start) return;
            object mapObject = Play.get<object>(g, field);
            Person p = people(g)[0];
            if (f == start + 1)
            {
                box = Play.get<Rectangle>(mapObject, boxName);
                Play.moveTo(p, new Point(box.Center.X, box.Bottom + 60 - p.rectangle.Height / 2));
                feetBefore = p.rectangle.Bottom;
            }
            // riverLocation1 is read on two frames in a row; the two values must differ.
            if (f == start + 50 && map == 1) river1 = Play.get<int>(mapObject, "riverLocation1");
            if (f == start + 51 && map == 1) river2 = Play.get<int>(mapObject, "riverLocation1");
            if (f == start + 105) feetAfter = p.rectangle.Bottom;
        });
        Assert.Equal(map, Play.get<int>(game, "mapChoice"));
        Assert.True(feetAfter < feetBefore - 30, "walked up from " + feetBefore + " to " + feetAfter);
        Assert.True(feetAfter > box.Bottom - 20, "stopped at " + feetAfter + ", the obstacle ends at " + box.Bottom);
        if (map == 1) Assert.NotEqual(river1, river2); //the river flows
    }

    [Fact]
    public void aCostumeShopChangesTheOutfitAndYUsesItsPowerWhichRecharges()
    {
        // Two pads, market, map 0, last setting 1. Player 0 walks into costume shop 0 and takes
        // its costume, then is moved out before Y at start+10.
        List<string> steps = Play.toRound(2, 0, 0, 1);
        int start = Play.at(steps);
        int outfit = -1, shopCostume = -2, ability = 0, powerTime = 0, abilityAfter = 0, powerTimeAfter = 0;
        bool effect = false, effectOver = false;
        // Frames each outfit's power lasts, indexed by outfit; -1 for outfit 5, whose power does
        // not apply here.
        int[] lengths = { 360, 160, 120, 180, 150, -1 };
        string script = Play.steps(steps) + (start + 10) + " press 1 Y\n" + (start + 400) + " end";
        Game1 game = Play.paid(2, script, (g, f) =>
        {
            if (f <= start) return;
            Person p = people(g)[0];
            Item shops = Play.get<Item>(g, "costumeShops");
            if (f == start + 1) Play.moveTo(p, shops.location[0].Center);
            if (f == start + 5)
            {
                outfit = p.outfitNumber;
                shopCostume = shops.costume[0];
                Point outside = shops.location[0].Center;
                // Moved 150 up when the shop centre is below 400, otherwise down, so the player
                // leaves the shop.
                outside.Y += outside.Y > 400 ? -150 : 150;
                Play.moveTo(p, outside);
            }
            if (f == start + 20)
            {
                ability = p.abilityLength;
                powerTime = p.powerTime;
                // Checked effect per outfit: 0 widens fogRectangle past 70, 1 sets held, 3 raises
                // speed to 2; other outfits pass unchecked.
                effect = outfit == 0 ? p.fogRectangle.Width > 70 : outfit == 1 ? p.held : outfit == 3 ? p.speed == 2 : true;
            }
            if (f == start + 390)
            {
                abilityAfter = p.abilityLength;
                powerTimeAfter = p.powerTime;
                effectOver = !p.held && p.speed == 1;
            }
        });
        Assert.Equal(shopCostume, outfit);
        if (outfit == 5) Assert.Equal(-1, ability); //the bandit's power is a fast dagger, not in this mode
        else Assert.InRange(ability, lengths[outfit] - 15, lengths[outfit] - 1);
        Assert.True(effect);
        // Just after use powerTime is 1480 to 1499; by start+390 the power is over (abilityLength
        // -1) but powerTime is still counting, between 1 and 1200.
        Assert.InRange(powerTime, 1480, 1499);
        Assert.Equal(-1, abilityAfter);
        Assert.True(effectOver);
        Assert.InRange(powerTimeAfter, 1, 1200);
    }
}
