/*
 * A larger, tougher enemy ship that slides straight left and flips between two sprite frames. Load
 * sets its radius, six health points, a randomized scale, a speed of 1.5 and the texture.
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
   public class SubShip : EnemyShip
    {
        float count = 0;
        Texture subShip;

        public override void Load()
        {
            base.Load();

            Radius = .6f;
            this.Health = 6;
            Scale = OpenTK.Vector3.One * (Calc.Rand + 4);
            MoveSpeed = 1.5f;

            subShip = new Texture("subship.png");

        }

        public override void Update()
        {

            count += Time.Delta * 10f;

            // Moves left at MoveSpeed, which is 1.5 units per second unless changed after Load.
            Position.X -= Time.Delta * MoveSpeed;


            base.Update();


        }

        public override void Render()
        {

            base.Render();

            float xTextCoordOffset = 0f;

            // count rises 10 per second, so the frame flips every 0.1 s between the right and left
            // halves of the texture.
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

            subShip.DrawBlended(Primitives.QuadCentered, textureCoords);
        }
    }
}
