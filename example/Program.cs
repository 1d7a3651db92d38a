// Plays the host's part, which Unity plays for the game: starts at the logo, feeds the player's input from
// standard input, one command a line (click X Y, click NAME, key NAME, wait S, show), and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Host.Build = Scenes.Build;
Host.Open("logo");
string line;
while (!Host.Quit && (line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length < 1) continue;
	var rest = line.Trim().Substring(words[0].Length).Trim();
	if (words[0] == "click" && words.Length == 3 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y))
		Click(x, y);
	else if (words[0] == "click")
	{
		var target = GameObject.Find(rest);
		if (target) Click(target.transform.position.x, target.transform.position.y);
		else Console.WriteLine("no " + rest);
	}
	else if (words[0] == "key")
	{
		Host.Key(Enum.Parse<KeyCode>(rest));
		Host.Run(1);
	}
	else if (words[0] == "wait") Host.Run(float.Parse(rest));
	else if (words[0] == "show") Show();
}

static void Click(float x, float y)
{
	Host.Click(x, y);
	Host.Run(1);
}

// The level, Global's values, then each live object whose renderer is enabled: NAME X Y SPRITE.
static void Show()
{
	Console.WriteLine("level " + Application.loadedLevelName);
	Console.WriteLine(string.Join(" ", typeof(Global).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name + " " + f.GetValue(null))));
	foreach (var g in Host.Objects)
		if (g.renderer && g.renderer.enabled)
			Console.WriteLine($"{g.name} {g.transform.position.x:0.###} {g.transform.position.y:0.###} {((SpriteRenderer)g.renderer).sprite.name}");
}
