using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGame2
{
    /// <summary>
    /// The base of every screen that Game1 holds as currentScreen. Each subclass keeps its own
    /// copies of the arguments. Screens draw inside Game1's Begin/End and never begin the batch.
    /// </summary>
    public class screenStandart
    {
        public screenStandart(EventHandler screenEvent, GraphicsDevice graphicsDevice, SpriteFont spriteFont, ContentManager ContentLo)
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }
    }
}
