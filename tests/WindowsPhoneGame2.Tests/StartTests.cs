/*
 * Checks that the game opens on the menu and that mainScreenControl builds a fresh screen for each
 * Game1.state (0 menu, 1 round, 2 high scores). Also checks that Back during a round returns to
 * the menu without ending the game.
 */
using System;
using System.Reflection;
using WindowsPhoneGame2;
using Xunit;

namespace WindowsPhoneGame2.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnTheMenuAndBuildsTheScreenForEachState()
        {
            using (Game1 game = Play.Start())
            {
                Assert.Equal(0, Game1.state);
                object menu = Play.Get(game, "currentScreen");
                Assert.IsType<MainScreen>(menu);

                Assert.IsType<screen>(Play.Round(game));

                Game1.state = 2;
                game.mainScreenControl(game, EventArgs.Empty);
                Assert.IsType<hightScreen>(Play.Get(game, "currentScreen"));

                Game1.state = 0;
                game.mainScreenControl(game, EventArgs.Empty);
                Assert.IsType<MainScreen>(Play.Get(game, "currentScreen"));
                // Returning to state 0 builds a new MainScreen rather than reusing the first one.
                Assert.NotSame(menu, Play.Get(game, "currentScreen"));
            }
        }

        [Fact]
        public void BackHeldDuringPlayReturnsToTheMenuWithoutExiting()
        {
            using (Game1 game = Play.Start())
            {
                bool exited = false;
                game.Exiting += (o, e) => exited = true;
                Play.Round(game);
                // The GamePad stub sits in the game's assembly with an internal flag, so the test
                // reaches it by reflection.
                FieldInfo back = typeof(Game1).Assembly.GetType("Microsoft.Xna.Framework.Input.GamePad")
                    .GetField("backPressed", BindingFlags.NonPublic | BindingFlags.Static);
                back.SetValue(null, true);
                game.RunOneFrame();
                game.RunOneFrame();
                // Back is released again because the flag is static and would otherwise stay held
                // for every later test.
                back.SetValue(null, false);

                Assert.IsType<MainScreen>(Play.Get(game, "currentScreen"));
                Assert.False(exited);
            }
        }
    }
}
