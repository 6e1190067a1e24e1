/*
 * An influence is an arrow from a Source object to a Destination variable: the destination may use
 * the source in its equation. The arrow runs between the centres of the two images and is cut at
 * the image edges, so the head touches the destination's image. Selected arrows are drawn in the
 * selection colour. An influence is saved as an Influence element holding the two object ids.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace Dcide
{
    public class Influence
    {
        // Distance in model pixels within which a click hits the arrow.
        public const int HIT_DISTANCE = 4;

        private GraphicalObject source;
        private GraphicalObject destination;
        private bool selected;

        public GraphicalObject Source { get { return source; } set { source = value; } }
        public GraphicalObject Destination { get { return destination; } set { destination = value; } }
        public bool Selected { get { return selected; } set { selected = value; } }

        // This method draws the arrow between the source and the destination.
        public void Draw(Graphics g)
        {
            DrawWithOffSet(g, 0, 0);
        }

        // This method draws the rubber band from the source to the pointer.
        public void Draw(Graphics g, int x, int y)
        {
            DrawArrow(g, Center(source), new PointF(x, y));
        }

        // This method draws the arrow shifted by the given offsets, as for a printed page.
        public void DrawWithOffSet(Graphics g, int left, int top)
        {
            PointF start;
            PointF end;
            Ends(out start, out end);
            DrawArrow(g, new PointF(start.X - left, start.Y - top), new PointF(end.X - left, end.Y - top));
        }

        // Determines if a panel point hits the arrow, by using the zoom amount and the scroll
        // offsets in the same way as GraphicalObject.WithinBlock.
        public bool WithinBlock(Point point, float zoomPercent, int horizontalScroll, int verticalScroll)
        {
            float x = (int)((point.X + horizontalScroll) / zoomPercent);
            float y = (int)((point.Y + verticalScroll) / zoomPercent);
            PointF start;
            PointF end;
            Ends(out start, out end);

            // Project the point onto the segment and measure the distance to the nearest point.
            float dx = end.X - start.X;
            float dy = end.Y - start.Y;
            float lengthSquared = dx * dx + dy * dy;
            float t = lengthSquared == 0 ? 0 : ((x - start.X) * dx + (y - start.Y) * dy) / lengthSquared;
            t = Math.Max(0, Math.Min(1, t));
            float nx = start.X + t * dx - x;
            float ny = start.Y + t * dy - y;
            return nx * nx + ny * ny <= HIT_DISTANCE * HIT_DISTANCE;
        }

        // This method appends the influence element with the ids of its two ends.
        public void BuildXml(XmlDocument doc, XmlNode node)
        {
            XmlElement element = doc.CreateElement("Influence");
            XmlElement tempElement = doc.CreateElement("Source");
            tempElement.InnerText = source.Id;
            element.AppendChild(tempElement);
            tempElement = doc.CreateElement("Destination");
            tempElement.InnerText = destination.Id;
            element.AppendChild(tempElement);
            node.AppendChild(element);
        }

        // The centre of an object's image.
        private static PointF Center(GraphicalObject o)
        {
            return new PointF(o.Left + o.ImageHalfWidth, o.Top + o.ImageHalfHeight);
        }

        // The arrow's ends: the line between the image centres, cut at each image's edge.
        private void Ends(out PointF start, out PointF end)
        {
            PointF from = Center(source);
            PointF to = Center(destination);
            start = Cut(from, to, source);
            end = Cut(to, from, destination);
        }

        // Moves the centre of o toward the other point until it leaves o's image.
        private static PointF Cut(PointF center, PointF other, GraphicalObject o)
        {
            float dx = other.X - center.X;
            float dy = other.Y - center.Y;
            float t = 1;
            if (dx != 0)
                t = Math.Min(t, Math.Abs(o.ImageHalfWidth / dx));
            if (dy != 0)
                t = Math.Min(t, Math.Abs(o.ImageHalfHeight / dy));
            return new PointF(center.X + t * dx, center.Y + t * dy);
        }

        private void DrawArrow(Graphics g, PointF start, PointF end)
        {
            Pen pen = new Pen(selected ? GraphicalObject.SELECTED_COLOR : Color.Black, 2);
            pen.CustomEndCap = new AdjustableArrowCap(4, 4);
            g.DrawLine(pen, start, end);
            pen.Dispose();
        }
    }
}
