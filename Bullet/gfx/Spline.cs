using System;
using System.Collections.Generic;
using OpenTK;

namespace Bullet.gfx
{
	/// <summary>
	/// A Catmull-Rom curve through the points in the order added, t from 0 at the first to 1 at
	/// the last.
	/// </summary>
	public class Spline
	{

		List<Vector3> points = new List<Vector3>();

		public void AddPoint(Vector3 point)
		{
			points.Add(point);
		}

		public Vector3 Interpolate(float t)
		{
			int last = points.Count - 1;
			float u = t * last;
			int i = Math.Min((int)u, last - 1);
			float f = u - i;
			Vector3 p0 = points[Math.Max(i - 1, 0)], p1 = points[i], p2 = points[i + 1], p3 = points[Math.Min(i + 2, last)];
			return 0.5f * (2 * p1 + (p2 - p0) * f + (2 * p0 - 5 * p1 + 4 * p2 - p3) * f * f + (3 * p1 - p0 - 3 * p2 + p3) * f * f * f);
		}
	}
}
