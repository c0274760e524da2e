/*
 * Runs one round of the game on a board whose top-left corner is bgPoint. A countdown comes first,
 * then a play phase in which the player is moved a cell at a time by dragging while up to eight
 * enemies move and attack, and each hit grows a health bar until it fills and the round ends.
 * Update drives everything from frame counts, not elapsed time: it advances the countdown, or
 * during play adds to the score every frame, raises the level at timer thresholds, moves the
 * player through UpdatePlayer1 and CheckTouch, checks hits in CheckjCollision and updates the
 * active enemies. When level 3 is reached while levelType is still below 2, all enemy animations
 * are told to stop, and once every enemy reports reRun false, upLevelOfType starts the next type
 * at level 1 behind a new countdown. At the end of a round the score goes to saveData.save,
 * Game1.state becomes 2 and ScreenEvent is raised.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

using enemyClassSpace;
using playerClassSpace;

namespace WindowsPhoneGame2
{
    //遊戲主畫面
    public class screen: screenStandart
    {
        protected GraphicsDevice Graphics;
        protected SpriteFont Font;
        protected EventHandler ScreenEvent;
        public Color BackgroundColor;
        public ContentManager Content;

        //背景圖片位置
        private Texture2D picture, party, bg, bg2;
        //方向盤的圖片位置
        private Texture2D buttonSelect;
        //等級圖片位置
        private Texture2D buttonLevel;
        //遊戲數字圖片
        private Texture2D[] countDown = new Texture2D[4];
        //血條圖片
        private Texture2D bloodbarImage;
        //血條背景圖片
        private Texture2D bloodbarBgImage;
        //倒數計時數位的place Rectangle
        private Rectangle conutDownRect;
        //背景圖片
        private Rectangle size,touchRect,bgSize;
        //按鈕圖片外殼
        private Rectangle buttonSelectRect,buttonLevelRect;
        //血條圖
        private Rectangle bloodbarRect,bloodbarBgRect;
        //角色圖
        private playerClass player1;
        //敵人圖
        private enemyClassSpace.enemy[] enemy = new enemyClassSpace.enemy[8];
        //起始點
        private Point orPoint;
        //水平垂直方向位置
        private int directionX, directionY;
        //左右下觸控相關判斷
        private bool right, left, down;
        private bool collisioning;
        //敵人的數量
        private int numE;
        //關卡規劃資料
        private AllDataClass.Alldata allData;
        //碰撞刪除時間
        private int delayTimelife, delayTimelifeSpeed;
        //改變速度關卡
        private int[] timerLevel = new int[4];
        /// <summary>
        /// moveSpace is how many pixels one player step covers; moveCount is how many qualifying
        /// drag samples one step needs.
        /// </summary>
        private int moveSpace, moveCount;
        /// <summary>
        /// Top-left of the play area; the player is kept within 420 px to the right of and below
        /// it, and enemies receive it in directionRandom.
        /// </summary>
        private Point bgPoint;
        /// <summary>
        /// Counts frames spent in the play phase; this count is saved as the player's score.
        /// </summary>
        private int score;
        /// <summary>
        /// True only during play, after the countdown; Update and Draw switch between countdown and
        /// play on this flag and countDownStart.
        /// </summary>
        private bool canRun;
        //開始倒數
        private bool countDownStart;
        /// <summary>
        /// Index into countDown of the image being shown.
        /// </summary>
        private int countDownNum;
        //開新生成倒數時間
        private int countTimerMax;
        private int countTimer;
        //是否被撞到
        private bool Iscollision;
        //關卡數
        private int timer, timerCount, timerCountMax;
        //難度
        public static int level;
        /// <summary>
        /// levelType counts completed climbs to level 3, is held at 2 or less, and is copied to
        /// each enemy's switchActivity.
        /// </summary>
        private int levelType, levelTimer, levelTimerMax;
        //資料儲存
        private saveData scoreData;
        public bool stopGame=false;
        private bool isAllStop, wantStop;
        

        public screen(EventHandler screenEvent, GraphicsDevice graphicsDevice, SpriteFont spriteFont, ContentManager ContentLo)
            : base(screenEvent, graphicsDevice, spriteFont, ContentLo)
        {
            BackgroundColor = Color.White;
            ScreenEvent = screenEvent;
            Graphics = graphicsDevice;
            Font = spriteFont;
            Content = ContentLo;
            score = 0;
            directionX = 0;
            directionY = 0;
            right = false;
            left = false;
            collisioning = false;
            orPoint = new Point(0, 0);
            //角色初始設定
            Vector2 pos = new Vector2(200, 50);
            float scale = 1.0f;
            float rotation = 0.0f;
            Color color = new Color(255, 255, 255);
            player1 = new playerClass(pos, scale, rotation, color);
            //關卡資料初始化
            allData = new AllDataClass.Alldata();
            allData.checkEnemy();

            //敵人圖片設定
            for (int n = 0; n < enemy.Length; n++)
            {
                enemy[n] = new enemyClassSpace.enemy(pos, scale, rotation, color);
            }


            //新增size設定圖片大小
            Font = Content.Load<SpriteFont>("Font1");
            picture = Content.Load<Texture2D>("image1");
            party = Content.Load<Texture2D>("bg");
            bg = Content.Load<Texture2D>("bg2");

            touchRect = new Rectangle(0, 0, picture.Width, picture.Height);
            size = new Rectangle(0, 0, 800, 480);

            bgSize = new Rectangle(160, 5, bg.Width, bg.Height);

            moveSpace = 70;
            moveCount = 2;
            bgPoint = new Point(200, 40);

            //圖片設定
            player1.LoadContent(Content, "image1");

            //角色生成設定
            for (int n = 0; n < enemy.Length; n++)
            {
                enemy[n].LoadContent(Content, "image1");
                enemy[n].setImage1(Content, "flash2", "flash3");
                enemy[n].setImage2(Content, "flash4", "flash5");
                enemy[n].setActivity(Content, "firesprite2", "firesprite3");
            }
            // Places the player at the board's top-left corner offset by half its size, matching
            // the half-size margins that the clamp in CheckTouch applies.
            player1.setPosition(bgPoint.X + (int)(player1.Width / 2), bgPoint.Y + (int)(player1.Height / 2));

            //下一關按鈕設定
            buttonLevel = Content.Load<Texture2D>("mainImage/nextlevel");
            buttonLevelRect = new Rectangle(0, 250, buttonLevel.Width, buttonLevel.Height);
            
            //控制盤設定
            buttonSelect = Content.Load<Texture2D>("mainImage/type");
            buttonSelectRect = new Rectangle(20, 350, buttonSelect.Width, buttonSelect.Height);
            
            //倒數數字圖片設定
            countDown[2] = Content.Load<Texture2D>("gameImage/count/n1");
            countDown[1] = Content.Load<Texture2D>("gameImage/count/n2");
            countDown[0] = Content.Load<Texture2D>("gameImage/count/n3");
            countDown[3] = Content.Load<Texture2D>("gameImage/count/n123");
            // Centres the countdown on the point (400, 240), sized from the first image.
            conutDownRect = new Rectangle(400 - countDown[0].Width / 2,
                240 - countDown[0].Height / 2, countDown[0].Width, countDown[0].Height);

            //血條設定
            bloodbarImage = Content.Load<Texture2D>("mainImage/bloodbar1");
            // Starts with zero height; each hit adds 50, and Draw shows only that many rows of the
            // bar image, so the bar grows as damage builds up.
            bloodbarRect = new Rectangle(0, 0, bloodbarImage.Width, 0);


            bloodbarBgImage = Content.Load<Texture2D>("mainImage/bloodbar1");
            bloodbarBgRect = new Rectangle(650, 0, bloodbarBgImage.Width, bloodbarBgImage.Height);

            
            
            canRun = false;
            countDownStart = true;
            countDownNum = 0;
            countTimer = 0;
            // With the check in Update, each countdown image stays for 22 frames, since countTimer
            // climbs from 0 to 21 before the test passes.
            countTimerMax = 20;
            Iscollision = false;
            delayTimelife = 0;
            // After a hit, no further hits are checked for about 50 frames while delayTimelife
            // counts up to this value.
            delayTimelifeSpeed = 50;
            timer = 0;
            timerCount = 0;
            timerCountMax = 2;//判斷改變難度的次數
            // Thresholds for timer at each level; timer rises once every timerCountMax + 1 = 3
            // play frames, so level 0 lasts 101 ticks, about 303 frames.
            timerLevel[0] = 100;
            timerLevel[1] = 250;
            timerLevel[2] = 400;
            timerLevel[3] = 650;
            //關卡
            levelType = 0;
            level = 0;
            levelTimer = 0;
            // Enemy count for a level: level 0 gives 2 and level 3 gives 8, the size of the enemy
            // array.
            numE = level * 2 + 2;
            isAllStop = false;
            wantStop = false;

            scoreData = new saveData();

        }
        /// <summary>
        /// Sets the stop flag on all eight enemies, not only the active ones; Update then waits for
        /// each of them to report reRun false.
        /// </summary>
        public void stopAllAnimation()
        {
            for (int i = 0; i < enemy.Length; i++)
            {
                enemy[i].stopAllAninmation=true;

            }
        }
        /// <summary>
        /// Starts the next levelType: level goes back to 1 (four enemies), each enemy gets the new
        /// type and is reset, and the countdown replays from countDownNum, which is 0 after any
        /// finished countdown.
        /// </summary>
        public void upLevelOfType()
        {
            
            levelType++;
            level = 1;
            numE = level * 2 + 2;
            for (int i = 0; i < enemy.Length; i++)
            {
                enemy[i].switchActivity = levelType;
                enemy[i].reset();
            }
            timer = 0;
            canRun = false;
            countDownStart = true;
            wantStop = false;



        }

        public override void Update(GameTime gameTime)
        {
            
            // While stopGame is set, all game logic is frozen and only base.Update still runs.
            if (!stopGame)
            {
                //確認停止並放大分數
                if (wantStop)
                {
                    // Counts enemies whose reRun is false; the next type starts only when all
                    // eight have finished, not just the numE active ones.
                    int cou = 0;
                    for (int n = 0; n < enemy.Length; n++)
                    {
                        if (!enemy[n].reRun)
                            cou++;
                    }
                    if (cou == enemy.Length)
                    {
                        System.Diagnostics.Debug.WriteLine("upLevelType");
                        upLevelOfType();
                    }
                }
                //難度
                if (canRun && !countDownStart)
                {
                    // The score goes up by one point per play frame.
                    score++;
                    //判斷改變難度的次數
                    timerCount++;
                    if (timerCount > timerCountMax)
                    {
                        timerCount = 0;
                        timer++;
                        // timerLevel is indexed by the level before it is raised, so leaving level
                        // 0 needs timer above 100, level 1 above 250 and level 2 above 400.
                        if (timer > timerLevel[level])
                        {//改變難度
                            level++;
                            if (level > 3)
                            {
                                level = 3;
                            }

                            // This branch is also reached each time timer passes the level-3
                            // threshold, since level stays 3. When levelType is already 2
                            // (timerLevel.Length - 2) play goes on at level 3; otherwise the
                            // enemies are stopped and the wantStop branch above waits for them.
                            if (level >= 3 && !wantStop)
                            {
                                if (levelType >= timerLevel.Length - 2)
                                {
                                    levelType = timerLevel.Length - 2;
                                    level = 3;
                                    System.Diagnostics.Debug.WriteLine("not updLeve type");
                                }
                                else
                                {
                                    wantStop = true;
                                    stopAllAnimation();

                                }


                            }
                            // Recomputed after the clamp, so numE stays between 2 and 8.
                            numE = level * 2 + 2;


                            timer = 0;
                        }
                    }
                }

                //滑鼠按下時更新
                if (canRun)
                {
                    UpdatePlayer1(gameTime);
                    CheckjCollision(gameTime);
                    // Only the first numE enemies are updated, and of those only the ones whose
                    // reRun is set.
                    for (int n = 0; n < numE; n++)
                    {
                        if (enemy[n].reRun)
                        {
                            enemy[n].Update(gameTime);
                            enemy[n].canRandom();
                            enemy[n].directionRandom(bgPoint);
                        }

                    }
                }
                else if (!canRun && countDownStart)
                {
                    // The countdown ends on the step after the last image (index 3) has been
                    // shown, and countDownNum is reset to 0 for the next countdown.
                    if (countTimer > countTimerMax)
                    {
                        countTimer = 0;
                        if (countDownNum >= countDown.Length - 1)
                        {
                            countDownNum = 0;
                            countDownStart = false;
                            canRun = true;
                        }
                        else
                        {
                            countDownNum += 1;
                        }
                    }
                    else
                        countTimer++;
                }

            }
            base.Update(gameTime);
        }

        private void CheckjCollision(GameTime gameTime)
        {
            // Copies the flag to the player every frame, including the frame on which it is
            // cleared.
            player1.Iscollision = Iscollision;
            if (Iscollision)
            {//撞到敵人
                // While the flag is set no enemy is checked; it clears once delayTimelife reaches
                // delayTimelifeSpeed (50).
                if (delayTimelife >= delayTimelifeSpeed)
                {//減速結束
                    delayTimelife = 0;
                    Iscollision = false;
                    player1.Iscollision = false;
                }
                else
                {//減速時間
                    delayTimelife++;
                }
            }
            else
            {//判斷是否撞到敵人
                for (int n = 0; n < numE; n++)
                {
                    // checkCollision receives the current bar height, and any returned value that
                    // differs from it counts as a hit. The returned value is not stored; the bar
                    // always grows by exactly 50.
                    int r = enemy[n].checkCollision(bloodbarRect.Height, player1);
                    if (bloodbarRect.Height != r)
                    {
                        Iscollision = true;
                        bloodbarRect.Height += 50;
                        player1.hitAnimation();
                        // At most one hit is counted per frame.
                        break;
                    }

                }
            }

            //血條結束
            if (bloodbarRect.Height >= bloodbarImage.Height + 10)
            {
                // The round ends once the bar is at least 10 px taller than its image; for
                // example, a 200 px image needs 210, which is reached on the fifth hit at 250. The
                // rank returned by save is stored in hightScreen.rank after the event is raised.
                int rank = scoreData.save(score);
                Game1.state = 2;
                ScreenEvent(this, new EventArgs());
                hightScreen.rank=rank;
            }

        }


        private void UpdatePlayer1(GameTime gameTime)
        {
            //催波盤事件
            TouchPanel.EnabledGestures = GestureType.Hold | GestureType.DoubleTap | GestureType.Tap |
                GestureType.HorizontalDrag | GestureType.VerticalDrag | GestureType.Pinch |
                GestureType.FreeDrag | GestureType.DragComplete | GestureType.Flick;
            // The gestures are enabled again every frame, but only the raw touch state is read
            // here.
            TouchCollection touchPanelState = TouchPanel.GetState();

            //每個手勢類型取出其中的一個事件
            if (touchPanelState.Count > 0)
            {
                //第一次按下位置
                if (touchPanelState.Count > 0)
                {
                    // A new press records the starting point that the first drag sample is
                    // compared with.
                    if (touchPanelState[0].State == TouchLocationState.Pressed)
                    {
                        orPoint.X = (int)Math.Round(touchPanelState[0].Position.X);
                        orPoint.Y = (int)Math.Round(touchPanelState[0].Position.Y);
                    }
                }

                //滑鼠拖曳時的位置
                if (touchPanelState[0].State == TouchLocationState.Moved)
                {
                    // Every Moved sample is passed to CheckTouch, which compares it with the
                    // previous sample rather than with the press point.
                    Point p = new Point((int)touchPanelState[0].Position.X, (int)touchPanelState[0].Position.Y);
                    CheckTouch(p);
                }

            }

        }
        //內部拖曳判斷
        private void CheckTouch(Point point)
        {
            touchRect.X = point.X;
            touchRect.Y = point.Y;
            // Horizontal steps: a sample more than 5 px right of the previous one counts +1, and
            // after moveCount (2) of them without a reversal the player moves moveSpace (70) px
            // and the count restarts. A sample within 5 px counts nothing.
            if (orPoint.X < point.X - 5)
            {
                // Reversing direction clears the count, so a partial run in the other direction
                // is dropped.
                if (!right)
                {
                    directionX = 0;
                    right = true;
                    left = false;
                }
                directionX += 1;
                if (directionX >= moveCount)
                {
                    directionX = 0;
                    player1.setPosition((int)(player1.Position.X + moveSpace), (int)(player1.Position.Y));
                }
            }
            else if (orPoint.X > point.X + 5)
            {
                if (!left)
                {
                    directionX = 0;
                    left = true;
                    right = false;
                }
                directionX -= 1;
                if (directionX <= -moveCount)
                {
                    directionX = 0;
                    player1.setPosition((int)(player1.Position.X - moveSpace), (int)(player1.Position.Y));
                }

            }
            // Vertical movement uses the opposite sign: downward samples count toward -moveCount
            // and move the player down by moveSpace, while upward ones count toward +moveCount and
            // move it up.
            if (orPoint.Y < point.Y - 5)
            {
                // down starts false, so the first downward sample resets the count; an upward
                // sample resets it only after a downward run.
                if (!down)
                {
                    directionY = 0;
                    down = true;
                }
                directionY -= 1;
                if (directionY <= -moveCount)
                {
                    directionY = 0;
                    player1.setPosition((int)(player1.Position.X), (int)(player1.Position.Y + moveSpace));
                }
            }
            else if (orPoint.Y > point.Y + 5)
            {
                if (down)
                {
                    directionY = 0;
                    down = false;
                }
                directionY += 1;
                if (directionY >= moveCount)
                {
                    directionY = 0;
                    player1.setPosition((int)(player1.Position.X), (int)(player1.Position.Y - moveSpace));
                }
            }

            // The next sample is measured from this one, so a slow drag that never moves more than
            // 5 px between frames moves nothing.
            orPoint.X = point.X;
            orPoint.Y = point.Y;
            //更新角色位置
            int minX = bgPoint.X;
            int minY = bgPoint.Y;
            // The board limits lie 420 px past bgPoint on each axis, so with the constructor
            // values x runs from 200 to 620 and y from 40 to 460.
            int maxX = bgPoint.X + 420;
            int maxY = bgPoint.Y + 420;
            // Position is treated as the sprite's centre: with a textureRect 60 px wide, X is held
            // between 230 and 590.
            int offsetX = player1.textureRect.Width / 2;
            int offsetY = player1.textureRect.Height / 2;
            if (player1.Position.X + offsetX > maxX)
                player1.Position.X = maxX - offsetX;
            if (player1.Position.X - offsetX < minX)
                player1.Position.X = minX + offsetX;
            if (player1.Position.Y + offsetY > maxY)
                player1.Position.Y = maxY - offsetY;
            if (player1.Position.Y - offsetY < minY)
                player1.Position.Y = minY + offsetY;

        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Layers from back to front: the full background, enemy damage effects, the board
            // image, enemy activity or the countdown, the player, then the health bar.
            spriteBatch.Draw(party, new Vector2(0, 0), Color.White);
            //下一個關卡
            if (canRun)
            {
                for (int n = 0; n < numE; n++)
                {
                    if (enemy[n].reRun)
                    {
                        // Damage effects are drawn before the board image, so the board is painted
                        // over them where they overlap.
                        enemy[n].drawDamge(spriteBatch);
                    }
                }

            }

            spriteBatch.Draw(bg, bgSize, Color.White);

            //敵人出現範圍
            if (canRun)
            {
                // Activity is drawn for all numE enemies, whether or not reRun is set.
                for (int n = 0; n < numE; n++)
                {
                    enemy[n].drawActivity(spriteBatch);
                }


            }
            else if (!canRun && countDownStart)
            {
                //倒數計時
                spriteBatch.Draw(countDown[countDownNum], conutDownRect, Color.White);
            }
            player1.Draw(spriteBatch);

            //畫出瀏條
            spriteBatch.Draw(bloodbarBgImage, bloodbarBgRect, Color.White);
            // The same bar texture is drawn full-size in white as a backdrop, then its top
            // bloodbarRect.Height rows are drawn in gray at the same spot; at height 0 the gray
            // part is empty.
            spriteBatch.Draw(bloodbarImage, new Vector2(650, 0), bloodbarRect, Color.Gray, 0, new Vector2(0, 0), 1, SpriteEffects.None, 0);

        }

    }
}
