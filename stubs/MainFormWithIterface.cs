// Stand-in for MainFormWithIterface, the host program that loads draw-method plug-ins, which cannot be had here.
// Tools writes into the in-memory drawing kept by the Mrx.Plugin stand-in.
using Mrx.Plugin;
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action) DrawMethod();
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) => CCreateObject.Drawing[id].XData[key] = value;

        public static void SetObjectColor(ulong id, byte r, byte g, byte b) => CCreateObject.Drawing[id].Color = new[] { r, g, b };
    }
}
