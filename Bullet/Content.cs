using System;
using System.Collections.Generic;
using System.IO;
using Bullet.gfx;

namespace Bullet
{
	/// <summary>
	/// The game's files in the Content folder beside the exe, each loaded once: images as
	/// textures, sounds as OpenAL buffers.
	/// </summary>
	public class Content
	{

		public string Folder;

		Dictionary<string, int> loaded = new Dictionary<string, int>();

		/// <summary>
		/// Finds the folder beside the assembly of the game's own Content class, the exe.
		/// </summary>
		public Content()
		{
			Folder = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "Content");
		}

		public string[] Files
		{
			get
			{
				string[] files = Array.ConvertAll(Directory.GetFiles(Folder), Path.GetFileName);
				Array.Sort(files, StringComparer.Ordinal);
				return files;
			}
		}

		public void Load(string file)
		{
			Get(file);
		}

		/// <summary>
		/// The texture or buffer name of the file, loaded on first use.
		/// </summary>
		internal int Get(string file)
		{
			int name;
			if (!loaded.TryGetValue(file, out name))
				loaded[file] = name = Read(Path.Combine(Folder, file));
			return name;
		}

		static int Read(string path)
		{
			switch (Path.GetExtension(path).ToLowerInvariant())
			{
				case ".png":
					return Texture.Upload(path);
				case ".wav":
					return Audio.LoadWave(path);
				case ".mp3":
					return Audio.LoadMp3(path);
			}
			throw new NotSupportedException(path);
		}
	}

	public class Loader
	{
		public float Progress { get; internal set; }

		public virtual void Draw()
		{
		}
	}
}
