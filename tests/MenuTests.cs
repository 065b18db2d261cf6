/*
 * Drives the menu through the Play helper with no saved progress. The title music must loop and
 * play, and opening High score must stop it and show a score of 0 with the silver cup. Back must
 * then request the menu again.
 */
using Ganitha_Podda_2D.States;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Ganitha_Podda_2D.Tests
{
    public class MenuTests
    {
        [Fact]
        public void Menu_loops_the_title_music_and_High_score_opens_with_no_progress_and_Back_returns()
        {
            Play.Menu();
            Assert.True(Play.Game._titleInstance.IsLooped);
            Assert.Equal(SoundState.Playing, Play.Game._titleInstance.State);
            // Button 2 is High score on the menu and Back on the high score screen.
            Play.Button(2);
            Assert.Equal(SoundState.Stopped, Play.Game._titleInstance.State);
            Assert.IsType<HighScoreState>(Play.Next);
            Play.Frame();
            var highScore = (HighScoreState)Play.Current;
            Assert.Equal(0, highScore._score);
            Assert.Equal("Buttons/silvercup", highScore._medal.Name);

            Play.Button(2);
            Assert.IsType<MenuState>(Play.Next);
        }
    }
}
