/*
 * An object drawn as a two-frame animated sprite at double scale, which Pickup removes.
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
    class Torpedo : GameObject
    {
        float count = 0;
        Texture torpedo;

        public override void Load()
        {
            base.Load();

            Scale = OpenTK.Vector3.One * 2;

            torpedo = new Texture("torpedo.png");

        }

        public override void Update()
        {
            base.Update();
            // count rises 2 per second, so the frame changes every half second: even values draw u
            // .5 to 1, odd ones u 0 to .5.
            count += Time.Delta * 2;
        }

        public override void Render()
        {
            base.Render();

            float xTextCoordOffset = 0f;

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

            torpedo.DrawBlended(Primitives.QuadCentered, textureCoords);
        }

        /// <summary>
        /// Pickup does nothing but destroy the torpedo.
        /// </summary>
        public void Pickup()
        {

            Destroy();

        }

    }
}
