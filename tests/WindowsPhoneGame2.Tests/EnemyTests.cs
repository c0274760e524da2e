/*
 * Drives real rounds and single enemies through Play's reflection helpers and checks the shared
 * static grid Alldata.checkered. No two enemies ever hold the same lane cell, and each freed cell
 * is claimed again. Arrows harm only a player who stands in their lane. Stopped enemies give back
 * every cell before the next level type counts down.
 */
using System.Collections.Generic;
using System.Linq;
using activitySpace;
using AllDataClass;
using enemyClassSpace;
using Microsoft.Xna.Framework;
using playerClassSpace;
using WindowsPhoneGame2;
using Xunit;

namespace WindowsPhoneGame2.Tests
{
    public class EnemyTests
    {
        /// <summary>
        /// Counts the claimed lane cells. Each claimed cell holds 1, so the sum over both rows
        /// (horizontal and vertical lanes, six each) runs from 0 to 12.
        /// </summary>
        static int TakenCells()
        {
            return Alldata.checkered.Sum(row => row.Sum());
        }

        // A round past its countdown, with the player off the board, out of every arrow's way.
        static screen RunningRound(Game1 game)
        {
            screen round = Play.Round(game);
            ((playerClass)Play.Get(round, "player1")).setPosition(-1000, -1000);
            Play.CountDown(round);
            return round;
        }

        [Fact]
        public void ABombClaimsOneCellOfItsOwnGridAndAlldataBoxesTheDrawnSprite()
        {
            using (Game1 game = Play.Start())
            {
                bomb bomb = new bomb(Vector2.Zero, 1f, 0f, Color.White, new Alldata());
                bomb.upDate(Play.Time);
                bomb.upDate(Play.Time);
                // Exactly one cell of the bomb grid is taken, and it is the one named by the
                // bomb's own direction % 2 and whichRact.
                Assert.Equal(1, Alldata.checkeredBomb.Sum(row => row.Sum()));
                Assert.Equal(1, Alldata.checkeredBomb[bomb.direction % 2][bomb.whichRact]);

                // Alldata draws centred on Position (the 70x70 player image).
                Alldata sprite = new Alldata();
                sprite.LoadContent(game.Content, "image1");
                sprite.setPosition(100, 100);
                // Centred on (100,100), the 70x70 box starts at 100 - 35 = 65 on both axes.
                Assert.Equal(new Rectangle(65, 65, 70, 70), sprite.BoundingBox);
            }
        }

        [Fact]
        public void EightEnemiesNeverShareALaneAndThrowAgain()
        {
            using (Game1 game = Play.Start())
            {
                screen round = RunningRound(game);
                // Level 3 with numE 8 has all eight enemies working, so eight of the twelve cells
                // are held at once.
                screen.level = 3;
                Play.Set(round, "numE", 8);
                enemy[] enemies = (enemy[])Play.Get(round, "enemy");
                int[] throws = new int[8];
                bool[] flying = new bool[8];

                for (int u = 0; u < 300; u++)
                {
                    round.Update(Play.Time);
                    HashSet<int> cells = new HashSet<int>();
                    for (int n = 0; n < 8; n++)
                    {
                        // direction % 2 * 6 + whichRact gives each lane cell its own key from 0 to
                        // 11. For example, a vertical lane in column 3 is 9. A failed Add means
                        // two enemies share a lane.
                        Assert.True(cells.Add(enemies[n].direction % 2 * 6 + enemies[n].whichRact));
                        arrow shot = ((arrow[])Play.Get(enemies[n], "activity"))[0];
                        // Counts a throw on the update where canDrawShot turns true, so an arrow
                        // in flight for many updates counts once. Only activity[0] is watched.
                        if (shot.canDrawShot && !flying[n])
                            throws[n]++;
                        flying[n] = shot.canDrawShot;
                    }
                    // Checked after every update: a freed cell is claimed again within the same
                    // update, so the count never dips below eight.
                    Assert.Equal(8, TakenCells());
                }
                Assert.All(throws, t => Assert.True(t >= 2));
            }
        }

