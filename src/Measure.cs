/*
 * Holds two map points and a text label as one serializable value, with all three set together by
 * the constructor.
 */
using System.Drawing;
using System;

namespace MapTo
{
    [Serializable]
    public class Measure
    {
        public Point Point1;
        public Point Point2;
        public string Label = "";

        public Measure( Point p1, Point p2, string text )
        {
            Point1 = p1;
            Point2 = p2;
            Label = text;
        }
    } // Measure
}
