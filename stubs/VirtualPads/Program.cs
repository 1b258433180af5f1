// Stand-in for Xbox controllers: starts Game1 as Program.Main does, with virtual pads that follow a script.
// dotnet run --project stubs/VirtualPads -- SCRIPT [PADS]
using System.IO;

namespace Murderous_Market
{
    static class VirtualPadsProgram
    {
        static void Main(string[] args)
        {
            int pads = args.Length > 1 ? int.Parse(args[1]) : 1;
            using (Game1 game = new Game1())
            {
                game.Components.Add(new VirtualPads(game, pads, File.ReadAllLines(args[0])));
                game.Run();
            }
        }
    }
}
