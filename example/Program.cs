// The Unity player's part: lays out the scene that the editor would hold, then runs a frame for each line of input.
using System;
using System.Linq;
using UnityEngine;

// One frame and one output line per input line, until ReadLine returns null at end of input.
Scene scene = new Scene();
string line;
while ((line = Console.ReadLine()) != null)
	Console.WriteLine(scene.Frame(line));

public class Scene
{
	public GameObject cube, rig, mainCamera, infoPanel, endPanel, finishPanel, pauseButton;
	public Joystick left, right;

	public Scene()
	{
		// Reset comes first because each new GameObject registers itself in Engine.objects.
		// Without it, the objects of an earlier Scene would keep getting frames.
		Engine.Reset();
		cube = new GameObject();
		cube.AddComponent<Rigidbody>();
		cube.AddComponent<AudioSource>();
		left = cube.AddComponent<Joystick>();
		left.joystickTexture = new Texture2D();
		cube.AddComponent<KupHareket>();
		DeathHandler death = cube.AddComponent<DeathHandler>();
		cube.AddComponent<DeathSound>().clip = new AudioClip();
		finish end = cube.AddComponent<finish>();
		cube.AddComponent<ücegecis>();
		rig = new GameObject();
		right = rig.AddComponent<Joystick>();
		right.id = 1;
		right.referansNoktasi = ReferansNoktasi.SagAlt;
		right.joystickTexture = left.joystickTexture;
		rig.AddComponent<KameraHareket>().kupObjesi = cube.transform;
		mainCamera = new GameObject { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		// The stub Transform only stores parent, so the camera keeps the position set next unless
		// a script moves it.
		mainCamera.transform.parent = rig.transform;
		mainCamera.transform.position = new Vector3(0, 3, -6);
		infoPanel = new GameObject();
		infoPanel.AddComponent<cpanel>().panel = infoPanel;
		// Both panels start inactive, so Engine skips their scripts until they are activated. One
		// pause object is shared by both scripts.
		death.sonpanel = endPanel = Panel();
		end.fpanel = finishPanel = Panel();
		death.pause = end.ppanel = pauseButton = new GameObject();
	}

	static GameObject Panel()
	{
		GameObject panel = new GameObject();
		panel.AddComponent<ReturnToMenuOnClick>();
		panel.SetActive(false);
		return panel;
	}

	// Words: touch FINGER PHASE X Y, click, escape, enter TAG.
	public string Frame(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < words.Length; i++)
		{
			// A touch takes the next four words, e.g. "touch 0 Began 184 136". A short or
			// malformed group throws, and several touches in one line share one frame.
			if (words[i] == "touch")
				Input.touches = Input.touches.Append(new Touch { fingerId = int.Parse(words[++i]), phase = Enum.Parse<TouchPhase>(words[++i]), position = new Vector2(float.Parse(words[++i]), float.Parse(words[++i])) }).ToArray();
			else if (words[i] == "click")
				Input.clicked = true;
			else if (words[i] == "escape")
				Input.keysDown.Add(KeyCode.Escape);
			else if (words[i] == "enter")
				Engine.Trigger(cube, new GameObject { tag = words[++i] }.AddComponent<Collider>());
		}
		Engine.Frame();
		// Each active panel adds its name and a space, so with info and pause active the line
		// reads "panels info pause time 1".
		string panels = string.Concat(new[] { (infoPanel, "info "), (endPanel, "end "), (finishPanel, "finish "), (pauseButton, "pause ") }.Where(p => p.Item1.activeSelf).Select(p => p.Item2));
		return $"sonuc {left.sonuc} {right.sonuc} cube {cube.transform.position} velocity {cube.GetComponent<Rigidbody>().velocity} rig {rig.transform.forward}"
			+ $" camera {mainCamera.transform.position} drawn {string.Join(" ", GUI.drawn.Select(d => $"{d.rect}@{d.alpha:F2}"))} panels {panels}time {Time.timeScale}"
			+ $" sound {cube.GetComponent<AudioSource>().isPlaying} level {Application.loadedLevelName} quit {Application.quitAsked}";
	}
}
