/*
 * Exercises the game's rule methods directly on one shared game left inside a two-player round,
 * instead of driving them through controller input. Static fields build that game once, read its
 * screen rectangle and hold an outfit table. Helper methods build people placed by body centre,
 * and sets of daggers whose textures come from the game's content. Each test sets fields on
 * people, shops, maps, daggers, shopkeepers or sliders, calls one or two rule methods, and asserts
 * the resulting positions, flags and counters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Murderous_Market;
using Xunit;

public class PartRuleTests
{
    /// <summary>
    /// Built once when the class loads, through Play.lab, which returns the same game to every
    /// caller; its Content manager supplies the textures loaded below.
    /// </summary>
    static Game1 game = Play.lab();
    /// <summary>
    /// Read by reflection from the game's field named screenSize, then passed to every constructor
    /// and edge check below so they all use one set of bounds.
    /// </summary>
    static Rectangle screen = Play.get<Rectangle>(game, "screenSize");
    /// <summary>
    /// Every element is null; the array is passed wherever a method asks for the outfit table, and
    /// its 6 rows match the six outfit numbers the tests loop over.
    /// </summary>
    static Texture2D[,] outfits = new Texture2D[6, 48];

    static Person person(bool isPlayer, int outfit, Point body)
    {
        // The fixed seed of 7 makes any random choice made while building the person repeat from
        // run to run.
        Person p = new Person(screen, new Random(7), isPlayer);
        p.setOutfit(outfit, outfits, false);
        // Callers give the position of the body, not of the picture, because Play.moveTo shifts
        // the drawn rectangle until the hit box's centre sits on that point.
        Play.moveTo(p, body);
        return p;
    }

    static Texture2D texture(string name)
    {
        return game.Content.Load<Texture2D>(name);
    }

    static throwingDagger[] daggers(int count)
    {
        throwingDagger[] d = new throwingDagger[count];
        // Every dagger gets the same screen, the same 27 and the same four direction textures; the
        // array acts as the shared pool that daggerStopped, drawThrowDagger and playerPickup index
        // into.
        for (int i = 0; i < count; i++)
            d[i] = new throwingDagger(screen, 27, texture("Graphics/throwingDagger/DaggerUp"), texture("Graphics/throwingDagger/DaggerRight"),
                texture("Graphics/throwingDagger/DaggerDown"), texture("Graphics/throwingDagger/DaggerLeft"));
        return d;
    }

    [Fact]
    public void personMovesAndIsKeptInsideTheEdges()
    {
        Person npc = person(false, 0, new Point(400, 400));
        // With a movement of (2, 0) and time remaining, one Move call takes the body centre from x
        // 400 to 402.
        npc.movement = new Vector2(2, 0);
        npc.time_remaining = 100;
        npc.Move(screen, 27, Play.get<SoundBank>(typeof(Game1), "gameSounds"), new[] { npc }, 0, false);
        Assert.Equal(402, npc.rectangle.Center.X);

        // The body centre starts 20 px left of the screen's left edge with direction 6; after
        // edgeDetect the hit box's left side is expected to sit exactly on screen.X.
        Person player = person(true, 0, new Point(screen.X - 20, 400));
        player.direction = 6;
        player.edgeDetect(screen, 27);
        // setHitBox recomputes rectangle after edgeDetect, so the assertion reads the corrected
        // hit box rather than the one from before the push.
        player.setHitBox();
        Assert.Equal(screen.X, player.rectangle.X);
        // The player is built at the origin first so that the facing can be set before moveTo
        // measures the hit box, which depends on facing.
        player = person(true, 0, Point.Zero);
        player.direction = player.oldDirection = 2; //facing right, the body is off the picture's centre
        Play.moveTo(player, new Point(screen.Right + 20, 400));
        player.edgeDetect(screen, 27);
        player.setHitBox();
        // Pushed 20 px past the right edge, the player ends with the hit box's right side 2 px
        // inside screen.Right, not flush as on the left.
        Assert.Equal(screen.Right - 2, player.rectangle.Right);

        // A townsperson past the left edge is not clamped the way a player is: edgeDetect is
        // expected to change its direction to 8 and zero its movement.
        npc = person(false, 0, new Point(screen.X - 20, 400));
        npc.direction = 6;
        npc.movement = new Vector2(-1, 0);
        npc.edgeDetect(screen, 27);
        Assert.Equal(8, npc.direction); //a townsperson stops and turns
        Assert.Equal(Vector2.Zero, npc.movement);
    }

    [Fact]
    public void eachOutfitsPowerAndItsEnd()
    {
        // Expected abilityLength right after activatePower for outfits 0 to 5; outfit 5 expects
        // -1, the same value endPower restores, so outfit 5 shows no running power.
        int[] lengths = { 360, 160, 120, 180, 150, -1 };
        for (int outfit = 0; outfit < 6; outfit++)
        {
            Person p = person(true, outfit, new Point(400, 400));
            p.activatePower(false);
            Assert.Equal(lengths[outfit], p.abilityLength);
            Assert.Equal(outfit == 1, p.held); //knight crouches
            Assert.Equal(outfit == 3 ? 2 : 1, p.speed); //peasant runs
            if (outfit == 0) Assert.Equal(70, p.fogRectangle.Width); //ninja fog
            // endPower must undo all three effects: length back to -1, held cleared and speed back
            // to 1.
            p.endPower();
            Assert.Equal(-1, p.abilityLength);
            Assert.False(p.held);
            Assert.Equal(1, p.speed);
        }
        Person wolf = person(true, 3, new Point(400, 400));
        wolf.isWerewolf = true;
        // Outfit 3 otherwise gets 180 frames, but with isWerewolf set and true passed,
        // activatePower is expected to leave abilityLength at -1.
        wolf.activatePower(true);
        Assert.Equal(-1, wolf.abilityLength); //no power for the werewolf at night
    }

    [Fact]
    public void theInfectedTurnIntoPlagueBearers()
    {
        Person p = person(false, 0, new Point(400, 400));
        p.infected = true;
        // With infectedTime 2, two isInfected calls pass without the change: plagued stays false
        // while stabTime drops from 10 to 0. The third call turns plagued and isAgressive on.
        p.infectedTime = 2;
        p.stabTime = 10;
        p.isInfected();
        p.isInfected();
        Assert.False(p.plagued);
        Assert.Equal(0, p.stabTime);
        p.isInfected();
        Assert.True(p.plagued);
        Assert.True(p.isAgressive);
    }

    [Fact]
    public void aGuardHoldsAPlayerUntilHisTimeRunsOutOrHeDies()
    {
        Person knight = person(true, 1, new Point(100, 100));
        // The knight's own power sets held, so the later checks can show that the guard's releases
        // leave a hold the guard never made.
        knight.activatePower(false); //held by his own power, not by the guard
        Person player = person(true, 0, new Point(400, 400));
        // The guard stands 10 px to the player's right; the catch is expected to set holdingWho to
        // 1, the player's index in all, not the knight's 0.
        Person guard = person(false, 1, new Point(410, 400));
        Person[] all = { knight, player, guard };
        guard.guard = guard.isAgressive = true;
        guard.guardHolding(all, 2);
        Assert.True(player.held);
        Assert.Equal(1, guard.holdingWho);
        // A catch sets the guard's time_remaining to 240; dropping it to 1 makes the next
        // guardHolding call end the hold and reset holdingWho to -1.
        Assert.Equal(240, guard.time_remaining);
        guard.time_remaining = 1;
        guard.guardHolding(all, 2);
        Assert.False(player.held);
        Assert.True(knight.held);
        Assert.Equal(-1, guard.holdingWho);
        // isAgressive is set again before the second catch so the guard is in the same state as
        // before the first one.
        guard.isAgressive = true;
        guard.guardHolding(all, 2);
        Assert.True(player.held); //caught again, then the guard dies
        // A dead guard also lets go of the player, and again the knight's own hold stays in place.
        guard.dead = true;
        guard.guardHolding(all, 2);
        Assert.False(player.held);
        Assert.True(knight.held);
    }

    [Fact]
    public void costumeShopsOnTheRiverStandOutOfTheWater()
    {
        RivMap river = new RivMap(texture("Graphics/backgrounds/River"), texture("Graphics/splash"), screen, 0, null);
        // Forty seeds give forty shop layouts; no shop rectangle's vertical span may overlap the
        // span of the left river box.
        for (int seed = 0; seed < 40; seed++)
        {
            Item shops = new Item(false, 4, new Random(seed), screen, 1, 0, 6);
            foreach (Rectangle shop in shops.hitBox)
                Assert.False(shop.Bottom > river.leftRiverBox.Top && shop.Top < river.leftRiverBox.Bottom, "shop " + shop + " in the river");
        }
    }

    [Fact]
    public void aShopChangesTheOutfitUnlessClosedOrStackedAndCancelsThePower()
    {
        Item shops = new Item(false, 2, new Random(3), screen, 0, 0, 6);
        // Both shops are put on the same spot with different costumes, and stacked is called after
        // the move so the shops take the overlap into account.
        shops.location[1] = shops.location[0];
        shops.costume[0] = 4;
        shops.costume[1] = 2;
        shops.stacked();
        // An outfit-3 player stands at the shared shop's centre with his power running, so a
        // change shows both in the outfit number and in the power ending.
        Person p = person(true, 3, shops.location[0].Center);
        p.activatePower(false);
        shops.closed = true;
        shops.changeOutfit(p, outfits);
        Assert.Equal(3, p.outfitNumber);
        shops.closed = false;
        shops.changeOutfit(p, outfits);
        // Once open, the player takes costume 2 from shop index 1, and the power ends with
        // abilityLength 0, not the -1 endPower leaves, with speed back to 1.
        Assert.Equal(2, p.outfitNumber); //the shop on top of the pile
        Assert.Equal(0, p.abilityLength);
        Assert.Equal(1, p.speed);
    }

    [Fact]
    public void theRiverMovesPeopleOffStopsWalkersAndSinksDaggers()
    {
        RivMap river = new RivMap(texture("Graphics/backgrounds/River"), texture("Graphics/splash"), screen, 0, Play.get<SoundBank>(typeof(Game1), "gameSounds"));
        Rectangle water = river.leftRiverBox;
        // The body centre starts 60 px above the water's centre.
        Person p = person(false, 0, new Point(water.Center.X, water.Center.Y - 60));
        river.moveOffRiver(p);
        // After moveOffRiver the hit box's bottom must lie outside the band from the water's top
        // to 15 px below its bottom.
        Assert.False(p.rectangle.Bottom > water.Y && p.rectangle.Bottom < water.Bottom + 15);

        Person walker = person(true, 0, new Point(water.Center.X, water.Bottom + 5 - 40));
        walker.direction = 0;
        river.dontWalkWater(walker);
        walker.setHitBox();
        // After dontWalkWater with direction 0, the walker's feet must be no higher than 20 px
        // above the water's bottom edge.
        Assert.True(walker.rectangle.Bottom >= water.Bottom - 20);

        throwingDagger[] d = daggers(2);
        // A dagger stopping inside the water leaves no dagger lying on the ground in slot 1, while
        // the same stop 40 px below the water's bottom does.
        d[0].position = new Rectangle(water.X + 20, water.Y + 40, 10, 24);
        d[0].daggerStopped(d, 1, 1, river, null);
        Assert.False(d[1].onGround); //sunk
        d[0].position = new Rectangle(water.X + 20, water.Bottom + 40, 10, 24);
        d[0].daggerStopped(d, 1, 1, river, null);
        Assert.True(d[1].onGround);
    }

    /// <summary>
    /// Checks a move-off method from both sides: the person must start inside the box and be
    /// outside it after the call, so a spot that is already clear fails the first assertion instead
    /// of passing.
    /// </summary>
    static void movedOff(Func<Person, bool> inside, Action<Person> moveOff, Point spot)
    {
        Person p = person(false, 0, spot);
        Assert.True(inside(p));
        moveOff(p);
        Assert.False(inside(p));
    }

    [Fact]
    public void theAlleyTheWallsAndThePlantersMovePeopleAndShopsOff()
    {
        AlleyWayMap alley = new AlleyWayMap(screen, 0);
        // A spot 100 px left of the lower building's centre, inside that building.
        movedOff(p => alley.inBox(p.rectangle, alley.bottomBuildingBox, false), alley.moveOffBuilding,
            new Point(alley.bottomBuildingBox.Center.X - 100, alley.bottomBuildingBox.Center.Y));
        // moveCostumeShops returns true for a rectangle that overlaps a building and false for a
        // clear 76 by 85 rectangle, so the tests below use it as an overlap check.
        Assert.True(alley.moveCostumeShops(alley.midBuildingBox));
        Assert.False(alley.moveCostumeShops(new Rectangle(screen.X + 250, screen.Y + 300, 76, 85)));

        WallsMap walls = new WallsMap(screen, 0);
        movedOff(p => walls.inBox(p.rectangle, walls.fourthWallBox, false), walls.moveOffWall,
            new Point(walls.fourthWallBox.Center.X, walls.fourthWallBox.Center.Y));
        Assert.True(walls.moveCostumeShops(walls.secondWallBox));
        // Built at the origin so its height can be read before the feet are placed at the right
        // end of the first wall's bottom.
        Person wallWalker = person(true, 0, Point.Zero);
        Play.moveTo(wallWalker, new Point(walls.firstWallBox.Right, walls.firstWallBox.Bottom - wallWalker.rectangle.Height / 2)); //feet at the wall's right end
        wallWalker.direction = 6;
        walls.stopAtWall(wallWalker);
        wallWalker.setHitBox();
        // Facing 6 at the wall's right end, the player is stopped with the hit box's left edge on
        // the wall's right edge.
        Assert.Equal(walls.firstWallBox.Right, wallWalker.rectangle.X);
        for (int i = 0; i < 10; i++) //both ways off the first wall and the lower third wall: on the screen and on no wall
        {
            foreach (Rectangle wall in new[] { walls.firstWallBox, walls.thirdWallBox })
            {
                Person spawn = person(false, 0, Point.Zero);
                Play.moveTo(spawn, new Point(wall.Center.X, wall.Bottom - spawn.rectangle.Height / 2));
                walls.moveOffWall(spawn);
                // moveCostumeShops serves as the on-a-wall check here: false means the moved
                // person overlaps none of the walls it tests.
                Assert.False(walls.moveCostumeShops(spawn.rectangle), "still on a wall at " + spawn.rectangle);
                Assert.True(screen.Contains(spawn.rectangle), "off the screen at " + spawn.rectangle);
            }
        }

        DarkPlanter planter = new DarkPlanter(screen, 0);
        movedOff(p => planter.inBox(p.rectangle, planter.rightPlanterBox, false), planter.moveOffPlanter,
            new Point(planter.rightPlanterBox.X + 60, planter.rightPlanterBox.Center.Y));
        Person walker = person(true, 0, new Point(planter.leftPlanterBox.Right + 12, planter.leftPlanterBox.Center.Y)); //body 10 px into it
        walker.direction = 6;
        planter.stopAtPlanter(walker);
        walker.setHitBox();
        // The walker starts 10 px into the planter and is pushed back until the hit box's left
        // edge equals the planter's right edge.
        Assert.Equal(planter.leftPlanterBox.Right, walker.rectangle.X);
        Assert.True(planter.moveCostumeShops(planter.leftPlanterBox));
    }

    [Fact]
    public void daggersAreThrownFlyLandAndArePickedUp()
    {
        throwingDagger[] d = daggers(3);
        Person thrower = person(true, 0, new Point(400, 400));
        thrower.oldDirection = 2;
        // d[0] starts with no daggers left, so this first throw leaves thrown false.
        d[0].ThrowThatDagger(thrower);
        Assert.False(d[0].thrown); //none left
        // d[0] holds the thrower's count: with one dagger left, a throw sets thrown and the count
        // drops to 0.
        d[0].daggersLeft = 1;
        d[0].ThrowThatDagger(thrower);
        Assert.True(d[0].thrown);
        Assert.Equal(0, d[0].daggersLeft);
        int x = d[0].position.X;
        SpriteBatch batch = Play.get<SpriteBatch>(game, "spriteBatch");
        batch.Begin();
        // drawThrowDagger both draws and advances the flight, so it runs between Begin and End;
        // facing 2 moves the dagger 4 px right in one call.
        d[0].drawThrowDagger(batch, d, 1, false, 0, null, null, null);
        Assert.Equal(x + 4, d[0].position.X); //flies right
        // Placed at screen.Right, the dagger ends its flight on the next call and a dagger is laid
        // on the ground in slot 1.
        d[0].position.X = screen.Right; //leaves the screen
        d[0].drawThrowDagger(batch, d, 1, false, 0, null, null, null);
        batch.End();
        Assert.False(d[0].thrown);
        Assert.True(d[1].onGround);
        // Another stop fills slot 2, because slot 1 is already on the ground.
        d[0].daggerStopped(d, 1, 0, null, null);
        Assert.True(d[2].onGround); //the next free place

        // Standing on slot 1's dagger, the picker takes it: slot 1 leaves the ground and the count
        // on d[0] rises to 1.
        Person picker = person(true, 0, d[1].position.Center);
        d[1].playerPickup(new[] { picker }, 1, d);
        Assert.False(d[1].onGround);
        Assert.Equal(1, d[0].daggersLeft);
        d[2].playerPickup(new[] { picker, person(true, 0, d[2].position.Center) }, 2, d); //two players over one dagger: one takes it
        Assert.Equal(2, d[0].daggersLeft);
        // The count is kept on d[0] alone, so d[1]'s daggersLeft stays 0.
        Assert.Equal(0, d[1].daggersLeft);

        DarkPlanter planter = new DarkPlanter(screen, 0);
        d[0].ThrowThatDagger(thrower);
        Rectangle inPlanter = new Rectangle(planter.leftPlanterBox.Center.X, planter.leftPlanterBox.Center.Y, 10, 24);
        d[0].position = inPlanter;
        batch.Begin();
        // Thrown into the planter, the dagger stops at once, keeps the position where it hit, and
        // has distanceGone reset to 0.
        d[0].drawThrowDagger(batch, d, 1, false, 4, null, null, planter);
        batch.End();
        Assert.False(d[0].thrown);
        Assert.Equal(inPlanter, d[0].position); //stops where it hit the planter
        Assert.Equal(0, d[0].distanceGone); //the next throw flies its full way
    }

    [Fact]
    public void aShopkeeperTellsWhereTheTargetIsUntilHisTimeRunsOut()
    {
        ShopKeeper keeper = new ShopKeeper(0, 0, true, true, screen, 0);
        keeper.isTalking = true;
        // With timeLeft 2, one unpaused call leaves isTalking on, a paused call leaves it too, and
        // the next unpaused call ends the talk.
        keeper.timeLeft = 2;
        keeper.TalkingMerchant(person(false, 0, new Point(100, 100)), false);
        Assert.Equal(" I've heard that there's a murderer in the North-West part of town", keeper.message);
        Assert.True(keeper.isTalking);
        keeper.TalkingMerchant(person(false, 0, new Point(100, 100)), true); //paused: no time passes
        Assert.True(keeper.isTalking);
        keeper.TalkingMerchant(person(false, 0, new Point(100, 100)), false);
        Assert.False(keeper.isTalking);
    }

    [Fact]
    public void slidersDisableRememberAndRestoreDefaults()
    {
        Slider[] sliders = new Slider[3];
        for (int i = 0; i < 3; i++)
        {
            // Six options give indexes 0 to 5, and every slider starts at option 3.
            sliders[i] = new Slider(new List<string> { "a", "b", "c", "d", "e", "f" }, null, null, null, null, Color.Gray, Color.Red, Color.Gray, 0);
            sliders[i].chosenOption = 3;
        }
        // Disabling with 1 forces chosenOption to 1; enabling with 0 later brings back the 3 held
        // before, so the earlier choice survives the disabled period.
        sliders[1].disableBar(true, 1);
        Assert.True(sliders[1].disabled);
        Assert.Equal(1, sliders[1].chosenOption);
        // restoreDefaults is called on one slider but given all three: slider 0 returns to 0, the
        // disabled slider keeps 1, and slider 2 goes to option 5.
        sliders[0].restoreDefaults(sliders);
        Assert.Equal(0, sliders[0].chosenOption);
        Assert.Equal(1, sliders[1].chosenOption); //disabled: left alone
        Assert.Equal(5, sliders[2].chosenOption); //the map's default is Random
        sliders[1].disableBar(false, 0);
        Assert.Equal(3, sliders[1].chosenOption);
    }
}
