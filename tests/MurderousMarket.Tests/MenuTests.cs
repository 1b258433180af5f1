/*
 * Menu checks that run the game from its first screen with scripted pad input, then read state,
 * visableButtons and menu fields by name through Play. Play.steps(frame, moves...) spreads moves
 * such as "down" or "A" from a start frame, with "2:X" for pad 2. Play.toModes gives the steps up
 * to the mode list. Play.run plays the trial, which locks some choices, and Play.paid the bought
 * version.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Murderous_Market;
using Xunit;

public class MenuTests
{
    [Fact]
    public void studioScreenThenTitleMenuAndTheStickMovesTheSelection()
    {
        List<string> states = new List<string>();
        int choiceAfterStick = -1;
        // Stick down and d-pad down both start at frame 40 for 3 frames, yet the choice moves one
        // step, to 1.
        Game1 game = Play.run(1, "40 stick 1 0 -1 3\n40 press 1 DPadDown 3\n60 end", (g, f) =>
        {
            states.Add(Play.text(g, "state"));
            if (f == 55) choiceAfterStick = Play.get<Button[]>(g, "frontButtons")[0].choice;
        });
        Assert.Equal("studioScreen", states[0]);
        Assert.Equal("title", states[states.Count - 1]);
        Assert.Equal("firstButtons", Play.text(game, "visableButtons"));
        Assert.Equal(1, choiceAfterStick);
        Assert.True(Play.get<Button[]>(game, "frontButtons")[1].selected);
    }

    [Fact]
    public void creditsThenBackToTheTitle()
    {
        // B held since before the credits opened does not leave them; a fresh B does
        string creditsAt50 = null;
        // Two downs reach the third title button, and B held from 45 for 20 frames spans the A at
        // 50 that opens credits. Credits still show at frame 60, and the fresh B at 70 returns to
        // the title.
        Game1 game = Play.run(1, "20 press 1 DPadDown 2\n40 press 1 DPadDown 2\n45 press 1 B 20\n50 press 1 A\n70 press 1 B\n90 end", (g, f) =>
        {
            if (f == 60) creditsAt50 = Play.text(g, "state");
        });
        Assert.Equal("credits", creditsAt50);
        Assert.Equal("title", Play.text(game, "state"));
        Assert.Equal("firstButtons", Play.text(game, "visableButtons"));
    }

    [Fact]
    public void howToPlayPagesPickedWithTheSliderThenBack()
    {
        int page = -1;
        string screen = null;
        // Options, How to Play (the slider is chosen), right twice, down onto Back, A
        Game1 game = Play.run(1, Play.steps(30, "down", "A", "A", "right", "right", "down", "A") + "200 end", (g, f) =>
        {
            // Frame 130 is read while still on howToPlay: two moves right leave the page slider on
            // 2.
            if (f == 130)
            {
                page = Play.get<Slider[]>(g, "howToPlaySlider")[0].chosenOption;
                screen = Play.text(g, "visableButtons");
            }
        });
        Assert.Equal("howToPlay", screen);
        Assert.Equal(2, page);
        Assert.Equal("gameOptions", Play.text(game, "visableButtons"));
    }

    [Fact]
    public void displaySizeGrowsAndRestoresBloodTurnsOffAndTheMenusMove()
    {
        int grown = 0, restored = -1, screenXGrown = 0, screenXRestored = 0;
        // Options, Options, right bumper 5 frames, A restores, right bumper again, Blood, Back
        string script = Play.steps(30, "down", "A", "down", "A") + "120 press 1 RightShoulder 5\n"
            + Play.steps(140, "A") + "160 press 1 RightShoulder 4\n" + Play.steps(180, "down", "A", "down", "A") + "280 end";
        // Each frame of RightShoulder adds 1 to adjustOverscan: 5 frames give 5, A restores 0 and
        // 4 more frames give 4. The screen rectangle's X moves left by that amount, and the front
        // buttons sit 30 past it.
        Game1 game = Play.run(1, script, (g, f) =>
        {
            if (f == 135)
            {
                grown = Play.get<int>(g, "adjustOverscan");
                screenXGrown = Play.get<Rectangle>(g, "screenSize").X;
            }
            if (f == 155)
            {
                restored = Play.get<int>(g, "adjustOverscan");
                screenXRestored = Play.get<Rectangle>(g, "screenSize").X;
            }
        });
        Assert.Equal(5, grown);
        Assert.Equal(0, restored);
        Assert.Equal(screenXRestored - 5, screenXGrown);
        Assert.Equal(4, Play.get<int>(game, "adjustOverscan"));
        Assert.False(Play.get<bool>(game, "bloodOn"));
        Assert.Equal("gameOptions", Play.text(game, "visableButtons"));
        Assert.Equal(screenXRestored - 4 + 30, Play.get<Button[]>(game, "frontButtons")[0].location.X);
    }

    [Fact]
    public void xJoinsAndLeavesAndContinueTakesTheJoinedPads()
    {
        bool enoughBeforeJoin = true;
        string screenBeforeJoin = null;
        // pad 1 opens Play Game and presses Continue alone (refused), pad 2 joins, pad 1 joins and leaves, pad 2 continues
        Game1 game = Play.run(2, Play.steps(30, "A", "A", "2:X", "1:X", "1:X", "2:A") + "180 end", (g, f) =>
        {
            // At frame 65 pad 1's lone Continue has been refused: still on playerCount with
            // enoughPlayers false.
            if (f == 65)
            {
                enoughBeforeJoin = Play.get<Button[]>(g, "playerCountButtons")[0].enoughPlayers;
                screenBeforeJoin = Play.text(g, "visableButtons");
            }
        });
        Assert.False(enoughBeforeJoin);
        Assert.Equal("playerCount", screenBeforeJoin);
        Assert.Equal("gameSetupSpeed", Play.text(game, "visableButtons"));
        // Pad 1 joined and left, so the one player counted is pad 2, first in controllersUsed.
        Assert.Equal(1, Play.get<int>(game, "playerCount"));
        Assert.Equal(PlayerIndex.Two, Play.get<PlayerIndex[]>(game, "controllersUsed")[0]);
    }

    [Fact]
    public void quickplayIsBuyGameInTrialAndStartsARandomModeWhenPaid()
    {
        // The first three mode steps, then down and A, press the second game button.
        string script = Play.steps(Play.toModes(1).GetRange(0, 3), "down", "A") + "140 end";
        Game1 trial = Play.run(1, script);
        // In the trial it reads Buy Game and the game stays on the title menus; paid, it reads
        // Quickplay and starts a round.
        Assert.Equal("Buy Game", Play.get<Button[]>(trial, "gameButtons")[1].word);
        Assert.Equal("title", Play.text(trial, "state"));
        Assert.Equal("gameSetupSpeed", Play.text(trial, "visableButtons"));

        Game1 paid = Play.paid(1, script);
        Assert.Equal("Quickplay", Play.get<Button[]>(paid, "gameButtons")[1].word);
        Assert.Equal("mainGame", Play.text(paid, "state"));
        Assert.True(Play.get<bool>(paid, "quickPlay"));
        Slider[] sliders = Play.get<Slider[]>(paid, "customizeSliders");
        Assert.Equal(sliders[2].options.Count - 1, sliders[2].chosenOption); //random map
        Assert.Equal(1, sliders[5].chosenOption); //one player: powers off
        Assert.Equal(Play.get<Button[]>(paid, "modeButtons")[Play.get<int>(paid, "typeOfGame")].word, Play.get<string>(paid, "modeTitle"));
    }

    [Fact]
    public void modeAndCustomizeSlidersLockedInTrialAndUsedByTheRoundWhenPaid()
    {
        // Festival of Slaughter, Customize, down twice to Map (Random), left three times, down to Accept, A, up to Play, A
        List<string> steps = Play.toModes(1);
        steps.AddRange(new[] { "down", "A", "down", "A", "down", "down", "left", "left", "left", "down", "down", "down", "down", "down", "down", "A", "up", "A" });
        // Ends 20 frames after the last step.
        string script = Play.steps(steps) + (Play.at(steps) + 20) + " end";
        int trialMap = -1;
        Game1 trial = Play.run(1, script, (g, f) =>
        {
            if (f == 290) trialMap = Play.get<Slider[]>(g, "customizeSliders")[2].chosenOption;
        });
        Assert.Equal("Festival of Slaughter", Play.get<string>(trial, "modeTitle"));
        Assert.Equal(1, trialMap); //locked on The River
        Assert.True(Play.get<Slider[]>(trial, "customizeSliders")[2].disabled);

        Game1 paid = Play.paid(1, script);
        Assert.Equal("mainGame", Play.text(paid, "state"));
        Assert.Equal("FestivalOfSlaughter", Play.text(paid, "mode"));
        // The last map option (5) is random, as createMap picks 0 to 4 for it; three lefts give 2,
        // which the paid round builds as map 2.
        Assert.Equal(2, Play.get<Slider[]>(paid, "customizeSliders")[2].chosenOption);
        Assert.Equal(2, Play.get<int>(paid, "mapChoice")); //Alleyway
    }
}
