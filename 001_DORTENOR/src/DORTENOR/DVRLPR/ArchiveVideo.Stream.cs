using System;
using DVRClientKitModule;

namespace DORTENOR.DVRLPR
{
	public partial class ArchiveVideo
	{
		_DVRClientKitEvents_EventProvider _kitEvents;

		/// <summary>
		/// Shows the stream FindStoredStream opened: its samples go to the screen, the kit's
		/// sample events to DVRKit_OnStoredStreamSample, and the player controls are enabled,
		/// paused at the start time.
		/// </summary>
		public void ShowStoredStream()
		{
			if (StoredStream == null || _showing)
				return;
			_kitEvents = new _DVRClientKitEvents_EventProvider(MainScreen.DVRKit);
			_kitEvents.add_OnStoredStreamSample(DVRKit_OnStoredStreamSample);
			_showing = true;
			_playing = false;
			axScreen.Visible = true;
			transparentPanel.BringToFront();
			StoredStream.PlaybackTime = _startTime.ToUniversalTime();
			_timeChangeDueToPlaying = true;
			dtpTime.Value = _startTime;
			_timeChangeDueToPlaying = false;
			btnPlay.Enabled = true;
			btnPause.Enabled = false;
			btnPrevious.Enabled = true;
			btnNext.Enabled = true;
			trackBarPlayRate.Enabled = true;
			dtpTime.Enabled = true;
			SetViewSize();
		}

		/// <summary>Stops and releases the shown stream; the controls go back to their empty state.</summary>
		public void CloseStoredStream()
		{
			if (_kitEvents != null)
			{
				_kitEvents.remove_OnStoredStreamSample(DVRKit_OnStoredStreamSample);
				_kitEvents = null;
			}
			if (StoredStream != null)
			{
				if (_playing)
					StoredStream.Pause();
				MiscFuncs.ReleaseComObject(StoredStream);
				StoredStream = null;
			}
			_showing = false;
			_playing = false;
			axScreen.Visible = false;
			btnPlay.Enabled = false;
			btnPause.Enabled = false;
			btnPrevious.Enabled = false;
			btnNext.Enabled = false;
			trackBarPlayRate.Enabled = false;
			dtpTime.Enabled = false;
		}
	}
}
