/*
 * Shows the title menu. The constructor loads the background and two button textures and sizes
 * each button's hit rectangle to its texture. Update hit-tests the first touch of a new press
 * against those rectangles, and Draw paints the background and then the buttons over it. A press
 * on the start button sets Game1.state to 1, and a press on the high-score button sets it to 2. In
 * both cases the ScreenEvent handler supplied by the owner is raised so it can act on the new
 * state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

namespace WindowsPhoneGame2
{
    public class MainScreen: screenStandart
    {
        protected GraphicsDevice Graphics;
        protected SpriteFont Font;
        protected EventHandler ScreenEvent;
        public Color BackgroundColor;
        public ContentManager Content;

        //顯示內容
        //背景圖
        private Texture2D bgImage;
        //開始按鈕圖
        private Texture2D startImage;
        //退出按鈕圖
        private Texture2D exitImage;
        //最高分排行榜
        private Texture2D hightImage;
        /// <summary>
        /// Touch areas for the buttons; the start and high-score rectangles take their size from
        /// the loaded textures, so replacing an image also changes its touch area.
        /// </summary>
        private Rectangle startRect,exitRect,hightRect;

        public saveData savedate;
        public MainScreen(EventHandler screenEvent, GraphicsDevice graphicsDevice, SpriteFont spriteFont, ContentManager ContentLo)
            : base(screenEvent, graphicsDevice, spriteFont, ContentLo)
        {
            BackgroundColor = Color.Red;
            ScreenEvent = screenEvent;
            Graphics = graphicsDevice;
            Font = spriteFont;
            Content = ContentLo;
            //圖片設定
            bgImage = Content.Load<Texture2D>("mainImage/startp");
            startImage = Content.Load<Texture2D>("mainImage/5");
            hightImage= Content.Load<Texture2D>("mainImage/highbn");
            //範圍設定
            startRect = new Rectangle(470, 360, startImage.Width, startImage.Height);
            hightRect= new Rectangle(380, 200, hightImage.Width, hightImage.Height);
            //儲存資料開啟
            savedate = new saveData();
        }

        //與主選單的按鈕事件
        public override void Update(GameTime gameTime)
        {
            TouchCollection TouchPanelState = TouchPanel.GetState();
            // Only the first touch point is examined, and only on the frame it goes down
            // (Pressed), so holding or sliding a finger onto a button does nothing.
            if (TouchPanelState.Count > 0)
            {
                //當按下時，move或是drag時取得當下相對應畫面的資料
                if (TouchPanelState[0].State == TouchLocationState.Pressed)
                {
                    int pressX = (int)TouchPanelState[0].Position.X;
                    int pressY = (int)TouchPanelState[0].Position.Y;
                    // The start button is tested first, so where the two rectangles overlap the
                    // start button wins.
                    if (startRect.Contains(pressX, pressY))
                    {
                        Game1.state = 1;
                        // Game1.state is set before the event is raised because the handler
                        // receives only this screen and empty event args.
                        ScreenEvent(this, new EventArgs());
                    }
                    else if (hightRect.Contains(pressX, pressY))
                    {
                        Game1.state = 2;
                        ScreenEvent(this, new EventArgs());
                    }
                }
            }
            base.Update(gameTime);
        }

        //顯示圖片
        public override void Draw(SpriteBatch spriteBatch)
        {

            spriteBatch.DrawString(Font, "HIHI", new Vector2(10, 10), Color.Red);
            // The background is drawn before the buttons so they appear over it.
            spriteBatch.Draw(bgImage, new Vector2(0, 0), Color.White);
            spriteBatch.Draw(startImage, startRect, Color.White);
            spriteBatch.Draw(hightImage, hightRect, Color.White);
            

            base.Draw(spriteBatch);

        }

    }
}
