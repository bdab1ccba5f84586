/*
 * Builds one solid from four-point profiles and places it in the drawing, registered under the
 * single name "BBT_Z_TS_R_N". Two lofts are made, one between l1 and l2 and one between l44 and
 * l3, and then united into one solid. The profile polylines are then deleted. The solid is rotated
 * by 北偏角, moved to (x, y, z), tagged with every input parameter and coloured. The tempIds list is
 * not read here.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Drawing;
using Point = Mrx.Plugin.Point;

namespace DrawMethod_BBT_Z_TS_R_N
{
    public class DrawMethod_BBT_Z_TS_R_N : IDrawMethod //必须是public的
    {

        /// <summary>
        /// Any key read from d below that is missing throws KeyNotFoundException before any object
        /// is created.
        /// </summary>
        public (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action) DrawMethod()
        {
            return (new string[] { "BBT_Z_TS_R_N" }, (s, d, tempIds) =>
            {

                // s must hold a "color" key in a form WebColorConverter accepts, such as a name or
                // "#RRGGBB"; it is read first, so a bad one throws before anything is drawn.
                var clr = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);

                double TSL1 = d["TSL1"];
                double TSL2 = d["TSL2"];
                double TSL3 = d["TSL3"];
                double TSW1 = d["TSW1"];
                double TSW2 = d["TSW2"];
                double TSW3 = d["TSW3"];
                double TMH = d["TMH"];
                double TSH = d["TSH"];
                // ll cancels out: -ll + gd reduces to -TMH - (W1 - W) / Sin(a) * tan, so the top Z
                // of every profile is independent of it.
                double ll = 5;
                // P and a arrive in degrees and are converted to radians. An a of 0 makes Sin(a)
                // zero, so the lengths and heights below become infinite or NaN.
                double tan = Math.Tan(d["P"] * Math.PI / 180);
                double W = d["W"];
                double a = d["a"] * Math.PI / 180;

                double W1 = TSW1 + TSW2;

                // Lengths along Y are stretched by 1 / Sin(a). For example, with a = 90° gh2 =
                // TSL2 + TSL3, while with a = 30° it doubles.
                double gh2 = (TSL2 + TSL3) / Math.Sin(a);
                double cd2 = TSL2 / Math.Sin(a);

                double gd = ll - TMH - (W1 - W) / Math.Sin(a) * tan;
                double ea = ll - TMH - (W1 - W) / Math.Sin(a) * tan + TSW3 / Math.Sin(a) * tan;
                double uo = ll - TMH - (W1 - W) / Math.Sin(a) * tan + (W1 - TSW1) / Math.Sin(a) * tan;

                double Z1 = TMH + TSH;

                double mb = TSL1 / Math.Sin(a);
                // Tan(|a - 90°|) is zero at a = 90°, so these Y offsets vanish and the profiles
                // start at the same Y.
                double mbj = W1 * Math.Tan(Math.Abs(a - Math.PI / 2));
                double ebm = TSW3 * Math.Tan(Math.Abs(a - Math.PI / 2));
                double obg = (W1 - TSW1) * Math.Tan(Math.Abs(a - Math.PI / 2));

                double dx = d["x"];
                double dy = d["y"];
                double dz = d["z"];
                double 北偏角 = d["北偏角"];

                // Each profile lies in a plane of constant X, ordered top-far, top-near,
                // bottom-near, bottom-far. The bottom sits at -Z1 = -(TMH + TSH).
                Point[] l1 = new Point[] { new Point(-W1, -mbj - mb + gh2, -ll + gd), new Point(-W1, -mbj - mb, -ll + gd), new Point(-W1, -mbj - mb, -Z1), new Point(-W1, -mbj - mb + gh2, -Z1) };
                Point[] l2 = new Point[] { new Point(-W1 + TSW3, -mbj - mb + ebm + gh2, -ll + ea), new Point(-W1 + TSW3, -mbj - mb + ebm, -ll + ea), new Point(-W1 + TSW3, -mbj - mb + ebm, -Z1), new Point(-W1 + TSW3, -mbj - mb + ebm + gh2, -Z1) };
                Point[] l44 = new Point[] { new Point(-W1 + TSW3, -mbj - mb + ebm + cd2, -ll + ea), new Point(-W1 + TSW3, -mbj - mb + ebm, -ll + ea), new Point(-W1 + TSW3, -mbj - mb + ebm, -Z1), new Point(-W1 + TSW3, -mbj - mb + ebm + cd2, -Z1) };
                Point[] l3 = new Point[] { new Point(-TSW1, -mb + obg - mbj + cd2, -ll + uo), new Point(-TSW1, -mb + obg - mbj, -ll + uo), new Point(-TSW1, -mb + obg - mbj, -Z1), new Point(-TSW1, -mb + obg - mbj + cd2, -Z1) };


                ulong line1 = CCreateObject.CreatePline(ref l1[0], l1.Length, true);
                ulong line2 = CCreateObject.CreatePline(ref l2[0], l2.Length, true);
                ulong line44 = CCreateObject.CreatePline(ref l44[0], l44.Length, true);
                ulong line3 = CCreateObject.CreatePline(ref l3[0], l3.Length, true);

                ulong[] xhs = new ulong[] { line1, line2 };
                ulong[] xhs2 = new ulong[] { line44, line3 };
                // The first loft spans X from -W1 to -W1 + TSW3 over length gh2. The second spans
                // -W1 + TSW3 to -TSW1 over length cd2.
                ulong xiti = CCreateObject.LoftSolid(ref xhs[0], xhs.Length);
                ulong xiti2 = CCreateObject.LoftSolid(ref xhs2[0], xhs2.Length);

                ulong[] solids = new ulong[] { xiti, xiti2 };
                ulong solid = CCreateObject.BoolUnion(ref solids[0], solids.Length);

                CCreateObject.ObjectDelete(line1);
                CCreateObject.ObjectDelete(line2);
                CCreateObject.ObjectDelete(line44);
                CCreateObject.ObjectDelete(line3);

                // The rotation is applied before the move to (dx, dy, dz).
                CCreateObject.ObjectTransform_Z(solid, 北偏角);
                CCreateObject.ObjectMove(solid, new Point(), new Point(dx, dy, dz));

                foreach (var i in s)
                {
                    Tools.AddXData(solid, i.Key, i.Value);
                }
                // Numbers are stored as text through ToString, so their format follows the current
                // culture.
                foreach (var i in d)
                {
                    Tools.AddXData(solid, i.Key, i.Value.ToString());
                }

                Tools.SetObjectColor(solid, clr.R, clr.G, clr.B);
            });
        }
    }
}
