-- Started by LuaClient: prints the launch parameters, finds a way on a small map and prints a
-- swipe direction.
local sdk = GameSDK.Instance
print("token=" .. sdk.token .. " uid=" .. sdk.uid .. " pf=" .. sdk.pf .. " serverid=" .. sdk.serverid)

-- 1 is a block: the way goes round the wall.
local map = GridFindWay.New(5, 4)
map:LoadData(5, 4, [[
00000
01110
00010
00000]])
if map:FindWay(0, 2, 4, 2) then
  local points = {}
  for i = 0, map:GetPathLenth() - 1 do
    local x, y = map:GetPathPoint(i, 0, 0)
    points[#points + 1] = "(" .. x .. "," .. y .. ")"
  end
  print("way: " .. table.concat(points, " "))
end

print("swipe: " .. tostring(SwipeDirection.IntToEnum(2)))
