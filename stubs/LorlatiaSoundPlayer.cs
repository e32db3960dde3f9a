// Stand-in for the device's sound player, LorlatiaSoundPlayer. This machine has no audio output,
// so Play() plays nothing: it holds the calling thread for as long as the WAV or MP3 file at
// SoundLocation plays, as the device's player does, until the end of the sound or Stop().
using System;
using System.IO;
using System.Threading;
using NLayer;

namespace BassGuitarHero
{
	public class LorlatiaSoundPlayer
	{
		private readonly ManualResetEvent stopped = new ManualResetEvent(false);

		public string SoundLocation { get; set; }

		/// <summary>
		/// Blocks until the sound is over or stopped. A missing or unreadable file throws.
		/// </summary>
		public void Play()
		{
			stopped.WaitOne(Duration(SoundLocation));
		}

		/// <summary>
		/// Ends the wait of Play() at once.
		/// </summary>
		public void Stop()
		{
			stopped.Set();
		}

		private static TimeSpan Duration(string path)
		{
			if (!path.EndsWith(".wav", StringComparison.OrdinalIgnoreCase))
				using (MpegFile mp3 = new MpegFile(path))
					return mp3.Duration;

			using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
			{
				// "RIFF", size, "WAVE", then chunks: "fmt " holds the byte rate, "data" the sound.
				reader.ReadBytes(12);
				int byteRate = 0;
				while (true)
				{
					string id = new string(reader.ReadChars(4));
					int size = reader.ReadInt32();
					if (id == "data")
						return TimeSpan.FromSeconds((double)size / byteRate);
					if (id == "fmt ")
					{
						reader.ReadBytes(8);
						byteRate = reader.ReadInt32();
						size -= 12;
					}
					reader.ReadBytes(size + (size & 1));
				}
			}
		}
	}
}
