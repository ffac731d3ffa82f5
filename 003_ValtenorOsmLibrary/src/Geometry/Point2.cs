/*
 * An immutable pair of coordinates of any type T; X and Y are set once, in the constructor.
 */
namespace Valtenor.Geometry
{
    /// <summary>
    /// A point in two dimensions.
    /// </summary>
    public class Point2<T>
    {
        private readonly T x;
        private readonly T y;

        public Point2(T x, T y)
        {
            this.x = x;
            this.y = y;
        }

        public T X
        {
            get { return x; }
        }

        public T Y
        {
            get { return y; }
        }
    }
}
