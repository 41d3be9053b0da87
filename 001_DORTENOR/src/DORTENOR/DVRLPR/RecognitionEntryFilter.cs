/*
 * Gathers recognition entries into evaluations under one lock: each entry goes to the first active
 * evaluation that accepts it, or else starts a new evaluation bound to the given handler.
 */
using System;
using System.Collections.Generic;

using DTKANPRLib;

namespace DORTENOR.DVRLPR {
	public class RecognitionEntryFilter {
		readonly object _sync_object = new object();
		List<RecognitionEntryEvaluation> _active_evals;

		public RecognitionEntryFilter() {
			lock(_sync_object)
				_active_evals = new List<RecognitionEntryEvaluation>();
		}

		public void Add(DVRCameraConfig cf, RecognitionEntry entry, PlateDetectedEventHandler handler) {
			lock(_sync_object) {
				int evals_count = _active_evals.Count;
				var removal_pending = new List<RecognitionEntryEvaluation>();

				for(int i = 0; i < evals_count; ++i) {
					if(_active_evals[i].Expired) {
						removal_pending.Add(_active_evals[i]);
						continue;
					}

					// An evaluation that accepts the entry ends the call at once, so expired
					// evaluations found earlier are pruned only on calls where none accepts.
					if(_active_evals[i].MaybeAdd(cf, entry)) return ;
				}

				_active_evals.RemoveAll(e => removal_pending.Contains(e));

				var appropriate_entry = new RecognitionEntryEvaluation(handler);
				LocalHelpers._g.Assert(appropriate_entry.MaybeAdd(cf, entry)).Invoke();
				_active_evals.Add(appropriate_entry);
			}
		}
	}
}
