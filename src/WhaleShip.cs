/*
 * Whale enemy that sways back and forth while drifting left, animating between two atlas frames.
 */
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bullet;
using Bullet.sys;
using Bullet.gfx;

namespace Calredex
{
	public class WhaleShip : EnemyShip
	{
		
		float count = 0f;

		Texture whaleship;

		public override void Load()
		{
			base.Load();
			Radius = 0.5f;
			Health = 3;
			Scale = Vector3.One * (Calc.Rand * 2 + 3);
			whaleship = new Texture("whaleship.png");
		}

		public override void Update()
		{
			count += Time.Delta * 10;
			// Speed per second is MoveSpeed/2 + sin(t - offset)·MoveSpeed. With the inherited
			// MoveSpeed of 5 it ranges from 7.5 leftward to 2.5 rightward, averaging 2.5 left, and
			// it starts at phase 0 because offset is the spawn time.
			Position.X -= Time.Delta * MoveSpeed / 2 + Calc.Sin(Time.Total - offset) * Time.Delta * MoveSpeed;
			base.Update();
		}

		public override void Render()
		{
			base.Render();
			float t = 0f;
			if ((int)count % 2 == 0)
				t = 0.5f;
			Vector2[] texCoords = new Vector2[4] { new Vector2(0f + t, 0.5f), new Vector2(0.5f + t, 0.5f), new Vector2(0.5f + t, 0f), new Vector2(0f + t, 0f) };
			whaleship.DrawBlended(Primitives.QuadCentered, texCoords);
		}

	}
}
