/*
 * Times frames with a stopwatch and keeps a rolling average of the most recent frame durations in
 * milliseconds; Start must run before each End.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Versioning;

namespace TalsaTor.Core.Rendering
{
    public class Performance
    {
        public void Start() => m_stopWatch = Stopwatch.StartNew();

        public void End()
        {
            if (m_stopWatch != null && m_stopWatch.IsRunning)
                m_stopWatch.Stop();
            m_frames.Enqueue(m_stopWatch.ElapsedMilliseconds);
            // Dropping the oldest sample past 1000 keeps a sliding window, so the 1001st frame
            // evicts the first.
            if (m_frames.Count > 1000)
                m_frames.Dequeue();
            Average = (float)m_frames.Sum(x => x) / (float)m_frames.Count;
        }

        readonly Queue<long> m_frames = new Queue<long>(1000);

        public float Average { get; private set; }

        Stopwatch m_stopWatch;
    }
}
