/*
 * An enemy ship that drifts left while circling and flips between two sprite frames. Load sets its
 * radius, two health points, a randomized scale and the texture. Update moves it and advances a
 * frame counter, and Render draws the matching half of the texture.
 */
using OpenTK;
using OpenTK.Audio;
using OpenTK.Input;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;
using Bullet;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
    public class OctoShip : EnemyShip
    {
        float count = 0;
        Texture octoShip;

        public override void Load()
        {
            base.Load();

            Radius = .6f;
            this.Health = 2;
            Scale = OpenTK.Vector3.One * (Calc.Rand + 2);

            octoShip = new Texture("octoship.png");
            
        }

        public override void Update()
        {

            // The sine and cosine terms trace a circle at 4 radians per second, and the subtracted
            // term adds a steady leftward drift of MoveSpeed per second.
            Position.X += Calc.Sin((Time.Total - offset) * 4) * Time.Delta * MoveSpeed - (Time.Delta * MoveSpeed);
            Position.Y += Calc.Cos((Time.Total - offset) * 4) * Time.Delta * MoveSpeed;

            count += Time.Delta * 10;


            base.Update();


        }

        public override void Render()
        {

            base.Render();

            float xTextCoordOffset = 0f;

            // count rises 10 per second, so the frame flips every 0.1 s: even values draw u .5 to
            // 1, odd ones u 0 to .5.
            if ((int)count % 2 == 0)
            {
                xTextCoordOffset = .5f;
            }

            Vector2[] textureCoords = new Vector2[]
            {
                  new Vector2(0 + xTextCoordOffset, .5f),
                  new Vector2(.5f + xTextCoordOffset, .5f),
                  new Vector2(.5f + xTextCoordOffset, 0),
                  new Vector2(0 + xTextCoordOffset, 0)
            };

            octoShip.DrawBlended(Primitives.QuadCentered, textureCoords);
        }
    }
}
