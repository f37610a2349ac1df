using System.Diagnostics;

namespace EULumdatReader
{
    /// <summary>
    /// Measures the time since Start, in seconds.
    /// </summary>
    public class Timer
    {
        private readonly Stopwatch stopwatch = new Stopwatch();

        public void Start()
        {
            stopwatch.Restart();
        }

        public double ElapsedTime
        {
            get { return stopwatch.Elapsed.TotalSeconds; }
        }
    }
}
