using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Murderous_Market;
using Xunit;

public class MenuTests
{
    [Fact]
    public void J1_studioScreenThenTitleMenuAndTheStickMovesTheSelection()
    {
        List<string> states = new List<string>();
        int choiceAfterStick = -1;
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
    public void J2_creditsThenBackToTheTitle()
    {
        string creditsAt50 = null;
        Game1 game = Play.run(1, "20 press 1 DPadDown 2\n40 press 1 DPadDown 2\n50 press 1 A\n70 press 1 B\n90 end", (g, f) =>
        {
            if (f == 60) creditsAt50 = Play.text(g, "state");
        });
        Assert.Equal("credits", creditsAt50);
        Assert.Equal("title", Play.text(game, "state"));
        Assert.Equal("firstButtons", Play.text(game, "visableButtons"));
    }
}
