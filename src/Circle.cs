/*
 * Holds a circle as a centre point and an integer radius, both as public fields.
 */
using System.Drawing;

namespace MapTo
{
    public class Circle
    {
        public Point Center;
        public int Radius;

        public Circle(Point center, int radius)
        {
            Center = center;
            Radius = radius;
        }
    }
}
