using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTests
{
    // W1 = TSW1 + TSW2 = 50; with a = 90° and P = 0 the outlines stand square and level:
    // tops at -TMH = -3, bottoms at -(TMH + TSH) = -10, TSL1 = 100 back from the origin.
    static DrawnObject Draw(params (string key, object value)[] changes)
    {
        var s = new Dictionary<string, string> { ["color"] = "#102030" };
        var d = new Dictionary<string, double>
        {
            ["TSL1"] = 100, ["TSL2"] = 20, ["TSL3"] = 30, ["TSW1"] = 40, ["TSW2"] = 10, ["TSW3"] = 5,
            ["TMH"] = 3, ["TSH"] = 7, ["P"] = 0, ["W"] = 50, ["a"] = 90, ["x"] = 0, ["y"] = 0, ["z"] = 0, ["北偏角"] = 0,
        };
        foreach (var (key, value) in changes)
            if (value is string text) s[key] = text; else d[key] = Convert.ToDouble(value);
        CCreateObject.Drawing.Clear();
        IDrawMethod method = new DrawMethod_BBT_Z_TS_R_N.DrawMethod_BBT_Z_TS_R_N();
        var (names, action) = method.DrawMethod();
        Assert.Equal(new[] { "BBT_Z_TS_R_N" }, names);
        action(s, d, new List<ulong>());
        return Assert.Single(CCreateObject.Drawing.Values);
    }

    static void AssertPoint(double x, double y, double z, Point p)
    {
        Assert.Equal(x, p.X, 9);
        Assert.Equal(y, p.Y, 9);
        Assert.Equal(z, p.Z, 9);
    }

    [Fact]
    public void DrawsOneSolidWithEveryParameterAndTheColour()
    {
        var solid = Draw();
        // Outlines l1, l2, l44, l3 in that order, four points each.
        Assert.Equal(16, solid.Vertices.Count);
        AssertPoint(-50, -50, -3, solid.Vertices[0]);
        AssertPoint(-45, -100, -10, solid.Vertices[6]);
        AssertPoint(-45, -80, -3, solid.Vertices[8]);
        AssertPoint(-40, -80, -10, solid.Vertices[15]);
        Assert.Equal(16, solid.XData.Count);
        Assert.Equal("#102030", solid.XData["color"]);
        Assert.Equal("100", solid.XData["TSL1"]);
        Assert.Equal(new byte[] { 0x10, 0x20, 0x30 }, solid.Color);
    }

    [Fact]
    public void SlantSkewsAndStretchesTheEndAndSlopeRaisesTheTops()
    {
        // a = 30°: Sin(a) = 1/2 doubles lengths along the end, the skew is Tan(60°) = √3 a unit across.
        // P = 45°: a top rises by its distance along the slope; W = 40 puts l1 10 / Sin(a) = 20 down.
        var solid = Draw(("a", 30), ("P", 45), ("W", 40));
        double r3 = Math.Sqrt(3);
        AssertPoint(-50, -200 - 50 * r3 + 100, -3 - 20, solid.Vertices[0]);
        AssertPoint(-45, -200 - 45 * r3, -23 + 5 * 2, solid.Vertices[5]);
        AssertPoint(-40, -200 - 40 * r3 + 40, -23 + 10 * 2, solid.Vertices[12]);
    }

    [Fact]
    public void TurnsAboutTheOriginBeforeTheMove()
    {
        var solid = Draw(("北偏角", 90), ("x", 1000), ("z", 1));
        AssertPoint(1050, -50, -2, solid.Vertices[0]);
    }

    [Fact]
    public void BadColourThrowsWithNothingDrawn()
    {
        Assert.ThrowsAny<Exception>(() => Draw(("color", "nosuchcolour")));
        Assert.Empty(CCreateObject.Drawing);
    }
}
