// The start: does the loader's part for every mod found beside this program, on the stand-in world.
using System;
using MSCLoader;

var mods = ModLoader.FindMods(AppContext.BaseDirectory);
ModLoader.Start(mods);
ModLoader.NewGame();
ModLoader.Frames(100);
ModLoader.Save();
Console.WriteLine($"{mods.Count} mods ran through menu, new game, load, 100 frames and save.");
