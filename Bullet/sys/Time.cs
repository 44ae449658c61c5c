namespace Bullet.sys
{
	/// <summary>
	/// Game time, counted by the updates.
	/// </summary>
	public static class Time
	{

		public static float Delta { get; private set; }

		public static float Total { get; private set; }

		internal static double Rate = 60;

		public static void Init(double rate)
		{
			Rate = rate;
		}

		public static void Reset()
		{
			Total = 0;
		}

		internal static void Step(float delta)
		{
			Delta = delta;
			Total += delta;
		}
	}
}
