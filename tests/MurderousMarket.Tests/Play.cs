// Starts Game1 as Program.Main does, driven by the controller stand-in, and reads the game's own fields.
using System;
using System.Reflection;
using Murderous_Market;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // title -> Play Game -> X joins each pad -> Continue -> Choose Gametype; then the mode (stick down n times), A, Play
    public const string toModes = "30 press 1 A\n50 press 1 X\n50 press 2 X\n50 press 3 X\n50 press 4 X\n70 press 1 A\n100 press 1 A\n";

    public static string toRound(int mode)
    {
        string s = toModes;
        for (int i = 0; i < mode; i++)
        {
            s += (110 + 20 * i) + " stick 1 0 -1 3\n";
        }
        return s + "200 press 1 A\n230 press 1 A\n";
    }

    public static Game1 run(int pads, string script, Action<Game1, int> watch = null)
    {
        Game1 game = new Game1();
        VirtualPads virtualPads = new VirtualPads(game, pads, script.Split('\n'));
        if (watch != null)
        {
            virtualPads.onFrame = frame => watch(game, frame);
        }
        game.Components.Add(virtualPads);
        game.Run();
        return game;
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
        Type t = o as Type ?? o.GetType();
        return t.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
    }
}
