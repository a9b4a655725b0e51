/*
 * Drives GridFindWay from Lua. Each test builds a map with New or LoadData, runs path and line
 * queries, and asserts on the results inside the script. Way reads the stored path point by point,
 * so FindWay and GenerateInflexPoints are checked by what they leave in the map.
 */
using Xunit;

public class GridFindWayTests : EngineTest
{
    // way(map) gives the stored path as "x,y x,y ...".
    const string Way = """
        local function way(map)
          local points = {}
          for i = 0, map:GetPathLenth() - 1 do
            local x, y = map:GetPathPoint(i, 0, 0)
            points[#points + 1] = x .. ',' .. y
          end
          return table.concat(points, ' ')
        end

        """;

    // The only shortest way from (0,0) to (5,2) is (0,0) (1,1) (2,2) (3,2) (4,2) (5,2).
    const string Valley = """
        local map = GridFindWay.New(1, 1)
        map:LoadData(6, 3, [[
        001111
        000111
        100000]])

        """;

    [Fact]
    public void FindsTheShortestWayAndItsTurningPoints()
    {
        // The path goes diagonally from (0,0) to (2,2), then straight along row 2.
        // GenerateInflexPoints(0) keeps only the ends and the turning point.
        RunLua(Way + Valley + """
            assert(map:FindWay(0, 0, 5, 2))
            assert(way(map) == '0,0 1,1 2,2 3,2 4,2 5,2', way(map))
            map:GenerateInflexPoints(0)
            assert(way(map) == '0,0 2,2 5,2', way(map))
            """);
    }

    [Fact]
    public void CellsKeepTheirLoadedKinds()
    {
        // Each line of data is a row. Here 0 is open, 1 a block, 2 safe area, 3 waterway and 4
        // fishing, and cell (2,1) gets no digit. SetBlock marks a cell for finding ways only, and
        // calls outside the map must not raise an error.
        RunLua("""
            local map = GridFindWay.New(2, 2)
            map:LoadData(3, 2, '012\n34')
            assert(map.Width == 3 and map.Height == 2)
            assert(not map:IsBlock(0, 0) and map:IsBlock(1, 0) and map:IsInSafeArea(2, 0))
            assert(map:IsWaterWay(0, 1) and map:IsFishing(1, 1))
            -- Cells that the data doesn't reach, and cells outside, are blocks.
            assert(map:IsBlock(2, 1) and map:IsBlock(-1, 0) and map:IsBlock(3, 0) and map:IsBlock(0, 2))
            assert(not map:IsWaterWay(9, 9) and not map:IsInSafeArea(-1, 0) and not map:IsFishing(1, 2))
            map:SetBlock(0, 0)
            assert(map:IsBlockFindWay(0, 0) and not map:IsBlock(0, 0))
            map:RevertBlock(0, 0)
            assert(not map:IsBlockFindWay(0, 0))
            map:SetBlock(7, 7)
            map:RevertBlock(-1, -1)
            """);
    }

    [Fact]
    public void LinesAndTargetsOnAnOpenMap()
    {
        // New(6, 6) alone is expected to give an open map. GetLineEndXY runs 4 cells from (0,0)
        // toward (2,0), ending at (4,0). GetTargetXY stops 2 cells short of (5,0), at (3,0), with
        // state 1.
        RunLua("""
            local map = GridFindWay.New(6, 6)
            assert(map:IsWayLine(0, 0, 5, 2))
            local x, y = map:GetLineEndXY2(0, 0, 5, 2, 0, 0)
            assert(x == 5 and y == 2)
            x, y = map:GetLineEndXY(0, 0, 2, 0, 4, 0, 0)
            assert(x == 4 and y == 0)
            local ox, oy, state = map:GetTargetXY(0, 0, 5, 0, 2, 0, 0, 0)
            assert(ox == 3 and oy == 0 and state == 1)
            """);
    }

