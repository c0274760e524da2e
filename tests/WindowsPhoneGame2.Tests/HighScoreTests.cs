/*
 * Checks saveData's top-ten list in the test host's isolated store. Also checks that a round ended
 * by a filled blood bar saves its score and opens the high score screen with that score's place
 * marked.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using WindowsPhoneGame2;
using Xunit;

namespace WindowsPhoneGame2.Tests
{
    public class HighScoreTests
    {
        // The test host has a store of its own, apart from the game's.
        static saveData EmptyList()
        {
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();
            // Deleting data.txt gives each test an empty list to start from.
            if (store.FileExists("data.txt"))
                store.DeleteFile("data.txt");
            return new saveData();
        }

        [Fact]
        public void SaveKeepsTheTopTenBestFirst()
        {
            saveData data = EmptyList();
            // save returns the 0-based place the score took.
            Assert.Equal(0, data.save(50));
            Assert.Equal(new[] { "", "50" }, data.load(0));
            Assert.Equal(1, data.save(30));
            // Ahead of the first lower score.
            Assert.Equal(1, data.save(40));
            // A tie keeps the older score ahead.
            Assert.Equal(2, data.save(40));
            Assert.Equal(",50,40,40,30,0,0,0,0,0,0", data.load());

            foreach (int score in new[] { 20, 10, 9, 8, 7, 6 })
                data.save(score);
            string full = data.load();
            Assert.Equal(",50,40,40,30,20,10,9,8,7,6", full);
            // 5 is below all ten kept scores, so it misses the list: 999 comes back and the stored
            // list is unchanged.
            Assert.Equal(999, data.save(5));
            Assert.Equal(full, data.load());
        }

        [Fact]
        public void FullBarSavesTheScoreAndShowsItsRank()
        {
            saveData data = EmptyList();
            // A higher score is saved first, so the round's score must land second, at place 1.
            data.save(1000000);
            using (Game1 game = Play.Start())
            {
                screen round = Play.Round(game);
                Play.CountDown(round);
                Rectangle bar = (Rectangle)Play.Get(round, "bloodbarRect");
                // A 250-high bar ends the round on the next frame.
                bar.Height = 250;
                Play.Set(round, "bloodbarRect", bar);
                game.RunOneFrame();

                Assert.Equal(2, Game1.state);
                Assert.IsType<hightScreen>(Play.Get(game, "currentScreen"));
                Assert.Equal(1, hightScreen.rank);
                Assert.Equal(Play.Get(round, "score").ToString(), data.load(0)[2]);
            }
        }
    }
}
