// THE START: PLAYS THE ENGINE'S PART FOR THE TWO SCRIPTS THROUGH THE STAND-IN IN stubs/
// ARGUMENTS: THE NUMBER OF FRAMES, THEN THE FRAMES (FROM 1) ON WHICH A TOUCH BEGINS
using System;
using System.Linq;
using UnityEngine;

int frames = int.Parse(args[0]);
int[] touchFrames = args.Skip(1).Select(int.Parse).ToArray();

// THE SCENE: MAIN CAMERA, CUBE POSITION, LINE PREFAB AND THE OBJECT CARRYING THE SCRIPTS
new GameObject().AddComponent<Camera>();
Transform cubePosition = new GameObject().transform;
cubePosition.position = new Vector3(0, 0, 5);
GameObject linePrefab = new GameObject();
linePrefab.AddComponent<LineRenderer>();
GameObject tesseract = new GameObject();
tesseract.AddComponent<RotationUpdate>();
LineObject lineObject = tesseract.AddComponent<LineObject>();
lineObject.linePrefab = linePrefab;
lineObject.cubePosition = cubePosition;

for(int frame = 1; frame <= frames; frame++)
{
    Input.touches = touchFrames.Contains(frame) ? new[] { new Touch { phase = TouchPhase.Began } } : new Touch[0];
    Engine.RunFrame(tesseract);
    Console.WriteLine($"frame {frame}: rotationXY {lineObject.rotationXY}, rotationZX {lineObject.rotationZX}, rotationYW {lineObject.rotationYW}");
}

for(int i = 0; i < tesseract.transform.childCount; i++)
{
    LineRenderer line = tesseract.transform.GetChild(i).gameObject.GetComponent<LineRenderer>();
    Console.WriteLine($"line {i}: " + string.Join(" ", Enumerable.Range(0, line.positionCount).Select(line.GetPosition)));
}
