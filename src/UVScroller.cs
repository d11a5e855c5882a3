/*
 * Each frame, slides the material's main texture sideways by elapsed time times scrollSpeed and
 * turns on the main camera's depth texture if the shader is supported.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour
{
    public float scrollSpeed = 0.1F;

    public void Update()
    {
        if (renderer.material.shader.isSupported)
            Camera.main.depthTextureMode = Camera.main.depthTextureMode | DepthTextureMode.Depth;
        // For example, at speed 0.1 the offset is 0.5 after 5 seconds.
        float offset = Time.time * scrollSpeed;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0F));
    }
}
