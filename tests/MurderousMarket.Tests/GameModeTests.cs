using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Murderous_Market;
using Xunit;

public class GameModeTests
{
    static Person[] people(Game1 g)
    {
        return Play.get<Person[]>(g, "movePlayer");
    }

    static Game1 paid(int pads, string script, Action<Game1, int> watch)
    {
        Guide.IsTrialMode = false;
        try
        {
            return Play.run(pads, script, watch);
        }
        finally
        {
            Guide.IsTrialMode = true;
        }
    }

    static void faceRightAt(Person p, Point body)
    {
        p.oldDirection = 2;
        Play.moveTo(p, body);
    }

    [Fact]
    public void J8_murderousMarketShopkeeperTalksAndAStabKillsTheOtherPlayerAndEndsTheRound()
    {
        List<string> steps = Play.toRound(2, 0);
        int start = Play.at(steps);
        bool talking = false;
        string message = "";
        int score = 0, npcDead = 0;
        bool victimDead = false;
        string script = Play.steps(steps) + (start + 22) + " press 1 A\n" + (start + 200) + " end";
        Game1 game = Play.run(2, script, (g, f) =>
        {
            Person[] p = people(g);
            ShopKeeper keeper = Play.get<ShopKeeper[]>(g, "shopkeepers")[0];
            if (f == start + 1) Play.moveTo(p[0], keeper.rectangle.Center);
            if (f == start + 8) talking = keeper.isTalking && keeper.talkingTo == 0;
            if (f == start + 12) message = keeper.message;
            if (f == start + 20)
            {
                faceRightAt(p[0], p[1].rectangle.Center);
                Play.moveTo(p[1], p[0].stabBox.Center);
            }
            if (f == start + 40)
            {
                victimDead = p[1].dead;
                score = p[0].score;
                npcDead = p.Skip(2).Count(n => n.dead);
            }
        });
        Assert.True(talking);
        Assert.NotEqual("", message);
        Assert.True(victimDead);
        Assert.Equal(15 - 2 * npcDead, score);
        Assert.Equal("score", Play.text(game, "state"));
    }

    [Fact]
    public void J9_festivalDaggerKillsIsPickedUpAndAGuardSeizesTheMurderer()
    {
        List<string> steps = Play.toRound(1, 1, 0, 0);
        int start = Play.at(steps);
        int victim = -1, guard = 1, thrownLeft = -1, score = 0, pickedUp = -1;
        bool dead = false, held = false;
        string script = Play.steps(steps) + (start + 5) + " press 1 X\n" + (start + 300) + " end";
        Game1 game = paid(1, script, (g, f) =>
        {
            Person[] p = people(g);
            throwingDagger[] daggers = Play.get<throwingDagger[]>(g, "dagger");
            if (f == start + 1)
            {
                victim = p.Length - 1;
                faceRightAt(p[0], new Point(640, 450));
                Play.moveTo(p[victim], new Point(p[0].rectangle.Right + 30, p[0].rectangle.Bottom - 45));
                Play.moveTo(p[guard], new Point(p[0].rectangle.X - p[guard].rectangle.Width / 2 + 5, p[0].rectangle.Center.Y));
                Play.standStill(p[victim]);
                Play.standStill(p[guard]);
            }
            if (f == start + 8) thrownLeft = daggers[0].daggersLeft;
            if (f == start + 40)
            {
                dead = p[victim].dead;
                score = p[0].score;
                held = p[0].held && p[guard].holdingWho == 0;
                Play.moveTo(p[0], daggers[1].position.Center);
            }
            if (f == start + 45)
            {
                pickedUp = daggers[0].daggersLeft;
                Play.set(g, "timeLeft", 1);
                Play.set(g, "tics", 1);
            }
        });
        Assert.True(Play.get<Person[]>(game, "movePlayer")[guard].guard);
        Assert.Equal(1, thrownLeft);
        Assert.True(dead);
        Assert.Equal(1, score);
        Assert.True(held);
        Assert.Equal(2, pickedUp);
        Assert.Equal("score", Play.text(game, "state"));
    }
}
