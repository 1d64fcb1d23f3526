// The host's part: MTFO's GameData folder, BepInEx's Load(), then the game's datablock init.
MTFO.Managers.ConfigManager.GameDataPath = args[0];
new GDHeaderGenerator.GDHeaderGenerator().Load();
// Must follow Load, which readies the header generation that Initialize triggers.
GameData.GameDataInit.Initialize();
