// Plays the engine's part at the start: the App and an XLuaMain running the Lua module named by the
// argument (main.lua when none is given) through Awake, Start, two seconds of frames and OnDestroy.
using Game.Module;
using UnityEngine;

var app = new GameObject("App");
app.AddComponent<App>();
var main = new GameObject("XLuaMain");
var xLuaMain = main.AddComponent<XLuaMain>();
xLuaMain.fileName = args.Length > 0 ? args[0] : "main.lua";
xLuaMain.injections = new Injection[0];

app.SendMessage("Awake");
app.SendMessage("Start");
main.SendMessage("Awake");
main.SendMessage("Start");
for (int frame = 0; frame < 120; frame++)
{
    Time.deltaTime = 1f / 60;
    Time.time += Time.deltaTime;
    app.SendMessage("Update");
    main.SendMessage("Update");
}
Object.Destroy(main);
Object.Destroy(app);
