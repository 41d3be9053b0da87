/*
 * Feeds four plate readings, 100 ms apart, through one RecognitionEntryFilter. It records each
 * entry that reaches the handler while still in the New state, together with its evaluation's id.
 * The test expects only the first reading of each distinct plate to start an evaluation, and the
 * two plates to get different ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DORTENOR.DVRLPR;
using Xunit;
using static DTKANPRLib.ConfidenceLevelEnum;

namespace Brarenix.Tests.Dortenor
{
	public class RecognitionEntryFilterTests
	{
		[Fact]
		public void ReadingsOfOnePassShareAnEvaluationAndAnotherPlateOpensItsOwn()
		{
			var folder = Dortenor.Folder;
			var t0 = new DateTime(2026, 3, 1, 8, 0, 0);
			var cf = new DVRCameraConfig();
			var started = new List<Tuple<Guid, string>>();
			PlateDetectedEventHandler handler = (s, e) =>
			{
				var entry = (RecognitionEntry)e.Entry;
				if (entry.State == RecognitionEntry.ProcState.New)
					lock (started) started.Add(Tuple.Create(((RecognitionEntryEvaluation)s).EvalId, entry.PlateNumber));
			};
			var filter = new RecognitionEntryFilter();

			filter.Add(cf, Dortenor.Reading("KA5501", CL_Good, t0), handler);
			filter.Add(cf, Dortenor.Reading("KA5501", CL_Good, t0.AddMilliseconds(100)), handler);
			// This near-identical read at lower confidence must fold into the first plate's
			// evaluation, because the assertion allows only two starts.
			filter.Add(cf, Dortenor.Reading("KA5S01", CL_Fair, t0.AddMilliseconds(200)), handler);
			filter.Add(cf, Dortenor.Reading("HH7712", CL_Good, t0.AddMilliseconds(300)), handler);

			lock (started)
			{
				Assert.Equal(new[] { "KA5501", "HH7712" }, started.Select(x => x.Item2).ToArray());
				Assert.NotEqual(started[0].Item1, started[1].Item1);
			}
		}
	}
}
