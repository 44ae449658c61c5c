using OpenTK;

namespace Bullet.gfx
{
	public static class Primitives
	{

		/// <summary>
		/// The unit quad around the origin: bottom-right, bottom-left, top-left, top-right.
		/// </summary>
		public static readonly Vector3[] QuadCentered = { new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) };

		/// <summary>
		/// The whole image in the order of QuadCentered; y = 0 is the top of the picture.
		/// </summary>
		public static readonly Vector2[] QuadTexCoords = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };
	}
}
