/*
 * Scrolling text plane: a 20 by 20 quad scaled 4 times, lowered 13 units and tilted -60 about X.
 * Each frame Calc.ShiftVectors moves its vertices in Y by an amount that grows with Time.Total, so
 * the scroll speeds up.
 */
using Bullet;
using Bullet.gfx;
using Bullet.sys;
using OpenTK;

namespace Calredex
{
	class Scroller : GameObject
	{

		Texture scroller;

		Vector3[] vecs;

		float offset;

		public override void Load()
		{
			base.Load();
			scroller = new Texture("scroller.png");
			Scale = Vector3.One * 4;
			Position.Y -= 13;
			vecs = new Vector3[4] { new Vector3(10, -10, 0), new Vector3(-10, -10, 0), new Vector3(-10, 10, 0), new Vector3(10, 10, 0) };
			Rotation.X = -60;
		}

		public override void Update()
		{
			base.Update();
			offset = Time.Delta * 0.6f + (Time.Total / 2000.0f);
			vecs = Calc.ShiftVectors(vecs, new Vector3(0, offset, 0));
		}

		public override void Render()
		{
			base.Render();
			scroller.DrawBlended(vecs, Primitives.QuadTexCoords);
		}

	}
}
