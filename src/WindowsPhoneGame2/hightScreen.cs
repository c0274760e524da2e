using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace WindowsPhoneGame2
{
    //最高分排行榜畫面
    public class hightScreen : screenStandart
    {
        protected GraphicsDevice Graphics;
        protected SpriteFont Font;
        protected EventHandler ScreenEvent;
        public ContentManager Content;

        /// <summary>
        /// The 0-based place of the newest score, or 999 when it missed the list. screen sets it
        /// after this screen is built, so it is read when drawing.
        /// </summary>
        public static int rank;

        //儲存的分數，第0個是開頭逗號前的空欄位
        private String[] scores;

        public hightScreen(EventHandler screenEvent, GraphicsDevice graphicsDevice, SpriteFont spriteFont, ContentManager ContentLo)
            : base(screenEvent, graphicsDevice, spriteFont, ContentLo)
        {
            ScreenEvent = screenEvent;
            Graphics = graphicsDevice;
            Font = spriteFont;
            Content = ContentLo;
            scores = new saveData().load(0);
        }

        //點一下回到主選單
        public override void Update(GameTime gameTime)
        {
            TouchCollection TouchPanelState = TouchPanel.GetState();
            if (TouchPanelState.Count > 0 && TouchPanelState[0].State == TouchLocationState.Pressed)
            {
                Game1.state = 0;
                ScreenEvent(this, new EventArgs());
            }
            base.Update(gameTime);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Font, "HIGH SCORES", new Vector2(330, 20), Color.White);
            // A 0 ends the list; no file yet is an empty list.
            for (int i = 1; scores != null && i < scores.Length && Convert.ToInt32(scores[i]) != 0; i++)
            {
                Color color = (i - 1 == rank) ? Color.Yellow : Color.White;
                spriteBatch.DrawString(Font, i + ".  " + scores[i], new Vector2(330, 30 + i * 38), color);
            }
            base.Draw(spriteBatch);
        }
    }
}
