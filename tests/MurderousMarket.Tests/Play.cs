// Starts Game1 as Program.Main does, driven by the controller stand-in, and reads the game's own fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Murderous_Market;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// drives real Game1 runs from a text script, one event per line as frame, verb, pad and values
/// </summary>
static class Play
{
    // title -> Play Game -> X on each pad -> Continue -> Choose Gametype
    public static List<string> toModes(int pads)
    {
        List<string> s = new List<string> { "A" };
        for (int p = 1; p <= pads; p++)
        {
            s.Add(p + ":X");
        }
        s.Add("A");
        s.Add("A");
        return s;
    }

    // ... then the mode (0-3) and A
    static List<string> toMode(int pads, int mode)
    {
        List<string> s = toModes(pads);
        for (int i = 0; i < mode; i++)
        {
            s.Add("down");
        }
        s.Add("A");
        return s;
    }

    // ... then Play: the round starts at frame at(steps)
    public static List<string> toRound(int pads, int mode)
    {
        List<string> s = toMode(pads, mode);
        s.Add("A");
        return s;
    }

    // paid: ... the mode, Customize: Map (0-4), Costume Shops (0-4), Accept, Play
    public static List<string> toRound(int pads, int mode, int map, int shops)
    {
        List<string> s = toMode(pads, mode);
        s.AddRange(new[] { "down", "A", "down", "down" });
        // map counts lefts from the slider's last option (Random, 5): map 2 takes three
        for (int i = map; i < 5; i++)
        {
            s.Add("left");
        }
        s.AddRange(new[] { "down", "down", "down", "down", "down" });
        for (int i = 0; i < shops; i++)
        {
            s.Add("right");
        }
        s.AddRange(new[] { "down", "A", "up", "A" });
        return s;
    }

    public static void moveTo(Person p, Point body) //puts the person's body (hit box) centre on the point
    {
        p.setHitBox();
        p.drawnRectangle.X += body.X - p.rectangle.Center.X;
        p.drawnRectangle.Y += body.Y - p.rectangle.Center.Y;
        p.setHitBox();
    }

    public static void standStill(Person p)
    {
        p.movement = Vector2.Zero;
        p.time_remaining = 100000;
    }

    public static int at(List<string> steps) //the frame after the last step
    {
        // 3 steps at 30, 50 and 70 give 90
        return 30 + 20 * steps.Count;
    }

    public static string steps(List<string> steps, params string[] more)
    {
        // the caller's list grows in place, so at() on it afterwards counts these steps too
        steps.AddRange(more);
        return Play.steps(30, steps.ToArray());
    }

    // one step every 20 frames from frame start: A, B, X, Y, Start, LeftShoulder..., down, up, left, right,
    // or "wait"; "2:A" for pad 2
    public static string steps(int start, params string[] steps)
    {
        string s = "";
        for (int i = 0; i < steps.Length; i++)
        {
            string pad = "1", step = steps[i];
            if (step.Contains(":"))
            {
                pad = step.Split(':')[0];
                step = step.Split(':')[1];
            }
            // a "wait" writes nothing but still takes its 20-frame slot
            int frame = start + 20 * i;
            // the last number is how many frames the input is held; up is y = 1, as XNA's
            // thumbstick Y grows upward
            if (step == "down") s += frame + " stick " + pad + " 0 -1 3\n";
            else if (step == "up") s += frame + " stick " + pad + " 0 1 3\n";
            else if (step == "left") s += frame + " stick " + pad + " -1 0 3\n";
            else if (step == "right") s += frame + " stick " + pad + " 1 0 3\n";
            else if (step != "wait") s += frame + " press " + pad + " " + step + "\n";
        }
        return s;
    }

    // finished games are neither disposed (a new game after SDL_Quit crashes) nor finalized (their GL context is gone)
    static List<Game1> finished = new List<Game1>();

    public static Game1 run(int pads, string script, Action<Game1, int> watch = null)
    {
        Game1 game = new Game1();
        finished.Add(game);
        VirtualPads virtualPads = new VirtualPads(game, pads, script.Split('\n'));
        Exception failure = null;
        if (watch != null)
        {
            virtualPads.onFrame = frame =>
            {
                try
                {
                    // after the first failure the watcher is not called again, so one exception is
                    // reported
                    if (failure == null) watch(game, frame);
                }
                catch (Exception e) //ends the game as the script would, then fails the test
                {
                    failure = e;
                    game.Exit();
                }
            };
        }
        game.Components.Add(virtualPads);
        game.Run();
        if (failure != null)
        {
            // rethrown with its original stack trace
            ExceptionDispatchInfo.Capture(failure).Throw();
        }
        return game;
    }

    // a game left in a two-player Murderous Market round, for calling its rules directly
    static Game1 labGame;
    public static Game1 lab()
    {
        // built once; every later call gets the same game, stopped two frames into the round
        if (labGame == null)
        {
            List<string> steps = toRound(2, 0);
            labGame = run(2, Play.steps(steps) + (at(steps) + 2) + " end");
        }
        return labGame;
    }

    public static object call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    public static string root() //the repository, above the test's bin folder
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "MurderousMarket.csproj")))
        {
            dir = Path.GetDirectoryName(dir);
        }
        return dir;
    }

    public static Game1 paid(int pads, string script, Action<Game1, int> watch = null) //the test's own call to the stand-in
    {
        // Guide.IsTrialMode is static, so tests run one at a time, and finally puts trial back
        // even when the run throws
        Guide.IsTrialMode = false;
        try
        {
            return run(pads, script, watch);
        }
        finally
        {
            Guide.IsTrialMode = true;
        }
    }

    public static T get<T>(object o, string name)
    {
        return (T)field(o, name).GetValue(o);
    }

    public static string text(object o, string name) //an enum's name
    {
        return field(o, name).GetValue(o).ToString();
    }

    public static void set(object o, string name, object value)
    {
        field(o, name).SetValue(o, value);
    }

    static FieldInfo field(object o, string name)
    {
        // a Type reaches static fields; GetValue ignores the object for them
        Type t = o as Type ?? o.GetType();
        return t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
    }
}
