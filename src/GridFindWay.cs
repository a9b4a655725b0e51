using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The map's grid and its 8-way path finding. x runs 0..Width-1, y runs 0..Height-1.
/// Cell codes: '0' ground, '1' block, '2' safe area, '3' water way, '4' fishing spot; every code but
/// '1' can be walked.
/// </summary>
public class GridFindWay
{
    private const char Block = '1';
    private const char SafeArea = '2';
    private const char WaterWay = '3';
    private const char Fishing = '4';

    private char[] cells;
    // Cells marked by SetBlock (a door, a standing character); the loaded cell stays as it was.
    private bool[] blocks;
    private readonly List<(int x, int y)> path = new List<(int x, int y)>();

    public int Width { get; private set; }
    public int Height { get; private set; }

    public GridFindWay(int width, int height)
    {
        LoadData(width, height, new string('0', width * height));
    }

    /// <summary>
    /// One digit per cell, row after row from y = 0; other characters are skipped, and the cells
    /// that the data doesn't reach are blocks.
    /// </summary>
    public void LoadData(int width, int height, string data)
    {
        Width = width;
        Height = height;
        cells = new char[width * height];
        blocks = new bool[width * height];
        path.Clear();
        int n = 0;
        foreach (char c in data)
        {
            if (n < cells.Length && c >= '0' && c <= '9')
            {
                cells[n++] = c;
            }
        }
        for (; n < cells.Length; n++)
        {
            cells[n] = Block;
        }
    }

    private bool Inside(int x, int y)
    {
        return x >= 0 && x < Width && y >= 0 && y < Height;
    }

    private char Cell(int x, int y)
    {
        return Inside(x, y) ? cells[y * Width + x] : Block;
    }

    public bool IsBlock(int x, int y)
    {
        return Cell(x, y) == Block;
    }

    /// <summary>
    /// What path finding and the line queries avoid: a block, or a cell marked by SetBlock.
    /// </summary>
    public bool IsBlockFindWay(int x, int y)
    {
        return IsBlock(x, y) || blocks[y * Width + x];
    }

    public void SetBlock(int x, int y)
    {
        if (Inside(x, y))
        {
            blocks[y * Width + x] = true;
        }
    }

    public void RevertBlock(int x, int y)
    {
        if (Inside(x, y))
        {
            blocks[y * Width + x] = false;
        }
    }

    public bool IsWaterWay(int x, int y)
    {
        return Cell(x, y) == WaterWay;
    }

    public bool IsInSafeArea(int x, int y)
    {
        return Cell(x, y) == SafeArea;
    }

    public bool IsFishing(int x, int y)
    {
        return Cell(x, y) == Fishing;
    }

