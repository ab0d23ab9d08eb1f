namespace SyncedRecording
{
	using System;

	/// <summary>
	/// Plays an mp3 file from a given second, through Windows Media Player
	/// </summary>
	public class MP3Player
	{
		private readonly WMPLib.WindowsMediaPlayer _player = new WMPLib.WindowsMediaPlayer();

		public void OpenFile(String path)
		{
			_player.URL = path;
			_player.controls.stop(); // opening a file must not start it
		}

		public void PlayFromOffset(UInt32 seconds)
		{
			_player.controls.currentPosition = seconds;
			_player.controls.play();
		}

		public void Stop()
		{
			_player.controls.stop();
		}

		public void Destroy()
		{
			_player.close();
		}
	}
}
