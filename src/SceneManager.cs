/*
 * Singleton exposing the scene camera transform that CameraManager uses as its zoom-out target.
 */
using UnityEngine;

public class SceneManager : Singleton<SceneManager>
{
    public Transform SceneCameraTransform;

    public void Initialize()
    {
    }
}