        [Theory]
        [InlineData(3, 2, 50)]
        [InlineData(2, 1, 0)]
        public void ArrowsHitThePlayerInTheirLaneOncePerInvulnerableTime(int column, int row, int bar)
        {
            using (Game1 game = Play.Start())
            {
                screen round = Play.Round(game);
                ((playerClass)Play.Get(round, "player1")).setPosition(235 + 70 * column, 75 + 70 * row);
                // Only row 2 and column 3 are free: both arrows cross the cell (3,2).
                foreach (int[] cells in Alldata.checkered)
                    for (int i = 0; i < cells.Length; i++)
                        cells[i] = 1;
                Alldata.checkered[0][2] = 0;
                Alldata.checkered[1][3] = 0;
                enemy[] enemies = (enemy[])Play.Get(round, "enemy");
                for (int n = 0; n < 2; n++)
                {
                    // With only two free cells, the first enemy claims one of them and the second
                    // must take the other, whichever order the random draws come in.
                    enemies[n].canRandom();
                    // (200,40) is the board's top-left corner, the point the lane start and
                    // warning rectangle are measured from.
                    enemies[n].directionRandom(new Point(200, 40));
                }

                // Until both arrows are gone and have freed their cells.
                for (int u = 0; u < 300 && TakenCells() > 10; u++)
                {
                    // Only these two enemies and the collision check run, not round.Update, so no
                    // other enemy claims a cell or throws.
                    enemies[0].Update(Play.Time);
                    enemies[1].Update(Play.Time);
                    Play.Call(round, "CheckjCollision", Play.Time);
                }
                // Back to the ten cells filled by hand, because both arrows have finished and each
                // enemy has freed its cell. A run that reaches the 300-update limit fails here.
                Assert.Equal(10, TakenCells());
                // The bar is 50 high when both arrows cross the player's cell and 0 when the
                // player is in neither lane.
                Assert.Equal(bar, ((Rectangle)Play.Get(round, "bloodbarRect")).Height);
            }
        }

        [Fact]
        public void StoppedEnemiesFinishTheirArrowsThenTheNextTypeCountsDown()
        {
            using (Game1 game = Play.Start())
            {
                screen round = RunningRound(game);
                for (int u = 0; u < 40; u++)
                    round.Update(Play.Time);
                enemy[] enemies = (enemy[])Play.Get(round, "enemy");

                // The last steps of level 2: level 3 sets stopAllAninmation on all eight.
                screen.level = 2;
                // With level 2 and timer 400, the next few updates end the level. The loop stops
                // at wantStop or after five updates.
                Play.Set(round, "timer", 400);
                for (int u = 0; u < 5 && !(bool)Play.Get(round, "wantStop"); u++)
                    round.Update(Play.Time);
                Assert.Equal(3, screen.level);
                // Enemies 0 and 1 hold a lane until their arrows are gone; the others stop at once.
                Assert.True(enemies[0].reRun && enemies[1].reRun);
                Assert.All(enemies.Skip(2), e => Assert.False(e.reRun));

                int taken = TakenCells();
                // Stopped enemies claim nothing new, so the taken count may only fall while the
                // round runs toward its next countdown.
                for (int u = 0; u < 300 && !(bool)Play.Get(round, "countDownStart"); u++)
                {
                    round.Update(Play.Time);
                    Assert.True(TakenCells() <= taken);
                    taken = TakenCells();
                }

                // Once the countdown starts, play is paused, the next type and level are set,
                // every cell is free, and each enemy is ready again with activity[1].
                Assert.True((bool)Play.Get(round, "countDownStart"));
                Assert.False((bool)Play.Get(round, "canRun"));
                Assert.Equal(1, (int)Play.Get(round, "levelType"));
                Assert.Equal(1, screen.level);
                Assert.Equal(0, TakenCells());
                Assert.All(enemies, e => Assert.True(e.reRun && e.switchActivity == 1));
            }
        }
    }
}
