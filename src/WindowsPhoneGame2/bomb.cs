/*
 * A bomb that picks a random direction 0 to 3 and a slot 0 to 5 once, and marks
 * checkeredBomb[direction % 2][slot] in the grid shared through Alldata so other bombs avoid that
 * cell. The constructor resets the grid through checkBomb, which clears marks left by earlier
 * bombs. upDate calls canRandom every frame, but the pick happens only on the first call. Draw
 * uses Postion with a zero Origin, and BoundingBox starts at Postion with the unscaled texture
 * size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using System.Diagnostics;
using AllDataClass;

namespace WindowsPhoneGame2
{
    class bomb
    {
        Texture2D texture;

        float Height;
        float Width;

        public Rectangle BoundingBox
        {
            get { return new Rectangle((int)Postion.X, (int)Postion.Y,
                texture.Width, texture.Height); }
        }

        public Vector2 Postion;
        Vector2 Origin;

        Color Color = Color.White;
        float Rotation = 0;
        float Scale = 1.0f;

        public int direction;
        public int whichRact;
        public int timerWait;

        int timerWaitMax = 60;
        bool reRandom;

        bool canDraw;

        public bomb(Vector2 postion, float scale, float rotation, Color color,Alldata allData)
        {
            Postion = postion;
            Scale = scale;
            Rotation = rotation;
            Color = color;

            whichRact = 0;
            direction = 0;
            timerWait = 0;
            reRandom = true;
            canDraw = false;
            
            allData.checkBomb();

        }

        /// <summary>
        /// The constructor allocates the rows of Alldata.checkeredBomb with checkBomb. A cell holding
        /// 1 is taken and 0 is free.
        /// </summary>
        public void canRandom()
        {

            if (reRandom)
            {
                Random rand = new Random();
                Random rand1 = new Random();
                
                direction = rand.Next(4);
                whichRact = rand1.Next(6);

                // Directions 0 and 2 share row 0 and directions 1 and 3 share row 1; for example
                // direction 3 with slot 4 checks and claims checkeredBomb[1][4].
                if (Alldata.checkeredBomb[direction % 2][whichRact] == 0)
                {
                    Alldata.checkeredBomb[direction % 2][whichRact] = 1;
                }
                else
                {
                    

                    int i = 0;
                    int tryLoop = 5;
                    // Redraws until it lands on a free cell. After more than tryLoop failed draws
                    // it scans the grid and keeps the last free cell in row order, picking one of
                    // the two directions for that row at random. The loop then exits if that cell
                    // is free, and i resets so another round of draws can follow.
                    while (Alldata.checkeredBomb[direction % 2][whichRact] == 1)
                    {
                        i++;


                        direction = rand.Next(4);
                        whichRact = rand1.Next(6);
                        if (i > tryLoop)
                        {
                            Debug.WriteLine("re random");
                            for (int k = 0; k < Alldata.checkeredBomb.Length; k++)
                            {
                                for (int j = 0; j < Alldata.checkeredBomb[k].Length; j++)
                                {
                                    if (Alldata.checkeredBomb[k][j] == 0)
                                    {

                                        int dir = rand.Next(2);
                                        if (dir == 0) direction = k;
                                        else direction = k + 2;
                                        whichRact = j;
                                    }
                                }
                            }
                            i = 0;

                        }

                    }
                    // Claims whichever cell the redraws or the scan settled on.
                    Alldata.checkeredBomb[direction % 2][whichRact] = 1;
                }
                // With reRandom cleared, later calls do nothing, so each bomb claims at most one
                // cell.
                reRandom = false;
            }
        }    


        public void LoadContent(ContentManager contentManager, string imageName)
        {
            texture = contentManager.Load<Texture2D>(imageName);
        }

        public void upDate(GameTime gameTimer)
        {
            // This runs on every update; canRandom claims a cell only while reRandom is set, and
            // clears it.
            canRandom();         
            
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(texture, Postion, null, Color, Rotation, Origin, Scale, SpriteEffects.None, 0f);
        }

    }
}
