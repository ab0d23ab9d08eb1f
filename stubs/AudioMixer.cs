// Stand-in for WaveLib.AudioMixer, the sound card's recording mixer (a device): one recording mixer holding one
// microphone line with a volume control.
using System.Collections.Generic;
using System.Linq;

namespace WaveLib.AudioMixer
{
	public enum MIXERLINE_COMPONENTTYPE
	{
		SRC_MICROPHONE = 0x1003
	}

	public class Mixers
	{
		public Mixers()
		{
			Recording = new Mixer(new MixerLine(MIXERLINE_COMPONENTTYPE.SRC_MICROPHONE, 65535));
		}

		public Mixer Recording { get; private set; }
	}

	public class Mixer
	{
		public Mixer(params MixerLine[] lines)
		{
			Lines = new MixerLines(lines);
		}

		public MixerLines Lines { get; private set; }
	}

	public class MixerLines : List<MixerLine>
	{
		public MixerLines(IEnumerable<MixerLine> lines) : base(lines)
		{
		}

		public MixerLine GetMixerFirstLineByComponentType(MIXERLINE_COMPONENTTYPE componentType)
		{
			return this.FirstOrDefault(line => line.ComponentType == componentType);
		}
	}

	public class MixerLine
	{
		public MixerLine(MIXERLINE_COMPONENTTYPE componentType, int volumeMax)
		{
			ComponentType = componentType;
			VolumeMax = volumeMax;
		}

		public MIXERLINE_COMPONENTTYPE ComponentType { get; private set; }
		public bool ContainsVolume { get { return VolumeMax > 0; } }
		public int Volume { get; set; }
		public int VolumeMax { get; private set; }
	}
}
