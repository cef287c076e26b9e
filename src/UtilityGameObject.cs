using UnityEngine;

public static class UtilityGameObject
{
    /// <summary>
    /// The fovy that the fragment shaders read.
    /// </summary>
    public static void SetCameraFOVGlobalShader(float p_fovy)
    {
        Shader.SetGlobalFloat("_CameraFOVY", p_fovy);
    }
}
