/*
 * Shark enemy that accelerates leftward, its MoveSpeed rising by one per second from 2 (5 after 3
 * seconds), while alternating between two atlas frames.
 */
using OpenTK;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
	public class SharkShip : EnemyShip
	{

		float count = 0f;

		Texture sharkShip;

		public override void Load()
		{
			base.Load();
			Radius = 0.4f;
			Health = 2;
			Scale = Vector3.One * (Calc.Rand + 4);
			sharkShip = new Texture("sharkship.png");
			MoveSpeed = 2f;
		}

		public override void Update()
		{
			Position.X -= Time.Delta * MoveSpeed;
			MoveSpeed += Time.Delta;
			count += Time.Delta * 10;
			base.Update();
		}

		public override void Render()
		{
			base.Render();
			float t = 0f;
			// count rises by 10 per second, so the frame flips every 0.1 s between the two halves
			// of the texture.
			if ((int)count % 2 == 0)
				t = 0.5f;
			Vector2[] texCoords = new Vector2[4] { new Vector2(0.5f + t, 0.5f), new Vector2(0f + t, 0.5f), new Vector2(0f + t, 0f), new Vector2(0.5f + t, 0f) };
			sharkShip.DrawBlended(Primitives.QuadCentered, texCoords);
		}
	}
}
