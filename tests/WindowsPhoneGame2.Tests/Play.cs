using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using WindowsPhoneGame2;
using Xunit;

// Game1.state, screen.level and Alldata's grids are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsPhoneGame2.Tests
{
    /// <summary>
    /// Runs the real Game1 (under Xvfb) and reads the screens' own fields.
    /// </summary>
    static class Play
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static readonly GameTime Time = new GameTime();

        // Initialize, LoadContent and the first update and draw, as Run does.
        public static Game1 Start()
        {
            Game1 game = new Game1();
            game.RunOneFrame();
            return game;
        }

        // Builds the round as the menu's start button asks Game1 for it.
        public static screen Round(Game1 game)
        {
            Game1.state = 1;
            game.mainScreenControl(game, EventArgs.Empty);
            return (screen)Get(game, "currentScreen");
        }

        // Runs the round's countdown until play begins.
        public static void CountDown(screen round)
        {
            for (int i = 0; i < 200 && !(bool)Get(round, "canRun"); i++)
                round.Update(Time);
            Assert.True((bool)Get(round, "canRun"));
        }

        public static object Get(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }
    }
}
