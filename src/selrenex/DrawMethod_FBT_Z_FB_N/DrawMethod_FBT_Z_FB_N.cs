/*
 * Registers one drawing routine under the variable name FBT_Z_FB_N. The returned action reads
 * dimensions and angles from the numeric dictionary and builds two closed five-point profiles that
 * differ only in x. It lofts a solid between them, deletes the profiles, rotates the solid about Z
 * and moves it to the target point. It then attaches every input value as extended data and
 * colours the solid from the "color" entry.
 */
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DrawMethod_FBT_Z_FB_N
{
    public class DrawMethod_FBT_Z_FB_N : MainFormWithIterface.IDrawMethod
    {
        /// <summary>
        /// 输出系统变量，参见样例，因为系统变量名必须以大写英文字母开头，并且不能包含数字，所以使用词典GlobalMapping将系统变量名映射为汉字。
        /// </summary>
        /// <returns>返回系统变量名和绘图方法的元组。</returns>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            var variableNames = new string[] { "FBT_Z_FB_N" };
            // Every key read from d, and "color" in s, must be present, or the indexer throws. For
            // example, FBW1 = 2 and a = 30 give sin(A) = 0.5, so x0 = 4.
            Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action = (s, d, tempIds) =>
            {
                //弯折高度
                double GLH=d["GLH"];
                //分支1高度
                double FBH1=d["FBH1"];
                //分支2高度
                double FBH2=d["FBH2"];
                //分支1起始端面高
                double FBL1=d["FBL1"];
                //分支2起始端面高
                double FBL2=d["FBL2"];
                //分支2终端端面高
                double FBL3=d["FBL3"];
                //分支1宽度
                double FBW1=d["FBW1"];
                //分支2宽度
                double FBW2=d["FBW2"];
                //弯折部分宽度
                double W=d["W"];
                //分支角度弧度
                double P = d["P"] * Math.PI / 180;
                //分支1角度弧度
                double A = d["a"] * Math.PI / 180;
                //弯折1中点位置x坐标
                double x0 = FBW1 / Math.Sin(A);
                //弯折高度中心处底面宽度
                double x1=W/Math.Sin(A);
                //分支起始端面中心高度
                double FB0Center_h=GLH+(x0 - x1) * Math.Tan(P);
                //目标点坐标
                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                //北偏角
                double beipianjiao=d["北偏角"]+A- Math.PI / 2;
                //只进行平移操作
                var point0 = new Point[]{ new Point(- x0 - FBW2*0.5, FBL1, -FB0Center_h),
                                          new Point(- x0 - FBW2*0.5, FBL1, -(FB0Center_h+FBH1)),
                                          new Point(- x0 - FBW2*0.5,  FBL1+FBL3, -(FB0Center_h+FBH1)),
                                          new Point(- x0 - FBW2*0.5,  FBL1+FBL3, -(FB0Center_h+ FBH1-FBH2)),
                                          new Point( - x0 - FBW2*0.5,FBL1+FBL2, -FB0Center_h) };
                // The second profile sits in the plane x = -x0 + FBW2/2 and the first in x = -x0 -
                // FBW2/2, so the loft spans width FBW2 centred on x = -x0. Z is negated, so the
                // profile hangs downward from -FB0Center_h.
                var point1 = new Point[]{ new Point(- x0 + FBW2*0.5 , FBL1, -FB0Center_h),
                                          new Point(- x0 + FBW2*0.5 , FBL1, -(FB0Center_h+FBH1)),
                                          new Point(- x0 + FBW2*0.5,  FBL1+FBL3, -(FB0Center_h+FBH1)),
                                          new Point(- x0 + FBW2*0.5,  FBL1+FBL3, -(FB0Center_h+ FBH1-FBH2)),
                                          new Point( - x0 + FBW2*0.5,FBL1+FBL2, -FB0Center_h)
                };

                var polyline0 = CCreateObject.CreatePline(ref point0[0], point0.Length, true);
                var polyline1 = CCreateObject.CreatePline(ref point1[0], point1.Length, true);
                var ids = new ulong[] { polyline0, polyline1 };
                // The loft receives a reference to the first id plus a count, so the ids must sit
                // contiguously in one array.
                var id = CCreateObject.LoftSolid(ref ids[0], ids.Length);
                // The profiles are deleted only after lofting, because the loft reads them.
                CCreateObject.ObjectDelete(polyline0);
                CCreateObject.ObjectDelete(polyline1);
                // The rotation is applied before the move, so the solid turns while still placed
                // relative to the origin. With a = 90, A - π/2 cancels and the angle equals the
                // 北偏角 value.
                CCreateObject.ObjectTransform_Z(id, beipianjiao);
                CCreateObject.ObjectMove(id, new Point(), new Point(x, y, z));
                foreach (var kvp in s)
                {
                    Tools.AddXData(id, kvp.Key, kvp.Value);
                }
                foreach (var kvp in d)
                {
                    // Numbers are stored as text using the current culture's formatting.
                    Tools.AddXData(id, kvp.Key, kvp.Value.ToString());
                }
                // The colour string may be a named colour or a hex form such as "#FF0000". An
                // unparsable string throws.
                var color = (System.Drawing.Color)(new WebColorConverter().ConvertFromString(s["color"]));
                Tools.SetObjectColor(id, color.R, color.G, color.B);
            };
            return (variableNames, action);
        }
    }
}
