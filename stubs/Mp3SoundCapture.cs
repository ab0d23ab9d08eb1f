// Stand-in for Istrib.Sound's Mp3SoundCapture, which captures sound from a device (the microphone) into an MP3
// file. There is no microphone here: Start creates the file, and the capture writes silent MP3 frames for the time
// spent recording, paused time left out, so the file's length follows the recording.
using System;
using System.IO;
using Istrib.Sound.Formats;

namespace Istrib.Sound.Formats
{
	public class PcmSoundFormat
	{
		public static readonly PcmSoundFormat Pcm22kHz16bitMono = new PcmSoundFormat(22050, 1);

		public PcmSoundFormat(int samplesPerSecond, int channels)
		{
			SamplesPerSecond = samplesPerSecond;
			Channels = channels;
		}

		public int SamplesPerSecond { get; private set; }
		public int Channels { get; private set; }
	}

	// in kilobits per second
	public enum Mp3BitRate
	{
		BitRate128 = 128
	}
}

namespace Istrib.Sound
{
	public class SoundCaptureDevice
	{
		public static readonly SoundCaptureDevice Default = new SoundCaptureDevice();
	}

	public class Mp3SoundCapture
	{
		public enum Outputs
		{
			Wav,
			Mp3
		}

		FileStream _file;
		DateTime _resumed;
		TimeSpan _recorded;
		long _frames;

		public SoundCaptureDevice CaptureDevice { get; set; }
		public Outputs OutputType { get; set; }
		public PcmSoundFormat WaveFormat { get; set; }
		public Mp3BitRate Mp3BitRate { get; set; }
		public bool NormalizeVolume { get; set; }
		public bool WaitOnStop { get; set; }

		public void Start(string outputFileName)
		{
			_file = File.Create(outputFileName);
			_recorded = TimeSpan.Zero;
			_frames = 0;
			_resumed = DateTime.Now;
		}

		public void Pause()
		{
			WriteUntilNow();
		}

		public void Resume()
		{
			_resumed = DateTime.Now;
		}

		public void Stop()
		{
			if (_resumed != DateTime.MinValue)
				WriteUntilNow();
			_file.Close();
		}

		// MPEG-1 Layer III for 32 kHz and above, MPEG-2 (half rates) below; a frame holds 1152 or 576 samples
		void WriteUntilNow()
		{
			_recorded += DateTime.Now - _resumed;
			_resumed = DateTime.MinValue;
			var rate = WaveFormat.SamplesPerSecond;
			var mpeg1 = rate >= 32000;
			var samplesPerFrame = mpeg1 ? 1152 : 576;
			var bitRate = (int)Mp3BitRate;
			var bitRates = mpeg1 ? new[] { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 } : new[] { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };
			var rateIndex = Array.IndexOf(mpeg1 ? new[] { 44100, 48000, 32000 } : new[] { 22050, 24000, 16000 }, rate);
			var frame = new byte[samplesPerFrame / 8 * bitRate * 1000 / rate];
			frame[0] = 0xFF;
			frame[1] = (byte)(mpeg1 ? 0xFB : 0xF3); // sync, version, layer III, no CRC
			frame[2] = (byte)(Array.IndexOf(bitRates, bitRate) << 4 | rateIndex << 2);
			frame[3] = (byte)(WaveFormat.Channels == 1 ? 0xC0 : 0x00);
			// the rest is zero: no main data, which decodes to silence
			var total = (long)(_recorded.TotalSeconds * rate / samplesPerFrame);
			for (; _frames < total; _frames++)
				_file.Write(frame, 0, frame.Length);
		}
	}
}
