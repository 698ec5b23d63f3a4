/*
 * Puts an InkMaskEffect and a Camera on one object, runs its Start, OnRenderImage and OnDisable in
 * order, then prints the ghost texture's state.
 */
#:project src/InkMaskEffect.csproj
using System.Reflection;
using UnityEngine;

var obj = new GameObject ("Main Camera");
obj.AddComponent<Camera> ();
var effect = obj.AddComponent<InkMaskEffect> ();
effect.root = new GameObject ("root");
// These messages are non-public instance methods, so they are invoked by reflection.
void Call (string name, params object[] args) => typeof (InkMaskEffect).GetMethod (name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke (effect, args);
Call ("Start");
Call ("OnRenderImage", new RenderTexture (1280, 720, 24), null);
Call ("OnDisable");
var tex = effect.ghostTexture;
Console.WriteLine ($"ghost texture {tex.width}x{tex.height}, released: {tex.released}, root shown: {effect.root.active}");
