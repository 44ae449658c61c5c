/*
 * Spawns a burst of six ribbons at one point and removes the spawner at once. Each Ribbon samples
 * a random spline into 100 points on Load and shows more of them on each Update. It fades out over
 * one second before destroying itself, and Render draws the visible points as a quad strip.
 */
using System.Collections.Generic;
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
    class RibbonExplosion : GameObject
    {
        public override void Load()
        {
            new Ribbon() { Position = this.Position };
            new Ribbon() { Position = this.Position };
            new Ribbon() { Position = this.Position };
            new Ribbon() { Position = this.Position };
            new Ribbon() { Position = this.Position };
            new Ribbon() { Position = this.Position };

            base.Load();
            // Its ribbons carry the burst from here, each for its own life.
            Destroy();
        }

        class Ribbon : GameObject
        {
            public List<Vector3> vecs = new List<Vector3>();
            float counter = 0f;
            float life = 1f;
            float offset;

            public override void Load()
            {
                offset = Time.Total;
                // The spline starts at the origin and takes three random steps, each a RandVector3
                // scaled by 3.
                Spline spline = new Spline();
                spline.AddPoint(Vector3.Zero);
                 Vector3 next = Calc.RandVector3 * 3;
                 spline.AddPoint(next);
                 next += Calc.RandVector3 * 3;
                 spline.AddPoint(next);
                 next += Calc.RandVector3 * 3;
                 spline.AddPoint(next);

                for (int i = 0; i < 100; i++)
                {
                    vecs.Add(spline.Interpolate(i / 100f));
                }


                base.Load();
            }

            public override void Update()
            {
                // counter sets how many sampled points Render draws; at the full 400 per second,
                // all 100 appear within 0.25 s.
                this.counter += Time.Delta * 400 * (Calc.Rand / 2 + .5f);

                // life runs from 1 to 0 over one second and is also the ribbon's alpha.
                if ((this.life -= Time.Delta) <= 0)
                    this.Destroy();

                base.Update();
            }

            public override void Render()
            {
                GL.Enable(EnableCap.Blend);
                GL.Begin(BeginMode.QuadStrip);

                for (int i = 0; i < counter && i < vecs.Count; i++)
                {
                    // Red falls as Z rises: a Z of 0 gives .5, and a Z of 2.5 gives 0.
                    GL.Color4(.5f - vecs[i].Z / 5, 0f, 0f, life);
                    // Two vertices 0.2 apart in X for each point give the strip its width.
                    GL.Vertex3(vecs[i].X - .1f, vecs[i].Y, vecs[i].Z);
                    GL.Vertex3(vecs[i].X + .1f, vecs[i].Y, vecs[i].Z);
                }
                
                
                GL.End();
                GL.Disable(EnableCap.Blend);
                base.Render();
            }
        }
    }
}
