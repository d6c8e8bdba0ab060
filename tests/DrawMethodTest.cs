/*
 * Runs the FBT_Z_FB_N drawing action once against the in-memory Mrx.Plugin classes and checks what
 * it leaves in the static CCreateObject.Drawing: exactly one entity, its ten vertices, its
 * extended data and its color. The result is read from that shared dictionary after the action
 * returns.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsTheSolidTurnedMovedAndColoured()
    {
        MainFormWithIterface.IDrawMethod method = new DrawMethod_FBT_Z_FB_N.DrawMethod_FBT_Z_FB_N();
        var (names, action) = method.DrawMethod();
        Assert.Equal(new[] { "FBT_Z_FB_N" }, names);
        var s = new Dictionary<string, string> { ["color"] = "Orange" };
        var d = new Dictionary<string, double>
        {
            ["GLH"] = 1, ["FBH1"] = 2, ["FBH2"] = 1, ["FBL1"] = 3, ["FBL2"] = 4, ["FBL3"] = 5,
            ["FBW1"] = 6, ["FBW2"] = 2, ["W"] = 4, ["P"] = 45, ["a"] = 30,
            ["x"] = 10, ["y"] = 20, ["z"] = 30, ["北偏角"] = Math.PI * 5 / 6,
        };
        action(s, d, new List<ulong>());

        //两条多段线已删除，只剩实体
        var solid = Assert.Single(CCreateObject.Drawing).Value;
        //x0=12，截面中心高 5，转 90° 后平移到 (10,20,30)
        var xz = new double[] { 7, 25, 7, 23, 2, 23, 2, 24, 3, 25 };
        // xz holds X,Z pairs for points 0 to 4, and points 5 to 9 reuse them at a different Y. For
        // example, point 6 takes xz[2] and xz[3] and is expected at (7, 9, 23). The precision
        // argument 9 compares to nine decimal places.
        for (int i = 0; i < 10; i++)
        {
            Assert.Equal(xz[i % 5 * 2], solid.Points[i].X, 9);
            Assert.Equal(i < 5 ? 7 : 9, solid.Points[i].Y, 9);
            Assert.Equal(xz[i % 5 * 2 + 1], solid.Points[i].Z, 9);
        }
        Assert.Equal("Orange", solid.XData["color"]);
        // Every numeric input is expected as extended data under its own name, written as
        // double.ToString formats it.
        foreach (var kvp in d)
        {
            Assert.Equal(kvp.Value.ToString(), solid.XData[kvp.Key]);
        }
        Assert.Equal((255, 165, 0), solid.Color);
    }
}
