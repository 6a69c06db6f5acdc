// The example host: starts at the splash, runs frames from typed commands and prints what the GUI drew.
using System;
using UnityEngine;

const float frame = 0.02f;
Levels.Register();
Application.LoadLevel("Splash");
Run(3);
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		// Input given by a command takes effect in the next frame; a second frame lets a level loaded by the first draw itself.
		switch (words[0])
		{
			case "mouse":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Run(2);
				break;
			case "click":
				Input.pressed.Add(KeyCode.Mouse0);
				Run(2);
				break;
			case "key" when words[1] is "F1" or "F2":
				Input.pressed.Add(Enum.Parse<KeyCode>(words[1]));
				Run(2);
				break;
			case "wait":
				Run((int)MathF.Round(float.Parse(words[1]) / frame));
				break;
			case "look":
				foreach (Collider collider in UnityEngine.Object.FindObjectsOfType(typeof(Collider)))
				{
					Console.WriteLine($"{collider.gameObject.name} {collider.gameObject.tag} {collider.transform.position}");
				}
				break;
			default:
				throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("unknown command: " + line);
		continue;
	}
	Print();
}

void Run(int frames)
{
	for (int i = 0; i < frames; i++)
	{
		Application.RunFrame(frame);
	}
}

void Print()
{
	Console.WriteLine(string.Join(Environment.NewLine, GUI.lines));
}
