// Stand-in for TimePointF of the outside WobbrockLib library, written from what src/ calls: a stroke
// point with its time.
namespace WobbrockLib
{
    /// <summary>
    /// A point of a stroke and the time it was taken. The recognizer reads X and Y only; Time keeps
    /// the constructor's t.
    /// </summary>
    public struct TimePointF
    {
        public readonly float X;
        public readonly float Y;
        public readonly float Time;

        public TimePointF(float x, float y, float t)
        {
            X = x;
            Y = y;
            Time = t;
        }
    }
}
