using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;
using Bullet.sys;
using Bullet.ui;

namespace Bullet
{
	/// <summary>
	/// The window and its loop: loads the content behind the loader, then updates and draws the
	/// current scene at the rate given to Time.Init.
	/// </summary>
	public class Game : GameWindow
	{

		public static Camera Camera = new Camera();

		public static Content Content;

		public static Loader Loader;

		public static Scene CurrentScene;

		static HashSet<Key> held = new HashSet<Key>();

		static HashSet<Key> pressed = new HashSet<Key>();

		public Game(int width, int height)
			: base(width, height, GraphicsMode.Default, "", Settings.FullScreen ? GameWindowFlags.Fullscreen : GameWindowFlags.Default)
		{
			held.Clear();
			pressed.Clear();
			KeyDown += (sender, e) => SetKey(e.Key, true);
			KeyUp += (sender, e) => SetKey(e.Key, false);
			Visible = true;
			OnResize(EventArgs.Empty);
		}

		public new void Run()
		{
			LoadContent();
			CurrentScene.Load();
			base.Run(Time.Rate);
		}

		/// <summary>
		/// Loads every file of Content, showing the Loader as Progress rises from 0 to 1.
		/// </summary>
		public void LoadContent()
		{
			string[] files = Content.Files;
			for (int i = 0; i < files.Length; i++)
			{
				ShowLoader((float)i / files.Length);
				Content.Load(files[i]);
			}
			ShowLoader(1);
		}

		void ShowLoader(float progress)
		{
			Loader.Progress = progress;
			ProcessEvents();
			GL.Clear(ClearBufferMask.ColorBufferBit);
			Ortho(Settings.Width, Settings.Height);
			Loader.Draw();
			SwapBuffers();
		}

		/// <summary>
		/// One update: advances Time by delta, updates the scene and ends the KeyOnce window.
		/// </summary>
		public void Step(float delta)
		{
			Time.Step(delta);
			CurrentScene.Update();
			pressed.Clear();
		}

		/// <summary>
		/// Draws a frame into the back buffer: the backgrounds in 2D, every Render in 3D, then
		/// every Draw in 2D.
		/// </summary>
		public void Render()
		{
			GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);
			Ortho(Ui.Width, Ui.Height);
			CurrentScene.Each(o => o.DrawBackground());
			Camera.Apply();
			CurrentScene.Each(o => o.RenderTransformed());
			Ortho(Ui.Width, Ui.Height);
			CurrentScene.Each(o => o.Draw());
		}

		static void Ortho(float width, float height)
		{
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadIdentity();
			GL.Ortho(0, width, height, 0, -10, 10);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadIdentity();
		}

		protected override void OnUpdateFrame(FrameEventArgs e)
		{
			Step((float)e.Time);
		}

		protected override void OnRenderFrame(FrameEventArgs e)
		{
			Render();
			SwapBuffers();
		}

		protected override void OnResize(EventArgs e)
		{
			Settings.Width = ClientSize.Width;
			Settings.Height = ClientSize.Height;
			GL.Viewport(0, 0, Settings.Width, Settings.Height);
		}

		/// <summary>
		/// The handler of the window's KeyDown and KeyUp events.
		/// </summary>
		public static void SetKey(Key key, bool down)
		{
			if (down && held.Add(key))
				pressed.Add(key);
			if (!down)
				held.Remove(key);
		}

		public static bool KeyHold(Key key)
		{
			return held.Contains(key);
		}

		public static bool KeyOnce(Key key)
		{
			return pressed.Contains(key);
		}

		public static void TranslucencyBlending()
		{
			GL.Enable(EnableCap.Blend);
			GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
		}
	}

	public static class Settings
	{
		public static bool FullScreen;

		public static int OrthoWidth = 640;

		public static int OrthoHeight = 480;

		public static int Width;

		public static int Height;
	}

	/// <summary>
	/// Perspective camera at AutoPosition looking at AutoTarget; x from -24 to 24 spans a 16:9
	/// screen from 50 units away.
	/// </summary>
	public class Camera
	{
		public bool Auto;

		public Vector3 AutoPosition;

		public Vector3 AutoTarget;

		internal void Apply()
		{
			Matrix4 projection = Matrix4.CreatePerspectiveFieldOfView(2 * (float)Math.Atan(13.5 / 50), (float)Settings.Width / Settings.Height, 0.1f, 1000);
			Matrix4 view = Matrix4.LookAt(AutoPosition, AutoTarget, Vector3.UnitY);
			GL.MatrixMode(MatrixMode.Projection);
			GL.LoadMatrix(ref projection);
			GL.MatrixMode(MatrixMode.Modelview);
			GL.LoadMatrix(ref view);
		}
	}
}
