/*
 * Tests InkMaskEffect by calling its private Unity messages through reflection. Start should
 * register the instance, set both camera depths, parent the ghost camera and hide root. An
 * unsupported shader should disable the effect. Rendering should keep a half-size ghost texture,
 * and disabling should release it.
 */
#:package xunit.v3@3.2.2
#:project src/InkMaskEffect.csproj
using System.Reflection;
using UnityEngine;
using Xunit;

public class InkMaskEffectTests {
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly InkMaskEffect e = new GameObject ("cam").AddComponent<InkMaskEffect> ();
    /// <summary>
    /// The Camera is added after the effect, yet the stub's ??= still makes it the object's camera.
    /// </summary>
    public InkMaskEffectTests () { e.gameObject.AddComponent<Camera> (); e.root = new GameObject ("root"); }
    void Call (string name, params object[] args) => typeof (InkMaskEffect).GetMethod (name, Private).Invoke (e, args);
    Camera Ghost => (Camera) typeof (InkMaskEffect).GetField ("ghostCam", Private).GetValue (e);

    [Fact] public void StartMakesGhostCamera () {
        Call ("Start");
        Assert.Equal ((e, 200f, 0f, e.transform, false), (InkMaskEffect.Instance, e.camera.depth, Ghost.depth, Ghost.transform.parent, e.root.active));
    }

    [Fact] public void UnsupportedShaderTurnsOff () {
        e.inkMaskComposeShader = new Shader { isSupported = false };
        Call ("Start");
        Assert.Equal ((false, true), (e.enabled, e.root.active));
    }

    [Fact] public void RenderKeepsDownsampledTexture () {
        Call ("Start");
        Call ("OnRenderImage", new RenderTexture (1280, 720, 24), null);
        var tex = e.ghostTexture;
        // A second, smaller source must not replace the first texture, which the next line checks
        // by reference.
        Call ("OnRenderImage", new RenderTexture (8, 6, 0), null);
        Assert.Equal ((640, 360, tex, tex, 1 << 31), (tex.width, tex.height, e.ghostTexture, Ghost.targetTexture, Ghost.cullingMask));
    }

    [Fact] public void DisableReleasesGhostTexture () {
        e.ghostTexture = new RenderTexture (64, 64, 0);
        Call ("OnDisable");
        Assert.True (e.ghostTexture.released);
    }
}
