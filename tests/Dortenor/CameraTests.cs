/*
 * Tests the licence-plate program's DVR server wrapper, camera config, archive playback control
 * and camera wizard, with no DVR behind them. Server() reads Dortenor.Folder so the log,
 * application name and settings file are set up first, gives MainScreen a client kit if it has
 * none, and wraps a server on loopback that never connects.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DORTENOR.DVRLPR;
using DVRClientKitModule;
using Xunit;

namespace Brarenix.Tests.Dortenor
{
	public class CameraTests
	{
		internal static DVRServerWrapper Server()
		{
			// Reading Folder runs the one-time setup; the value itself is unused.
			var folder = Dortenor.Folder;
			// The kit is static and shared, so it is created only on first use.
			if (MainScreen.DVRKit == null)
				MainScreen.DVRKit = new CDVRClientKit();
			return new DVRServerWrapper(new DVRServerConfig { Title = "DVR1", Host = "127.0.0.1" });
		}

		[Fact]
		public void ACameraThatNeverConnectedIsRemovedFromItsServerAndItsConfiguration()
		{
			var server = Server();
			var gate = new DVRCameraEngine(server, new DVRCameraConfig { CameraTitle = "Gate" });
			server.AddCamera(gate);

			// Gate never connected, yet removal must empty both the saved config list and the
			// engine list.
			server.RemoveCamera(gate);

			Assert.Empty(server.Config.CameraConfigList);
			Assert.Empty(server.CameraEngines);
		}

		[Fact]
		public void AnXOptionNamedTwiceKeepsItsFirstValueAndTheOptionsAfterItStillCount()
		{
			var folder = Dortenor.Folder;
			// Options are comma-separated name=value pairs; here Speed repeats before Mode.
			var config = new DVRCameraConfig { XOptions = "Speed=1, Speed=2, Mode=fast" };

			Assert.Equal("1", config.XOptionList["Speed"]);
			Assert.Equal("fast", config.XOptionList["Mode"]);
		}

		/// <summary>
		/// Counts Play and Pause calls so the test can see what each button reached.
		/// </summary>
		class Stream : ICkStoredStream
		{
			public int Plays, Pauses;
			public double Rate { get; set; }
			public DateTime PlaybackTime { get; set; }
			public void Play() { Plays++; }
			public void Pause() { Pauses++; }
			public void GetNextSample() { }
			public void GetPreviousSample() { }
		}

		[Fact]
		public void PlayPauseAndPlayAgainInTheArchiveVideoReachTheStreamOnceEach()
		{
			using (var form = new Form())
			{
				var video = new ArchiveVideo();
				form.Controls.Add(video);
				form.Show();
				var stream = new Stream();
				video.FindStoredStream(new DVRCameraEngine(Server(), new DVRCameraConfig()), DateTime.Now, true);
				// The stub replaces the stream found above, so the buttons act on the counters.
				video.StoredStream = stream;
				video.ShowStoredStream();

				foreach (var button in new[] { "btnPlay", "btnPause", "btnPlay" })
					((Button)video.Controls.Find(button, true)[0]).PerformClick();

				// Two plays and one pause: each of the three clicks reached the stream exactly
				// once.
				Assert.Equal(2, stream.Plays);
				Assert.Equal(1, stream.Pauses);
			}
		}

		[Fact]
		public void TheCameraWizardStaysOnTheCameraListWhileNoCameraIsChosen()
		{
			using (var wizard = new WzrdCamera { SelectedServWrap = Server() })
			{
				wizard.Show();
				// Lets the wizard finish showing its pages before its controls are looked up.
				Application.DoEvents();
				var next = (Button)wizard.Controls["m_nextButton"];
				var list = wizard.Controls.OfType<WzrdCameraSelect>().Single();

				next.PerformClick();
				// the server never connected: no camera to choose, so no Next
				Assert.True(list.Visible);
				Assert.False(next.Enabled);

				// the properties page refuses without a camera, and the wizard stays where it was
				next.Enabled = true;
				// Next is enabled by hand here, so only the wizard's own check can keep it on the
				// list.
				next.PerformClick();
				Assert.True(list.Visible);
				Assert.False(wizard.Controls.OfType<WzrdCameraProp>().Single().Visible);
				Assert.False(next.Enabled);
			}
		}
	}
}
