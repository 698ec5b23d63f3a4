/*
 * Composites an offscreen ink-mask layer onto this camera's output. Start disables the effect when
 * render textures or the compose shader are unsupported, then creates a persistent child camera
 * copied from this one. OnRenderImage lazily allocates a downsampled texture, aims the child
 * camera at it and blits that texture through the compose material to the screen. OnDisable frees
 * the texture.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
public class InkMaskEffect : MonoBehaviour {
    #region Variables
    public static InkMaskEffect Instance;

    public Shader inkMaskComposeShader = null;
    private Material inkMaskComposeMaterial = null;

    public RenderTexture ghostTexture = null;

    private Camera ghostCam = null;
    private GameObject ghostCamObj = null;

    public int DownSampleNum = 2;

    public GameObject root;
    #endregion


    #region Properties
    /// <summary>
    /// Built lazily on first access, so the shader only has to be assigned before the first frame
    /// is rendered.
    /// </summary>
    protected Material InkMaskComposeMaterial
    {
        get 
        {
            if(inkMaskComposeMaterial == null)
                inkMaskComposeMaterial = new Material(inkMaskComposeShader);
            
            return inkMaskComposeMaterial;
        }
    }
    #endregion

    #region Monobehaviour Functions
    void Start () {
        Instance = this;
        if (!SystemInfo.supportsRenderTextures ) {
            enabled = false;
            return;
        }

        if (inkMaskComposeShader != null)
        {
            if (!inkMaskComposeShader.isSupported)
            {
                enabled = false;
                return;
            }
        }

        DontDestroyOnLoad (this.gameObject);
        if (ghostCamObj == null) {
            ghostCamObj = new GameObject("_inkMaskCamera");
            DontDestroyOnLoad(ghostCamObj);
            ghostCam = ghostCamObj.AddComponent<Camera> ();

            // Setting 200 before copying, then giving the copy depth 0, makes the mask camera draw
            // earlier each frame and fill ghostTexture before this camera composes it.
            camera.depth = 200;
            ghostCam.CopyFrom(camera);

            ghostCam.depth = 0;
            ghostCamObj.transform.parent = transform;
        }
        root.SetActive (false);
    }

    void OnRenderImage (RenderTexture source, RenderTexture destination) {
        if ( ! ghostTexture )
        {
            // With DownSampleNum 2, a 1920x1080 source gives a 960x540 texture with no depth
            // buffer.
            ghostTexture = new RenderTexture(source.width / DownSampleNum, source.height / DownSampleNum, 0);
            ghostTexture.hideFlags = HideFlags.DontSave | HideFlags.HideAndDontSave;
        }

        if (ghostCam != null){
            ghostCam.targetTexture = ghostTexture;
            // Only objects on layer 31 reach the mask, drawn over transparent black.
            ghostCam.cullingMask = 1 << 31;
            ghostCam.clearFlags = CameraClearFlags.SolidColor;
            ghostCam.backgroundColor = new Color (0f, 0f, 0f, 0f);
            ghostCam.rect = new Rect (0, 0, 1, 1);
            ghostCam.renderingPath = RenderingPath.VertexLit;
        }
        Graphics.Blit (ghostTexture, destination, InkMaskComposeMaterial);
    }

    void OnDisable () {
        // destroy the offscreen framebuffer
        if ( ghostTexture ) {
            ghostTexture.Release();
        }
    }
    #endregion
}
