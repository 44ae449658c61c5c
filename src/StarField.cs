/*
 * Backdrop: 1000 grey points of random brightness scattered by Calc.RandVector3 scaled 30, the
 * cloud turning about Y at 10 per second of Time.Total, drawn over a full-screen Background.png
 * quad.
 */
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bullet;
using Bullet.sys;
using Bullet.gfx;
using Bullet.ui;

namespace Calredex
{
	class StarField : GameObject
	{

		List<Vector3> vecs = new List<Vector3>();
		List<Vector3> colors = new List<Vector3>();
		Texture bg;

		public override void Load()
		{

			bg = new Texture("Background.png");

			for (int i = 0; i < 1000; i++)
			{
				vecs.Add(Calc.RandVector3 * 30);
				// The 0.1 added keeps every star from being drawn fully black.
				float r = Calc.Rand + 0.1f;
				colors.Add(new Vector3(r, r, r));
			}

			base.Load();
		}

		public override void Update()
		{
			Rotation.Y = Time.Total * 10;
			base.Update();
		}

		public override void Render()
		{
			GL.PointSize(5);
			GL.Begin(BeginMode.Points);
			for (int i = 0; i < vecs.Count; i++)
			{
				GL.Color3(colors[i]);
				GL.Vertex3(vecs[i]);
			}
			GL.End();
			base.Render();
		}

		public override void DrawBackground()
		{
			// The quad is rebuilt on each call so it matches the current Ui.Width and Ui.Height.
			float z = 0.001f;
			Vector3[] vecs = new Vector3[] {new Vector3(Ui.Width, Ui.Height, z),
				new Vector3(0, Ui.Height, z),
				new Vector3(0, 0, z),
				new Vector3(Ui.Width, 0, z)};
			bg.Draw(vecs);
			base.DrawBackground();
		}

	}
}
