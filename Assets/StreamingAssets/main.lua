-- The start's module: awake is a global of this script's env; the returned table holds the rest.
local updated = false

function awake()
    print("awake " .. self.fileName)
end

local function start()
    print("start")
end

local function update()
    if not updated then
        updated = true
        print("update")
    end
end

local function ondestroy()
    print("ondestroy")
end

return {
    start = start,
    update = update,
    ondestroy = ondestroy,
}
