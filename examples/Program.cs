// 示例：代替加载程序，读入 名称=值，运行绘图方法，打印替身中的图形
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;

class Program
{
    static void Main(string[] args)
    {
        // The plugin class is created directly, and only its drawing action, the second item of
        // the returned tuple, is used here.
        MainFormWithIterface.IDrawMethod method = new DrawMethod_FBT_Z_FB_N.DrawMethod_FBT_Z_FB_N();
        var action = method.DrawMethod().Item2;
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (var arg in args)
        {
            // The split happens at the first '=' only, so a value may itself contain '='. An
            // argument with no '=' has no second item, and the indexing below throws.
            var pair = arg.Split(new[] { '=' }, 2);
            // Values that parse as invariant-culture numbers go to d, and all others go to s. When
            // a name repeats, the later argument overwrites the earlier one.
            if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                d[pair[0]] = value;
            }
            else
            {
                s[pair[0]] = pair[1];
            }
        }
        // The action stores its figures in the static CCreateObject.Drawing, which is a sorted
        // dictionary, so they print in id order.
        action(s, d, new List<ulong>());
        foreach (var kvp in CCreateObject.Drawing)
        {
            Console.WriteLine("id " + kvp.Key + " color " + kvp.Value.Color);
            foreach (var p in kvp.Value.Points)
            {
                Console.WriteLine(FormattableString.Invariant($"  ({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})"));
            }
            foreach (var x in kvp.Value.XData)
            {
                Console.WriteLine("  " + x.Key + "=" + x.Value);
            }
        }
    }
}
