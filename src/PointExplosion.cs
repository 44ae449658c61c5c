/*
 * Short particle burst: 15 randomly coloured points fly out along random directions at twice their
 * length per second. They are drawn as blended 5-pixel dots whose alpha is the remaining life, and
 * the object is destroyed after 2 seconds.
 */
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bullet;
using Bullet.gfx;
using Bullet.sys;

namespace Calredex
{
	class PointExplosion : GameObject
	{

		int Amount;

		float life;

		public override void Load()
		{
			base.Load();
			Amount = 15;
			life = 2;
			for (int i = 0; i < Amount; i++)
				points.Add(new Points() { Color = Calc.RandVector3, Direction = Calc.RandVector3 });
		}

		public override void Update()
		{
			base.Update();
			if ((life -= Time.Delta) <= 0)
				Destroy();
			// Amount must not exceed points.Count, which Load fills to exactly Amount.
			for (int i = 0; i < Amount; i++)
				points[i].Update();
		}

		List<Points> points = new List<Points>();

		public override void Render()
		{
			base.Render();
			GL.Enable(EnableCap.Blend);
			GL.PointSize(5);
			GL.Begin(BeginMode.Points);
			for (int i = 0; i < Amount; i++)
			{
				GL.Color4(points[i].Color.X, points[i].Color.Y, points[i].Color.Z, life);
				GL.Vertex3(points[i].Position);
			}
			GL.End();
			GL.Disable(EnableCap.Blend);
		}

		class Points
		{
			public Vector3 Position, Color, Direction;
			public void Update()
			{
				Position += Direction * Time.Delta * 2;
			}
		}
	}
}
