// Does the host's part: makes the plug-in's public IDrawMethod classes, calls the method named first on the
// command line with the key=value parameters that follow, and prints what the stand-in drawing then holds.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        var methods = Assembly.Load("DrawMethod_BBT_Z_TS_R_N").GetExportedTypes()
            .Where(t => typeof(IDrawMethod).IsAssignableFrom(t))
            .Select(t => ((IDrawMethod)Activator.CreateInstance(t)).DrawMethod())
            .SelectMany(m => m.names.Select(name => (name, m.action)))
            .ToDictionary(m => m.name, m => m.action);
        if (args.Length == 0 || !methods.TryGetValue(args[0], out var action))
        {
            Console.WriteLine("Draw methods: " + string.Join(", ", methods.Keys));
            return;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var pair in args.Skip(1).Select(arg => arg.Split(new[] { '=' }, 2)))
        {
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) d[pair[0]] = number;
            else s[pair[0]] = pair[1];
        }
        action(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Drawing)
        {
            Console.WriteLine($"object {o.Key}, colour RGB {string.Join(", ", o.Value.Color)}");
            Console.WriteLine("vertices: " + string.Join(" ", o.Value.Vertices));
            Console.WriteLine("extended data: " + string.Join(", ", o.Value.XData.Select(x => $"{x.Key}={x.Value}")));
        }
    }
}
