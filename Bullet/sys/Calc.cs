using System;
using OpenTK;

namespace Bullet.sys
{
	public static class Calc
	{

		static Random random = new Random();

		/// <summary>
		/// A new float in [0, 1) at each read.
		/// </summary>
		public static float Rand
		{
			get { return (float)random.NextDouble(); }
		}

		/// <summary>
		/// A new vector in the cube from -1 to 1 at each read.
		/// </summary>
		public static Vector3 RandVector3
		{
			get { return new Vector3(Rand * 2 - 1, Rand * 2 - 1, Rand * 2 - 1); }
		}

		public static float Sin(float radians)
		{
			return (float)Math.Sin(radians);
		}

		public static float Cos(float radians)
		{
			return (float)Math.Cos(radians);
		}

		public static float Square(float value)
		{
			return value * value;
		}

		public static Vector3[] ShiftVectors(Vector3[] vectors, Vector3 offset)
		{
			return Array.ConvertAll(vectors, v => v + offset);
		}
	}
}
