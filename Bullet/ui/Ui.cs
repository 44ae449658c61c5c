namespace Bullet.ui
{
	/// <summary>
	/// The 2D space of Draw and DrawBackground, y down.
	/// </summary>
	public static class Ui
	{
		public static int Width
		{
			get { return Settings.OrthoWidth; }
		}

		public static int Height
		{
			get { return Settings.OrthoHeight; }
		}
	}
}