    /// <summary>
    /// A* over the 8 neighbours, 10 a straight step and 14 a diagonal one. Stores the path, start
    /// and end included, and answers whether there is one.
    /// </summary>
    public bool FindWay(int sx, int sy, int ex, int ey)
    {
        path.Clear();
        if (IsBlockFindWay(sx, sy) || IsBlockFindWay(ex, ey))
        {
            return false;
        }
        int start = sy * Width + sx, end = ey * Width + ex;
        int[] cost = Enumerable.Repeat(int.MaxValue, cells.Length).ToArray();
        int[] from = new int[cells.Length];
        bool[] closed = new bool[cells.Length];
        var open = new PriorityQueue<int, int>();
        cost[start] = 0;
        open.Enqueue(start, 0);
        while (open.TryDequeue(out int cell, out _))
        {
            if (cell == end)
            {
                for (; cell != start; cell = from[cell])
                {
                    path.Add((cell % Width, cell / Width));
                }
                path.Add((sx, sy));
                path.Reverse();
                return true;
            }
            if (closed[cell])
            {
                continue;
            }
            closed[cell] = true;
            int x = cell % Width, y = cell / Width;
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    bool diagonal = dx != 0 && dy != 0;
                    // A diagonal step needs both cells beside it free, so no corner is cut.
                    if ((dx == 0 && dy == 0) || IsBlockFindWay(x + dx, y + dy)
                        || (diagonal && (IsBlockFindWay(x + dx, y) || IsBlockFindWay(x, y + dy))))
                    {
                        continue;
                    }
                    int next = cell + dy * Width + dx, nextCost = cost[cell] + (diagonal ? 14 : 10);
                    if (nextCost < cost[next])
                    {
                        cost[next] = nextCost;
                        from[next] = cell;
                        // The octile distance to the end never overestimates, so the end is
                        // reached first by a shortest path.
                        int ax = Math.Abs(x + dx - ex), ay = Math.Abs(y + dy - ey);
                        open.Enqueue(next, nextCost + 10 * Math.Max(ax, ay) + 4 * Math.Min(ax, ay));
                    }
                }
            }
        }
        return false;
    }

    public int GetPathLenth()
    {
        return path.Count;
    }

    public void GetPathPoint(int index, out int x, out int y)
    {
        (x, y) = path[index];
    }

    /// <summary>
    /// Keeps the start, each point where the direction of travel changes and the end; with maxStep
    /// above 0, also a point every maxStep steps of a longer straight run.
    /// </summary>
    public void GenerateInflexPoints(int maxStep)
    {
        if (path.Count < 3)
        {
            return;
        }
        var points = new List<(int x, int y)> { path[0] };
        int steps = 0;
        for (int i = 1; i < path.Count - 1; i++)
        {
            steps++;
            bool turns = path[i].x - path[i - 1].x != path[i + 1].x - path[i].x
                || path[i].y - path[i - 1].y != path[i + 1].y - path[i].y;
            if (turns || steps == maxStep)
            {
                points.Add(path[i]);
                steps = 0;
            }
        }
        points.Add(path[path.Count - 1]);
        path.Clear();
        path.AddRange(points);
    }

    /// <summary>
    /// The cells of the straight grid line from the first cell to the second, both included
    /// (Bresenham).
    /// </summary>
    private static IEnumerable<(int x, int y)> Line(int x1, int y1, int x2, int y2)
    {
        int dx = Math.Abs(x2 - x1), dy = -Math.Abs(y2 - y1);
        int sx = x1 < x2 ? 1 : -1, sy = y1 < y2 ? 1 : -1, err = dx + dy;
        while (true)
        {
            yield return (x1, y1);
            if (x1 == x2 && y1 == y2)
            {
                yield break;
            }
            int e2 = 2 * err;
            if (e2 >= dy)
            {
                err += dy;
                x1 += sx;
            }
            if (e2 <= dx)
            {
                err += dx;
                y1 += sy;
            }
        }
    }

    /// <summary>
    /// d * dis / m rounded half away from zero: the step along one axis of a line dis steps long.
    /// </summary>
    private static int Scale(int d, int dis, int m)
    {
        return (int)Math.Round((double)d * dis / m, MidpointRounding.AwayFromZero);
    }

    public bool IsWayLine(int x1, int y1, int x2, int y2)
    {
        return Line(x1, y1, x2, y2).All(p => !IsBlockFindWay(p.x, p.y));
    }

    /// <summary>
    /// The last free cell of the line before its first blocked one; the first cell when that one
    /// is blocked itself.
    /// </summary>
    public void GetLineEndXY2(int x1, int y1, int x2, int y2, out int x, out int y)
    {
        (x, y) = (x1, y1);
        foreach (var p in Line(x1, y1, x2, y2))
        {
            if (IsBlockFindWay(p.x, p.y))
            {
                return;
            }
            (x, y) = p;
        }
    }

    /// <summary>
    /// The same walk, dis steps long in the direction from the first cell toward the second.
    /// </summary>
    public void GetLineEndXY(int x1, int y1, int x2, int y2, int dis, out int x, out int y)
    {
        int dx = x2 - x1, dy = y2 - y1, m = Math.Max(Math.Abs(dx), Math.Abs(dy));
        if (m == 0 || dis <= 0)
        {
            (x, y) = (x1, y1);
            return;
        }
        GetLineEndXY2(x1, y1, x1 + Scale(dx, dis, m), y1 + Scale(dy, dis, m), out x, out y);
    }

    /// <summary>
    /// Where to walk from (x, y) to stand within range cells of the target: state 0 when already
    /// there, 1 with the cell to walk to, -1 when no cell on the line toward the target is free.
    /// </summary>
    public void GetTargetXY(int x, int y, int tx, int ty, int range, out int ox, out int oy, out int state)
    {
        int dx = x - tx, dy = y - ty, m = Math.Max(Math.Abs(dx), Math.Abs(dy));
        (ox, oy, state) = (x, y, 0);
        if (m <= range)
        {
            return;
        }
        state = -1;
        // From the cell range steps away from the target, toward the target, which is excluded.
        foreach (var p in Line(tx + Scale(dx, range, m), ty + Scale(dy, range, m), tx, ty))
        {
            if (p == (tx, ty))
            {
                return;
            }
            if (!IsBlockFindWay(p.x, p.y))
            {
                (ox, oy, state) = (p.x, p.y, 1);
                return;
            }
        }
    }
}
