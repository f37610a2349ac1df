/*
 * Runs an NL action over a range of indices in parallel. F starts one UL delegate call per
 * processor, and each call runs ChunkWorker.Run. Each worker claims four indices at a time from a
 * cursor guarded by syncRoot and handles them outside the lock. F returns only after EndInvoke has
 * joined every call.
 */
namespace A {
	using System;
	using System.Threading;

	public sealed class PD {
		private sealed class ChunkWorker {
			public int chunkSize;

			public int next;
			public object syncRoot;

			public int count;
			public NL action;

			public ChunkWorker() {
			}

			public void Run() {
				while (true) {
					int first;
					bool lockTaken = false;
					object lockObject = null;

					try {
						Monitor.Enter(lockObject = this.syncRoot, ref lockTaken);

						this.next += this.chunkSize;
						first = this.next;
					} finally {
						if (lockTaken) {
							Monitor.Exit(lockObject);
						}
					}

					for (int index = first; index < (first + this.chunkSize); index ++) {
						if (index >= this.count) {
							return;
						}
						OK.P(this.action, index);
					}
				}
			}
		}

		public PD() {
		}

		public static void F(int start, int count, NL action) {
			PD.ChunkWorker worker = new PD.ChunkWorker();

			worker.count = count;
			worker.action = action;

			worker.chunkSize = 4;

			int processorCount = System.Environment.ProcessorCount;
			// Each claim adds chunkSize before reading, so next starts one chunk early. With start
			// 0 and count 10, claims give 0, 4, 8 and 12, and workers stop at index 10.
			worker.next = start - worker.chunkSize;
			worker.syncRoot = new object();

			UL run = new UL(worker.Run);
			System.IAsyncResult[] results = new System.IAsyncResult[processorCount];

			for (int index = 0; index < processorCount; index ++) {
				results[index] = run.BeginInvoke(null, null);
			}

			for (int index = 0; index < processorCount; index ++) {
				run.EndInvoke(results[index]);
			}
		}
	}
}
