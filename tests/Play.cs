using System;
using System.Linq;
using System.Reflection;
using OpenTK.Audio.OpenAL;
using OpenTK.Graphics.OpenGL;
using Bullet;
using Bullet.sys;
using Bullet.ui;

namespace Calredex.Tests
{
	/// <summary>
	/// Starts the game as Program.Main does, then steps its real update at the rate it gives
	/// Time.Init, with a fixed Delta.
	/// </summary>
	public class Play : IDisposable
	{

		protected Game game;

		public Play()
		{
			Settings.FullScreen = true;
			Settings.OrthoWidth = 640;
			Settings.OrthoHeight = 480;
			game = new Game(1920, 1080);
			Game.Camera.Auto = false;
			Game.Content = new Content();
			Game.Loader = new Loader();
			new Main();
			Time.Init(180);
			Time.Reset();
			game.LoadContent();
			Game.CurrentScene.Load();
		}

		public void Dispose()
		{
			game.Dispose();
		}

		protected void Step()
		{
			game.Step(1 / 180f);
		}

		protected void RunUntil(float total)
		{
			while (Time.Total < total)
				Step();
		}

		protected void Press(OpenTK.Input.Key key)
		{
			Game.SetKey(key, true);
			Step();
			Game.SetKey(key, false);
		}

		protected static T[] Find<T>()
		{
			GameObject[] found;
			Game.CurrentScene.FindGameObjects<T>(out found);
			return found.Cast<T>().ToArray();
		}

		internal static Ship TheShip
		{
			get { return Find<Ship>().Single(); }
		}

		internal static int HealthOf(Ship ship)
		{
			return (int)typeof(Ship).GetField("Health", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ship);
		}

		/// <summary>
		/// The rendered frame's pixel at x, y of the Ui space, as 0xRRGGBB.
		/// </summary>
		protected int Pixel(float x, float y)
		{
			byte[] rgb = new byte[3];
			GL.ReadPixels((int)(x * Settings.Width / Ui.Width), (int)((Ui.Height - y) * Settings.Height / Ui.Height), 1, 1, PixelFormat.Rgb, PixelType.UnsignedByte, rgb);
			return rgb[0] << 16 | rgb[1] << 8 | rgb[2];
		}

		/// <summary>
		/// How many sources play the file's buffer.
		/// </summary>
		protected static int Playing(string file)
		{
			return Audio.Samples.Concat(new[] { Audio.Music }).Count(source =>
			{
				int buffer;
				AL.GetSource(source, ALGetSourcei.Buffer, out buffer);
				return buffer == Game.Content.Get(file) && AL.GetSourceState(source) == ALSourceState.Playing;
			});
		}
	}
}