    [Fact]
    public void FindWayRefusesBlockedEndsWallsAndCorners()
    {
        // Column 1 is blocked in the first two rows, so the way from (0,0) to (2,0) goes around
        // below through (1,2). Blocking that cell leaves no way.
        RunLua(Way + """
            local map = GridFindWay.New(3, 3)
            map:LoadData(3, 3, '010 010 000')
            assert(not map:FindWay(1, 0, 2, 0) and map:GetPathLenth() == 0)
            assert(not map:FindWay(0, 0, 1, 1) and not map:FindWay(-1, 0, 0, 0) and not map:FindWay(0, 0, 3, 0))
            assert(map:FindWay(0, 0, 0, 0) and way(map) == '0,0')
            assert(map:FindWay(0, 0, 2, 0) and way(map) == '0,0 0,1 0,2 1,2 2,2 2,1 2,0', way(map))
            map:SetBlock(1, 2)
            assert(not map:FindWay(0, 0, 2, 0) and map:GetPathLenth() == 0)
            map:RevertBlock(1, 2)
            assert(map:FindWay(0, 0, 2, 0))
            -- Loading clears the marks and the path.
            map:SetBlock(0, 1)
            map:LoadData(3, 3, '010 010 000')
            assert(map:GetPathLenth() == 0 and map:FindWay(0, 0, 2, 0))
            -- No corner is cut: the diagonal between two blocks is not a way.
            map:LoadData(2, 2, '01 10')
            assert(not map:FindWay(0, 0, 1, 1))
            local ok, err = pcall(map.GetPathPoint, map, 0, 0, 0)
            assert(not ok, 'a point outside the path')
            """);
    }

    [Fact]
    public void InflexPointsKeepAPointEveryMaxStep()
    {
        // With a max step of 2, a point is kept at least every 2 cells even on a straight run, so
        // (4,2) stays.
        RunLua(Way + Valley + """
            assert(map:FindWay(0, 0, 5, 2))
            map:GenerateInflexPoints(2)
            assert(way(map) == '0,0 2,2 4,2 5,2', way(map))
            map:LoadData(7, 1, '0000000')
            assert(map:FindWay(0, 0, 6, 0))
            map:GenerateInflexPoints(0)
            assert(way(map) == '0,0 6,0', way(map))
            """);
    }

    [Fact]
    public void LineQueriesStopAtABlock()
    {
        // Cell 2 is a block, so lines from 0 toward 4 end at cell 1. Toward (2,1) from (0,0), one
        // cell along x is half a cell in y. That half rounds away from zero: to +1 here, and to −1
        // going from (4,4) toward (2,3).
        RunLua("""
            local map = GridFindWay.New(1, 1)
            map:LoadData(5, 1, '00100')
            assert(not map:IsWayLine(0, 0, 4, 0) and map:IsWayLine(0, 0, 1, 0))
            local x, y = map:GetLineEndXY2(0, 0, 4, 0, 0, 0)
            assert(x == 1 and y == 0)
            x, y = map:GetLineEndXY2(2, 0, 4, 0, 0, 0)
            assert(x == 2 and y == 0, 'a blocked first cell')
            x, y = map:GetLineEndXY(0, 0, 1, 0, 4, 0, 0)
            assert(x == 1 and y == 0)
            x, y = map:GetLineEndXY(3, 0, 4, 0, 0, 0, 0)
            assert(x == 3 and y == 0, 'no distance')
            map:SetBlock(4, 0)
            assert(not map:IsWayLine(3, 0, 4, 0))
            -- Halves round away from zero.
            map = GridFindWay.New(5, 5)
            x, y = map:GetLineEndXY(0, 0, 2, 1, 1, 0, 0)
            assert(x == 1 and y == 1, x .. ',' .. y)
            x, y = map:GetLineEndXY(4, 4, 2, 3, 1, 0, 0)
            assert(x == 3 and y == 3, x .. ',' .. y)
            """);
    }

    [Fact]
    public void TargetStatesWithinAfterABlockAndNoneFree()
    {
        // Cell 3 is a block. From 4, the target is within 1, so state 0 keeps (4,0). From 0, the
        // cell 2 short of the target is blocked, so (4,0) comes back with state 1. Once 4 is
        // blocked too, the start comes back with state −1.
        RunLua("""
            local map = GridFindWay.New(1, 1)
            map:LoadData(6, 1, '000100')
            local x, y, state = map:GetTargetXY(4, 0, 5, 0, 1, 0, 0, 0)
            assert(x == 4 and y == 0 and state == 0)
            x, y, state = map:GetTargetXY(0, 0, 5, 0, 2, 0, 0, 0)
            assert(x == 4 and y == 0 and state == 1, x .. ',' .. state)
            map:SetBlock(4, 0)
            x, y, state = map:GetTargetXY(0, 0, 5, 0, 2, 0, 0, 0)
            assert(x == 0 and y == 0 and state == -1)
            """);
    }
}
