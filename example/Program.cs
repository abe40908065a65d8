// The start: does the host's part for level 0 and plays one round with scripted input, printing
// what the screen shows and what the console says.
using System;
using System.Linq;
using UnityEngine;

// Plays one scripted round of level 0 on the stubbed engine. It registers the builder, seeds a
// balance of 480 and loads the level, then steps frames with Engine.Frame between simulated picks,
// taps, trigger messages and a held key. Say prints the stub clock and every non-empty text that
// Box and Button recorded in the last OnGUI pass, so each printed line shows the screen after the
// step before it.
Level0.Register();
PlayerPrefs.SetInt("Money", 480);
Application.LoadLevel(0);
Engine.Frame();
Say("the saved balance of 480 is shown");

Pick(GameObject.FindGameObjectWithTag("gamburg"));
Say("the burger (1500) is tapped with too little money");
Pick(GameObject.FindGameObjectWithTag("pechen"));
Say("the sled (400) is bought; sled texture: " + Level0.sledMaterial.mainTexture.name);

Pick(Level0.startPoo);
Say("the start poo is tapped; start poo active: " + Level0.startPoo.active);
// Waits frame by frame for the static Slider.on flag instead of counting a fixed number of frames.
while (!Slider.on)
    Engine.Frame();
Say("the power slider shows");
Tap(640, 300);
Say("the slider is tapped; launch force " + jumppoo.force1 + ", follow camera on: " + Camera.main.GetComponent<SmoothFollow>().enabled);
Engine.Frame();
var poo = GameObject.FindGameObjectWithTag("Player");
var body = poo.GetComponent<Rigidbody>();
Say("a poo is spawned at " + Show(poo.transform.position) + " with velocity " + Show(body.velocity));

GameObject.FindGameObjectWithTag("Mob").SendMessage("OnTriggerEnter", poo.GetComponent<Collider>());
Engine.Frame();
Say("a mob is hit by the poo; ragdoll made: " + (GameObject.FindGameObjectWithTag("Ragdoll") != null));

var launched = body.velocity;
// Velocity changes only when a script calls AddForce, since bodies do not move on their own, so a
// change in z marks the next push.
while (body.velocity.z == launched.z)
    Engine.Frame();
Say("the 7 s push gives velocity " + Show(body.velocity));
poo.SendMessage("OnTriggerEnter", Level0.hos);
Engine.Frame();
Say("the poo reaches the hos zone; pushes on: " + poo.GetComponent<jumppoo>().enabled
    + ", SpawnRot shown: " + (GameObject.FindGameObjectWithTag("SpawnRot") != null));

Tap(1170, 50);
Engine.Frame();
Say("the HUD button saves the balance and reloads level 0");
Input.heldKey = KeyCode.Escape;
Engine.Frame();

void Say(string what)
{
    Console.WriteLine($"[{Time.time:0.00} s] {what}. Screen: {string.Join(" ", GUI.texts.Where(t => t != ""))}");
}

void Pick(GameObject target)
{
    target.SendMessage("OnMouseUp", null);
    Engine.Frame();
}

void Tap(float x, float y)
{
    Input.Press(x, y);
    Engine.Frame();
    // Release comes after the frame: the press counts as down for that one frame only, while held
    // stays true until here.
    Input.Release();
}

string Show(Vector3 v) { return $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})"; }
