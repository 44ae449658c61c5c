/*
 * Loading screen: a 200 by 60 pixel quad centred on the window, grey that darkens as Progress
 * rises (0.25 gives 0.75 grey).
 */
using System;
using OpenTK.Graphics.OpenGL;
using Bullet;

namespace Calredex
{
	class Loader : Bullet.Loader
	{

		public override void Draw()
		{
			GL.Color3(1 - this.Progress, 1 - this.Progress, 1 - this.Progress);
			int x = Settings.Width / 2;
			int y = Settings.Height / 2;
			GL.Begin(BeginMode.Quads);
			GL.Vertex3(x - 100, y - 30, 1);
			GL.Vertex3(x - 100, y + 30, 1);
			GL.Vertex3(x + 100, y + 30, 1);
			GL.Vertex3(x + 100, y - 30, 1);
			GL.End();
		}

	}
}
