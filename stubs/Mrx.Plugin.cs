// 替身：CAD 宿主的 Mrx.Plugin 接口，图形只存在内存中
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    //图形对象：顶点、扩展数据和颜色
    public class Entity
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B) Color;
    }

    public static class CCreateObject
    {
        //当前图形，按 id 排列
        public static SortedDictionary<ulong, Entity> Drawing = new SortedDictionary<ulong, Entity>();
        static ulong lastId;

        //从 ref 所指的首项起读出 count 项
        static unsafe List<T> Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new List<T>();
            fixed (T* p = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    items.Add(p[i]);
                }
            }
            return items;
        }

        static ulong Add(List<Point> points)
        {
            Drawing[++lastId] = new Entity { Points = points };
            return lastId;
        }

        public static ulong CreatePline(ref Point first, int count, bool closed)
        {
            return Add(Read(ref first, count));
        }

        //放样实体保留各截面的顶点
        public static ulong LoftSolid(ref ulong firstId, int count)
        {
            return Add(Read(ref firstId, count).SelectMany(id => Drawing[id].Points).ToList());
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        //绕原点处 Z 轴旋转，角度为弧度
        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }

        static void Map(ulong id, Converter<Point, Point> change)
        {
            Drawing[id].Points = Drawing[id].Points.ConvertAll(change);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value)
        {
            CCreateObject.Drawing[id].XData[name] = value;
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            CCreateObject.Drawing[id].Color = (r, g, b);
        }
    }
}
