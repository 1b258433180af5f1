/*
 * Runs the whole game through scripted controller input and checks what the screens do: pausing
 * and its menu, an unplugged pad, scores carried over rounds, the trial's single round, quitting
 * from the title, and the sound cues. Most tests build a step list with Play's menu helpers, take
 * Play.at as the frame the round starts, append more steps or timed script lines, and pass a
 * watcher that reads the game's fields by reflection each frame. The watcher only records values;
 * they are asserted after the run returns. endSoon cuts a round short by setting its clock fields.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Murderous_Market;
using Xunit;

public class ScreenTests
{
    static void endSoon(Game1 g) //the round's clock runs out at the next Draw
    {
        Play.set(g, "timeLeft", 1);
        Play.set(g, "tics", 1);
    }

    [Fact]
    public void pauseMenuControlsResumeQuitToMenuAndQuitGame()
    {
        List<string> steps = Play.toRound(1, 0);
        int start = Play.at(steps);
        // Steps fall 20 frames apart from start, so the watcher's checks at start plus 10, 50, 70
        // and 110 land 10 frames after Start, the A into controls, the B out of them and the A
        // that resumes.
        steps.AddRange(new[] { "Start", "down", "A", "B", "up", "A", "Start", "down", "down", "A" });
        int menu = Play.at(steps);
        steps.AddRange(new[] { "A", "A", "A", "A", "A", "Start", "up", "A" }); //again into a round, then Quit Game
        bool paused = false, musicPaused = false, controls = true, controlsLeft = false, resumed = false;
        int pausedBy = -1, lastFrame = 0;
        string afterQuitToMenu = null;
        // The end line sits 100 frames after the last step; the final assertion relies on that gap
        // to tell a game that quit by itself from one stopped by the script.
        Play.run(1, Play.steps(steps) + (Play.at(steps) + 100) + " end", (g, f) =>
        {
            lastFrame = f;
            if (f == start + 10)
            {
                paused = Play.get<bool>(g, "paused");
                pausedBy = Play.get<int>(g, "whichPlayerPaused");
                musicPaused = Play.get<Cue>(g, "mainMusicCue").IsPaused;
            }
            if (f == start + 50) controls = Play.get<bool>(g, "pauseControls");
            if (f == start + 70) controlsLeft = !Play.get<bool>(g, "pauseControls") && Play.get<bool>(g, "paused");
            if (f == start + 110) resumed = !Play.get<bool>(g, "paused");
            if (f == menu) afterQuitToMenu = Play.text(g, "state");
        });
        Assert.True(paused);
        Assert.Equal(0, pausedBy);
        Assert.True(musicPaused);
        Assert.True(controls);
        Assert.True(controlsLeft);
        Assert.True(resumed);
        Assert.Equal("title", afterQuitToMenu);
        Assert.True(lastFrame < Play.at(steps) + 20); //Quit Game left (trial)
    }

    [Fact]
    public void aLostPadPausesTheRound()
    {
        List<string> steps = Play.toRound(2, 0);
        int start = Play.at(steps);
        int pausedBy = -1;
        // Pad 2 is unplugged on the round's first frame, and 10 frames later the pause is expected
        // to name player index 1, the second player counted from zero.
        Play.run(2, Play.steps(steps) + start + " unplug 2\n" + (start + 20) + " end", (g, f) =>
        {
            if (f == start + 10) pausedBy = Play.get<bool>(g, "paused") ? Play.get<int>(g, "whichPlayerPaused") : -1;
        });
        Assert.Equal(1, pausedBy);
    }

    [Fact]
    public void roundsCarryTotalsToTheFinalScores()
    {
        // two players; Customize: Rounds "2"; Accept; Play
        List<string> steps = Play.toModes(2);
        steps.AddRange(new[] { "A", "down", "A", "right" });
        steps.AddRange(Enumerable.Repeat("down", 8));
        steps.AddRange(new[] { "A", "up", "A" });
        int start = Play.at(steps);
        // The three A presses are timed to land on the first score screen, the final scores and
        // the return to the title that the assertions expect.
        string script = Play.steps(steps) + (start + 170) + " press 1 A\n" + (start + 350) + " press 1 A\n" + (start + 440) + " press 1 A\n" + (start + 480) + " end";
        List<string> words = new List<string>();
        int rounds = 0;
        string lastState = "";
        bool[] winners = new bool[2];
        Game1 game = Play.paid(2, script, (g, f) =>
        {
            string state = Play.text(g, "state");
            // Acting only on the frame state turns to mainGame counts and shortens each round
            // once; round 1 gives player 0 a score of 3, and round 2 gives player 1 a score of 5.
            if (state == "mainGame" && lastState != "mainGame")
            {
                rounds++;
                endSoon(g);
                Play.get<Person[]>(g, "movePlayer")[rounds == 1 ? 0 : 1].score = rounds == 1 ? 3 : 5;
            }
            // Read only when scoreScreenDelay is 1, so each score screen adds exactly one word.
            if (state == "score" && Play.get<int>(g, "scoreScreenDelay") == 1)
                words.Add(Play.get<Button[]>(g, "scoreButtons")[1].word);
            if (state == "finalScore" && lastState != "finalScore")
            {
                // finalPlayerScore draws, so it is called between Begin and End; its bool result
                // for each player is kept in winners.
                SpriteBatch batch = Play.get<SpriteBatch>(g, "spriteBatch");
                batch.Begin();
                for (int i = 0; i < 2; i++)
                    winners[i] = (bool)Play.call(g, "finalPlayerScore", i, 0);
                batch.End();
            }
            lastState = state;
        });
        Assert.Equal(2, rounds);
        Assert.Equal(new[] { "Final Round", "Final Scores" }, words);
        // totalScore is read as a plain array and its elements as objects, and their score and
        // roundsWon fields are then read by reflection.
        object[] totals = Play.get<System.Array>(game, "totalScore").Cast<object>().ToArray();
        Assert.Equal(3, Play.get<int>(totals[0], "score"));
        Assert.Equal(5, Play.get<int>(totals[1], "score"));
        Assert.Equal(1, Play.get<int>(totals[0], "roundsWon"));
        Assert.Equal(1, Play.get<int>(totals[1], "roundsWon"));
        // Each player won one round, and only player 1, with 5 points against 3, is reported as
        // the winner.
        Assert.Equal(new[] { false, true }, winners);
        Assert.Equal("title", Play.text(game, "state")); //A returns to the title
    }

    [Fact]
    public void trialHasOneRoundAndMainMenuReturnsToTheTitle()
    {
        List<string> steps = Play.toRound(1, 0);
        int start = Play.at(steps);
        // One A at 170 frames into the round and the end 30 frames later; with no other presses
        // the round ends on its shortened clock.
        string script = Play.steps(steps) + (start + 170) + " press 1 A\n" + (start + 200) + " end";
        string word = null, lastState = "";
        Game1 game = Play.run(1, script, (g, f) =>
        {
            string state = Play.text(g, "state");
            if (state == "mainGame" && lastState != "mainGame")
            {
                endSoon(g);
                Play.get<Person[]>(g, "movePlayer")[0].score = 2;
            }
            if (state == "score") word = Play.get<Button[]>(g, "scoreButtons")[1].word;
            lastState = state;
        });
        Assert.Equal("Play again", word);
        Assert.Equal(1, Play.get<int>(game, "roundNumber"));
        Assert.Equal("title", Play.text(game, "state"));
    }

    [Fact]
    public void quitGameFromTheTitleLeaves()
    {
        int lastFrame = 0;
        // Three downs and A from frame 30 put the last step at frame 90; a last frame below 150,
        // long before the scripted end at 300, shows that Quit Game closed the game.
        Play.run(1, Play.steps(30, "down", "down", "down", "A") + "300 end", (g, f) => lastFrame = f);
        Assert.True(lastFrame < 150);
    }

    [Fact]
    public void everyCueTheCodeNamesIsFoundAndTheRoundMusicPlays()
    {
        // Every quoted cue name passed to GetCue or PlayCue anywhere in the source tree is
        // collected, so a cue named in code but missing from the sound bank fails below.
        string src = Path.Combine(Play.root(), "src");
        HashSet<string> names = new HashSet<string>();
        foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
            foreach (Match m in Regex.Matches(File.ReadAllText(file), "(?:GetCue|PlayCue)\\(\"([^\"]+)\"\\)"))
                names.Add(m.Groups[1].Value);
        List<string> steps = Play.toRound(1, 0);
        bool titleMusic = false, roundMusic = false;
        string song = null;
        Game1 game = Play.run(1, Play.steps(steps) + (Play.at(steps) + 30) + " end", (g, f) =>
        {
            // Frame 40 is 10 frames after the first scripted step at frame 30.
            if (f == 40) titleMusic = Play.get<Cue>(g, "preGameCue").IsPlaying;
            if (Play.text(g, "state") == "mainGame")
            {
                roundMusic |= Play.get<Cue>(g, "mainMusicCue").IsPlaying;
                song = Play.get<Cue>(g, "mainMusicCue").Name;
            }
        });
        SoundBank bank = Play.get<SoundBank>(typeof(Game1), "gameSounds");
        // The count pins the set at 26 distinct cue names, so adding or removing a cue in the code
        // means changing this number.
        Assert.Equal(26, names.Count);
        foreach (string name in names)
            Assert.Equal(name, bank.GetCue(name).Name);
        Assert.True(titleMusic);
        Assert.True(roundMusic);
        // Either song may be chosen for the round, so both are accepted.
        Assert.Contains(song, new[] { "Arcadia", "spring_winds" });
    }
}
