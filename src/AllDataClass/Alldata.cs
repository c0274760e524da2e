/*
 * Holds a sprite texture with position, origin, rotation, colour and scale, and draws it centred
 * on Position. It also owns two static grids, checkered and checkeredBomb, that every instance
 * shares; checkEnemy and checkBomb give each its two rows of six ints set to zero, and bomb marks
 * cells of checkeredBomb as taken. LoadContent must run before Draw or BoundingBox, since texture
 * is unset until then.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace AllDataClass
{
    class Alldata
    {
        Texture2D texture;

        float height;
        public float Height { get { return height; } }

        float width;
        public float Width { get { return width; } }

        public Vector2 Position;
        public Vector2 Origin;


        public Color[] TextureData;//for collesion detection

        /// <summary>
        /// Both arrays start with two null rows until checkEnemy or checkBomb fills them, and each
        /// call replaces the rows, so it also wipes marks set through any other instance.
        /// </summary>
        public static int[][] checkered = new int[2][];
        public static int[][] checkeredBomb = new int[2][];

        public Texture2D Texture { get { return texture; } }

        public Rectangle BoundingBox
        {
            get
            {
                // The box uses the unscaled texture size and ignores Rotation; with the centred
                // Origin, a 64×64 texture at Position (100,100) gives (68,68,64,64).
                return new Rectangle((int)(Position.X - Origin.X), (int)(Position.Y - Origin.Y),
            texture.Width, texture.Height);
            }
        }

        public float Rotation = 0;
        public Color Color = Color.White;
        public float Scale = 1.0f;


        public Alldata()
        {



        }

        

        
        public void checkEnemy()
        {
            for (int i = 0; i < checkered.Length; i++)
            {
                checkered[i] = new int[6];

                for (int j = 0; j < checkered[i].Length; j++)
                {
                    checkered[i][j] = 0;
                }

            }
        }

        public void checkBomb()
        {
            for (int i = 0; i < checkeredBomb.Length; i++)
            {
                checkeredBomb[i] = new int[6];

                for (int j = 0; j < checkeredBomb[i].Length; j++)
                {
                    checkeredBomb[i][j] = 0;
                }

            }
        }

        public void LoadContent(ContentManager contentManager, string assetname)
        {
            texture = contentManager.Load<Texture2D>(assetname);
            width = texture.Width;
            height = texture.Height;
            // With the origin at the texture centre, Draw and BoundingBox centre the sprite on
            // Position.
            Origin = new Vector2(Texture.Width / 2, Texture.Height / 2);



        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Position, null, Color, Rotation, Origin, Scale, SpriteEffects.None, 0f);
        }

        public void Update(GameTime gameTime)
        {
           
        }

        public void setPosition(int x, int y)
        {

            Position.X = x;
            Position.Y = y;
            

        }




    }
}
