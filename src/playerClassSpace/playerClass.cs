/*
 * Holds the player sprite's position, size and hit flag, and draws it centred on Position, tinted
 * red while hit. LoadContent must run before Width, Height, BoundingBox or Draw are used, because
 * they read the texture and sizes it sets.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace playerClassSpace
{
    /// <summary>
    /// The player. Origin is the texture centre, so Position is the sprite's centre and
    /// BoundingBox is centred on it too.
    /// </summary>
    class playerClass
    {
        Texture2D texture;

        float height;
        public float Height { get { return height; } }

        float width;
        public float Width { get { return width; } }

        public Vector2 Position;
        public Vector2 Origin;

        public Rectangle textureRect;

        public Rectangle BoundingBox
        {
            get
            {
                // The box uses the texture's size, not Scale, so a scaled sprite's box stays
                // unscaled. Example: a 64x48 texture at Position (200,100) has Origin (32,24) and
                // gives the box (168,76,64,48).
                return new Rectangle((int)(Position.X - Origin.X), (int)(Position.Y - Origin.Y),
            texture.Width, texture.Height);
            }
        }

        public float Rotation = 0;
        public Color Color = Color.White;
        public float Scale = 1.0f;

        /// <summary>
        /// Set while the player is hit; the player is drawn tinted red until it is cleared.
        /// </summary>
        public bool Iscollision;

        public playerClass(Vector2 position, float scale, float rotation, Color color)
        {
            Position = position;
            Scale = scale;
            Rotation = rotation;
            Color = color;
            Iscollision = false;
        }

        public void LoadContent(ContentManager contentManager, string assetname)
        {
            texture = contentManager.Load<Texture2D>(assetname);
            width = texture.Width;
            height = texture.Height;
            textureRect = new Rectangle(0, 0, texture.Width, texture.Height);
            // Integer division: a texture 65 pixels wide gives Origin.X 32, half a pixel off
            // centre.
            Origin = new Vector2(texture.Width / 2, texture.Height / 2);
        }

        public void hitAnimation()
        {
            // Only this class's constructor clears the flag; otherwise a caller must set
            // Iscollision back to false to end the red tint.
            Iscollision = true;
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            Color drawColor = Iscollision ? Color.Red : Color;
            spriteBatch.Draw(texture, Position, null, drawColor, Rotation, Origin, Scale, SpriteEffects.None, 0f);
        }

        public void setPosition(int x, int y)
        {
            Position.X = x;
            Position.Y = y;
        }
    }
}
