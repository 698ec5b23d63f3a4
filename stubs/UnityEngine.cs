// A plain stand-in for the Unity engine: just the members that InkMaskEffect calls.
namespace UnityEngine;

public class RequireComponent : System.Attribute { public RequireComponent (System.Type type) { } }
public enum HideFlags { DontSave, HideAndDontSave }
public enum CameraClearFlags { SolidColor }
public enum RenderingPath { VertexLit }
public record struct Color (float r, float g, float b, float a);
public record struct Rect (float x, float y, float width, float height);
public class Transform { public Transform parent; }
public class MonoBehaviour : Component { public bool enabled = true; }
public class Shader : Object { public bool isSupported = true; }
public class Material : Object { public Material (Shader shader) { } }
public static class SystemInfo { public static bool supportsRenderTextures = true; }
/// <summary>
/// Blit does nothing in this stub, whereas Unity copies source into dest through the material's
/// shader.
/// </summary>
public static class Graphics { public static void Blit (RenderTexture source, RenderTexture dest, Material mat) { } }

public class Object {
    public HideFlags hideFlags;
    public static void DontDestroyOnLoad (Object target) { }
    /// <summary>
    /// Only a null reference counts as false here; Unity also treats a destroyed object as false.
    /// </summary>
    public static implicit operator bool (Object obj) => obj != null;
}

public class GameObject : Object {
    public Transform transform = new ();
    public bool active = true;
    internal Camera camera;
    public GameObject (string name) { }
    public T AddComponent<T> () where T : Component, new () { var c = new T { gameObject = this }; camera ??= c as Camera; return c; }
    public void SetActive (bool value) => active = value;
}

public class Component : Object {
    public GameObject gameObject { get; init; }
    public Transform transform => gameObject.transform;
    public Camera camera => gameObject.camera;
}

public class Camera : Component {
    public float depth; public int cullingMask; public RenderTexture targetTexture; public CameraClearFlags clearFlags;
    public Color backgroundColor; public Rect rect; public RenderingPath renderingPath;
    public void CopyFrom (Camera other) { foreach (var f in typeof (Camera).GetFields ()) f.SetValue (this, f.GetValue (other)); }
}

public class RenderTexture : Object {
    public int width, height; public bool released;
    public RenderTexture (int width, int height, int depth) { this.width = width; this.height = height; }
    public void Release () => released = true;
}
