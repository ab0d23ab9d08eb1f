using System;
using Microsoft.Win32;
using Xunit;

namespace SyncedRecording.Tests
{
	public class JobTests
	{
		[Fact]
		public void StartUpRunsInsideTheTrial()
		{
			using (var synx = new Synx())
			{
				Assert.True(synx.Ribbon.RecordButton.Enabled);
				Assert.True(synx.Ribbon.wikiDropDown.Enabled);
				Assert.Equal("30days left", synx.Ribbon.registrationButton.Label);
				var firstRun = RegistryConsts.GetSynxKeys().GetValue(RegistryConsts.SynxFirstRunKeyName);
				Assert.Equal(DateTime.Today, DateTime.Parse((string)firstRun));
			}
		}
	}
}
