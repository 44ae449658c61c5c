using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bullet.sys;

namespace Bullet.gfx
{
	/// <summary>
	/// A solid sphere drawn at its parent when the parent's base.Render runs.
	/// </summary>
	public class Sphere
	{

		public float Radius = 1;

		public Vector3 Color = Vector3.One;

		int slices;

		int stacks;

		public Sphere(GameObject parent, int slices, int stacks)
		{
			this.slices = slices;
			this.stacks = stacks;
			parent.Spheres.Add(this);
		}

		internal void Render()
		{
			GL.Color3(Color);
			for (int i = 0; i < stacks; i++)
			{
				GL.Begin(PrimitiveType.QuadStrip);
				for (int j = 0; j <= slices; j++)
				{
					GL.Vertex3(Point(i, j));
					GL.Vertex3(Point(i + 1, j));
				}
				GL.End();
			}
		}

		Vector3 Point(int stack, int slice)
		{
			float latitude = MathHelper.Pi * stack / stacks - MathHelper.PiOver2;
			float longitude = MathHelper.TwoPi * slice / slices;
			return Radius * new Vector3(Calc.Cos(latitude) * Calc.Cos(longitude), Calc.Sin(latitude), Calc.Cos(latitude) * Calc.Sin(longitude));
		}
	}
}
