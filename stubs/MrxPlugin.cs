// Stand-in for Mrx.Plugin, the CAD system's plug-in API, which cannot be had here. No geometry kernel:
// the drawing is kept in memory, each object as its list of vertices, so that a run and a test can see what was drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }

        public override string ToString() => $"({X}, {Y}, {Z})";
    }

    public class DrawnObject
    {
        public List<Point> Vertices;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public byte[] Color;
    }

    public static unsafe class CCreateObject
    {
        // The drawing by id; clearing it does not reset the ids, so none is used twice.
        public static readonly Dictionary<ulong, DrawnObject> Drawing = new Dictionary<ulong, DrawnObject>();
        static ulong lastId;

        static ulong Add(IEnumerable<Point> vertices)
        {
            Drawing[++lastId] = new DrawnObject { Vertices = vertices.ToList() };
            return lastId;
        }

        static T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }

        static void Map(ulong id, Func<Point, Point> f) => Drawing[id].Vertices = Drawing[id].Vertices.Select(f).ToList();

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        // A loft keeps the points of its outlines, in order, as its vertices; the outlines stay.
        public static ulong LoftSolid(ref ulong first, int count) => Add(Read(ref first, count).SelectMany(id => Drawing[id].Vertices));

        // The union holds all the vertices of its solids, which it consumes.
        public static ulong BoolUnion(ref ulong first, int count)
        {
            var ids = Read(ref first, count);
            ulong union = Add(ids.SelectMany(id => Drawing[id].Vertices));
            foreach (var id in ids) Drawing.Remove(id);
            return union;
        }

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        // Turns the object counter-clockwise about the Z axis through the origin; angle in degrees.
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) => Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
    }
}
