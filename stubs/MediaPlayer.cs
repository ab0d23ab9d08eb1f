// Stand-in for Windows Media Player's COM interface (WMPLib), the sound output (a device). It keeps what it is told
// and writes a line to standard output each time it starts or stops playing, with the file and the position, so a
// run shows what would be heard.
using System;

namespace WMPLib
{
	public class WindowsMediaPlayer
	{
		public WindowsMediaPlayer()
		{
			controls = new IWMPControls(this);
		}

		public string URL { get; set; }
		public IWMPControls controls { get; private set; }

		public void close()
		{
			controls.stop();
			URL = null;
		}
	}

	public class IWMPControls
	{
		readonly WindowsMediaPlayer _player;
		bool _playing;

		internal IWMPControls(WindowsMediaPlayer player)
		{
			_player = player;
		}

		public double currentPosition { get; set; }

		public void play()
		{
			_playing = true;
			Console.WriteLine("WMP: playing {0} from {1}s", _player.URL, currentPosition);
		}

		public void stop()
		{
			if (_playing)
				Console.WriteLine("WMP: stopped {0} at {1}s", _player.URL, currentPosition);
			_playing = false;
		}
	}
}
