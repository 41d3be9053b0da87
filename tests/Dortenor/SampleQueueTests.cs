/*
 * Drives SampleQueue with stub samples that carry only a size and a key-frame flag. It checks
 * first-in-first-out order and that DataAvailable is set only while samples remain. It also checks
 * the exceptions for dequeuing when empty and enqueuing null, and what happens when a key frame
 * arrives at a full queue.
 */
using System;
using DORTENOR.DVRLPR;
using DVRClientKitModule;
using Xunit;

namespace Brarenix.Tests.Dortenor
{
	public class SampleQueueTests
	{
		class Sample : ICkSample
		{
			public Sample(int n, bool key) { Size = (uint)n; IsKeyFrame = key; }
			public uint Size { get; private set; }
			public IntPtr Data { get { return IntPtr.Zero; } }
			public bool IsKeyFrame { get; private set; }
			public CKMEDIATYPE MediaType { get { return CKMEDIATYPE.CKMEDIATYPE_H264; } }
			public DateTime Time { get { return DateTime.MinValue; } }
			public void Push(object pSource) { }
		}

		[Fact]
		public void SamplesComeOutInTheirOrderAndTheQueueSignalsWhileItHoldsAny()
		{
			var folder = Dortenor.Folder;
			var queue = new SampleQueue(10);
			Assert.False(queue.DataAvailable.WaitOne(0));

			queue.Enqueue(new Sample(1, true));
			queue.Enqueue(new Sample(2, false));

			Assert.True(queue.DataAvailable.WaitOne(0));
			Assert.Equal(1u, queue.Dequeue().Size);
			Assert.True(queue.DataAvailable.WaitOne(0));
			Assert.Equal(2u, queue.Dequeue().Size);
			Assert.False(queue.DataAvailable.WaitOne(0));
			Assert.Throws<ApplicationException>(() => queue.Dequeue());
			Assert.Throws<ArgumentNullException>(() => queue.Enqueue(null));
		}

		[Fact]
		public void AKeyFrameIntoAFullQueueKeepsTheOldestFramesAndCountsTheRestLost()
		{
			var folder = Dortenor.Folder;
			var queue = new SampleQueue(3) { SupressFramesLostWarning = true };
			for (int i = 1; i <= 5; i++)
				queue.Enqueue(new Sample(i, i == 1));

			// The capacity is 3 and five frames are already queued, so this key frame leaves 1, 2,
			// 3 and itself. Frames 4 and 5 are counted in Lost, and Count becomes 4, one over the
			// capacity.
			queue.Enqueue(new Sample(6, true));

			Assert.Equal(2, queue.Lost);
			Assert.Equal(4, queue.Count);
			Assert.Equal(new uint[] { 1, 2, 3, 6 }, new[] { queue.Dequeue().Size, queue.Dequeue().Size, queue.Dequeue().Size, queue.Dequeue().Size });
		}
	}
}
