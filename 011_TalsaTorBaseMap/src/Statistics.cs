/*
 * Holds a single shared set of counters for files, frame rate, time per frame and items on screen.
 */
namespace TalsaTor.BaseMap
{
    using PrideLix.Utility;
    internal class Statistics : SingletonBase<Statistics>
    {
        public int NumberOfFiles { get; set; }
        public int FrameRate { get; set; }
        public int TimePerFrame { get; set; }
        public int ItemsOnScreen { get; set; }

        public Statistics() : base()
        {
        }
    }
}
