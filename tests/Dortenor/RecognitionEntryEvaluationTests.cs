/*
 * Tests RecognitionEntryEvaluation, which gathers readings of one plate on one camera into a pass.
 * MaybeAdd answers whether a reading joined, and the handler given to the constructor receives the
 * entries it reports: the first reading at once, later updates on another thread, so one test
 * waits for them. Readings are spaced in milliseconds from a fixed base time, so times compare
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DORTENOR.DVRLPR;
using Xunit;
using static DTKANPRLib.ConfidenceLevelEnum;

namespace Brarenix.Tests.Dortenor
{
	public class RecognitionEntryEvaluationTests
	{
		static readonly DateTime T0 = new DateTime(2026, 3, 1, 12, 0, 0);

		[Fact]
		public void TheFirstReadingStartsThePassAndIsReportedAtOnce()
		{
			var folder = Dortenor.Folder;
			var reported = new List<RecognitionEntry>();
			// Records every entry the pass reports.
			var eval = new RecognitionEntryEvaluation((s, e) => reported.Add((RecognitionEntry)e.Entry));

			Assert.True(eval.MaybeAdd(new DVRCameraConfig(), Dortenor.Reading("AB1234", CL_Good, T0)));

			var first = Assert.Single(reported);
			Assert.Equal("AB1234", first.PlateNumber);
			Assert.Equal(RecognitionEntry.ProcState.New, first.State);
			// RuntimeId equal to EvalId ties the reported entry to this pass.
			Assert.Equal(eval.EvalId, first.RuntimeId);
		}

		[Fact]
		public void OnlyReadingsOfTheSamePlateOnTheSameCameraJoinThePass()
		{
			var folder = Dortenor.Folder;
			var cf = new DVRCameraConfig();
			var eval = new RecognitionEntryEvaluation((s, e) => { });
			eval.MaybeAdd(cf, Dortenor.Reading("AB1234", CL_Good, T0));

			// Same plate on camera "Exit": a different camera starts no part of this pass.
			Assert.False(eval.MaybeAdd(cf, Dortenor.Reading("AB1234", CL_Good, T0.AddMilliseconds(200), camera: "Exit")));
			Assert.False(eval.MaybeAdd(cf, Dortenor.Reading("XY9876", CL_Good, T0.AddMilliseconds(300))));
			// one transposed pair is a misreading of the same plate
			Assert.True(eval.MaybeAdd(cf, Dortenor.Reading("AB1243", CL_Good, T0.AddMilliseconds(400))));
			// so is a part of it cut at the frame's edge
			Assert.True(eval.MaybeAdd(cf, Dortenor.Reading("B1234", CL_Good, T0.AddMilliseconds(500))));
			// three edits are too many for a six-character plate
			Assert.False(eval.MaybeAdd(cf, Dortenor.Reading("AC1352", CL_Good, T0.AddMilliseconds(600))));
		}

		[Fact]
		public void AMoreConfidentReadingBecomesTheResultAndALessConfidentOneDoesNot()
		{
			var folder = Dortenor.Folder;
			var cf = new DVRCameraConfig();
			RecognitionEntry update = null;
			var ticked = new ManualResetEventSlim();
			var eval = new RecognitionEntryEvaluation((s, e) =>
			{
				var entry = (RecognitionEntry)e.Entry;
				// The first report is New; waiting for any other state catches the first update.
				if (entry.State != RecognitionEntry.ProcState.New) { update = entry; ticked.Set(); }
			});
			eval.MaybeAdd(cf, Dortenor.Reading("AB 1234", CL_Fair, T0));
			eval.MaybeAdd(cf, Dortenor.Reading("AB-1234", CL_Poor, T0.AddMilliseconds(100)));
			// Excellent is the highest of the four; the Moderate reading after it must not replace
			// it.
			eval.MaybeAdd(cf, Dortenor.Reading("AB1234", CL_Excellent, T0.AddMilliseconds(200)));
			eval.MaybeAdd(cf, Dortenor.Reading("AB.1234", CL_Moderate, T0.AddMilliseconds(300)));

			Assert.True(ticked.Wait(5000), "the pass reported no update");
			Assert.Equal(CL_Excellent, update.ConfidenceLevel);
			// The four spellings differ only in separators and all join; the result keeps the most
			// confident one's text.
			Assert.Equal("AB1234", update.PlateNumber);
			// the pass keeps the time of its first reading and ends with its last
			Assert.Equal(T0, update.FromTime);
			Assert.Equal(T0.AddMilliseconds(300), update.ToTime);
			// Still in progress: nothing here closes the pass.
			Assert.Equal(RecognitionEntry.ProcState.InProgress, update.State);
		}

		[Fact]
		public void APlateThatGrowsIsComingAndOneThatShrinksIsGoing()
		{
			var folder = Dortenor.Folder;
			var cf = new DVRCameraConfig();
			var coming = new RecognitionEntryEvaluation((s, e) => { });
			var going = new RecognitionEntryEvaluation((s, e) => { });
			for (int i = 0; i < 4; i++)
			{
				// Coming grows from 100×20 to 160×32 in steps of 20×4; going shrinks through the
				// same sizes in reverse.
				coming.MaybeAdd(cf, Dortenor.Reading("AB1234", CL_Good, T0.AddMilliseconds(100 * i), 100 + 20 * i, 20 + 4 * i));
				going.MaybeAdd(cf, Dortenor.Reading("AB1234", CL_Good, T0.AddMilliseconds(100 * i), 160 - 20 * i, 32 - 4 * i));
			}

			Assert.Equal((int)MiscFuncs.Direction.DIR_CLOSE, coming.GetDirection(false));
			Assert.Equal((int)MiscFuncs.Direction.DIR_FAR, going.GetDirection(false));
			// 300 ms from the first reading at 0 ms to the last at 300 ms.
			Assert.Equal(300, coming.GetDuration());
		}
	}
}
