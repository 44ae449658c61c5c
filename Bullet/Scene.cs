using System;
using System.Collections.Generic;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using Bullet.gfx;

namespace Bullet
{
	/// <summary>
	/// Holds the game objects; its constructor makes it the current scene.
	/// </summary>
	public class Scene
	{

		List<GameObject> objects = new List<GameObject>();

		List<GameObject> made = new List<GameObject>();

		public Scene()
		{
			Game.CurrentScene = this;
		}

		public virtual void Load()
		{
		}

		/// <summary>
		/// Loads the objects made since the last update, updates every live object, then drops
		/// the destroyed ones.
		/// </summary>
		public virtual void Update()
		{
			while (made.Count > 0)
			{
				GameObject[] batch = made.ToArray();
				made.Clear();
				objects.AddRange(batch);
				foreach (GameObject o in batch)
					o.Load();
			}
			foreach (GameObject o in objects.ToArray())
				if (!o.Destroyed)
					o.Update();
			objects.RemoveAll(o => o.Destroyed);
		}

		public void FindGameObjects<T>(out GameObject[] found)
		{
			found = objects.FindAll(o => o is T && !o.Destroyed).ToArray();
		}

		internal void Add(GameObject o)
		{
			made.Add(o);
		}

		internal void Each(Action<GameObject> action)
		{
			foreach (GameObject o in objects.ToArray())
				action(o);
		}
	}

	public class GameObject
	{

		public Vector3 Position;

		public Vector3 Rotation;

		public Vector3 Scale = Vector3.One;

		internal bool Destroyed;

		internal List<Sphere> Spheres = new List<Sphere>();

		public GameObject()
		{
			Game.CurrentScene.Add(this);
		}

		public virtual void Load()
		{
		}

		public virtual void Update()
		{
		}

		/// <summary>
		/// Draws the object's spheres; runs inside the object's own transform.
		/// </summary>
		public virtual void Render()
		{
			foreach (Sphere s in Spheres)
				s.Render();
		}

		public virtual void Draw()
		{
		}

		public virtual void DrawBackground()
		{
		}

		public void Destroy()
		{
			Destroyed = true;
		}

		internal void RenderTransformed()
		{
			GL.PushMatrix();
			GL.Translate(Position);
			GL.Rotate(Rotation.X, Vector3.UnitX);
			GL.Rotate(Rotation.Y, Vector3.UnitY);
			GL.Rotate(Rotation.Z, Vector3.UnitZ);
			GL.Scale(Scale);
			Render();
			GL.PopMatrix();
		}
	}
}
