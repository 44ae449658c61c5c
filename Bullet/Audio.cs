using System.Collections.Generic;
using System.IO;
using OpenTK.Audio;
using OpenTK.Audio.OpenAL;
using NLayer;

namespace Bullet
{
	/// <summary>
	/// Sound on OpenAL: samples on sources of their own, so that they overlap, and one source
	/// for the music.
	/// </summary>
	public static class Audio
	{

		static AudioContext context;

		internal static int Music;

		internal static List<int> Samples = new List<int>();

		static void Open()
		{
			if (context != null)
				return;
			context = new AudioContext();
			Music = AL.GenSource();
		}

		public static void PlaySample(string file, int volume)
		{
			int buffer = Game.Content.Get(file);
			int source = Samples.Find(s => AL.GetSourceState(s) == ALSourceState.Stopped);
			if (source == 0)
				Samples.Add(source = AL.GenSource());
			AL.Source(source, ALSourcei.Buffer, buffer);
			AL.Source(source, ALSourcef.Gain, volume / 100f);
			AL.SourcePlay(source);
		}

		/// <summary>
		/// Plays the music in place of any that is playing.
		/// </summary>
		public static void PlayStream(string file)
		{
			int buffer = Game.Content.Get(file);
			AL.SourceStop(Music);
			AL.Source(Music, ALSourcei.Buffer, buffer);
			AL.SourcePlay(Music);
		}

		public static void Stop()
		{
			AL.SourceStop(Music);
		}

		internal static int LoadWave(string path)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				reader.ReadBytes(12);
				int channels = 1, rate = 0, bits = 16;
				while (true)
				{
					string chunk = new string(reader.ReadChars(4));
					int size = reader.ReadInt32();
					if (chunk == "data")
						return Buffer(channels, bits, reader.ReadBytes(size), rate);
					if (chunk == "fmt ")
					{
						reader.ReadInt16();
						channels = reader.ReadInt16();
						rate = reader.ReadInt32();
						reader.ReadBytes(6);
						bits = reader.ReadInt16();
						size -= 16;
					}
					reader.ReadBytes(size + (size & 1));
				}
			}
		}

		internal static int LoadMp3(string path)
		{
			using (MpegFile mp3 = new MpegFile(path))
			using (MemoryStream pcm = new MemoryStream())
			{
				byte[] block = new byte[65536];
				int read;
				while ((read = mp3.ReadSamplesInt16(block, 0, block.Length)) > 0)
					pcm.Write(block, 0, read);
				return Buffer(mp3.Channels, 16, pcm.ToArray(), mp3.SampleRate);
			}
		}

		static int Buffer(int channels, int bits, byte[] data, int rate)
		{
			Open();
			ALFormat format = channels == 1
				? (bits == 8 ? ALFormat.Mono8 : ALFormat.Mono16)
				: (bits == 8 ? ALFormat.Stereo8 : ALFormat.Stereo16);
			int buffer = AL.GenBuffer();
			AL.BufferData(buffer, format, data, data.Length, rate);
			return buffer;
		}
	}
}
