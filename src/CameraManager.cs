/*
 * Moves and rotates the main camera onto a target transform with iTween. The target is the current
 * scenario's camera or hint transform, or the scene camera transform from SceneManager. Initialize
 * must run before any zoom, because it caches Camera.main for the tweens. IsZooming is true from a
 * zoom call until OnZoomComplete runs.
 */
using UnityEngine;
public class CameraManager : Singleton<CameraManager> {
    private Rect _scenarioRect;
    private Transform _cameraTargetTransform;
    private bool _isZooming;
    private Camera _camera;

    public float zoomOutDistance = 50f;
    public bool IsZooming { get { return _isZooming; } }
    Vector3 _midPoint = new Vector3 ();

    public void Initialize(){
        _camera = Camera.main;
    }

    /// <summary>
    /// Both tweens share the duration, easing and completion callback, so OnZoomComplete runs once
    /// per tween and the first run clears _isZooming.
    /// </summary>
    private void AnimateZoom(float time){
        iTween.MoveTo (_camera.gameObject, iTween.Hash(
            "x",_cameraTargetTransform.position.x,
            "y",_cameraTargetTransform.position.y,
            "z",_cameraTargetTransform.position.z,
            "time",time,
            "easetype", iTween.EaseType.easeInOutExpo,
            "oncompletetarget", this.gameObject,
            "oncomplete", "OnZoomComplete"));

        iTween.RotateTo (_camera.gameObject, iTween.Hash(
            "x", _cameraTargetTransform.eulerAngles.x,
            "y", _cameraTargetTransform.eulerAngles.y,
            "z", _cameraTargetTransform.eulerAngles.z,
            "time",time,
            "easetype",iTween.EaseType.easeInOutExpo,
            "oncompletetarget", this.gameObject,
            "oncomplete", "OnZoomComplete"));
    }

    public void ZoomInToCurrentScenario(){
        _cameraTargetTransform = ScenarioManager.Instance.CurrentScenario.CameraTransform;
        AnimateZoom (2f);
        _isZooming = true;
    }

    public void ZoomInToCurrentHint(){
        _cameraTargetTransform = ScenarioManager.Instance.CurrentScenario.HintTransform;
        AnimateZoom (2f);
        _isZooming = true;
    }

    public void ZoomOutToScene(){
        _cameraTargetTransform = SceneManager.Instance.SceneCameraTransform;
        // Zooming out takes 1 second, half the 2 seconds of either zoom-in.
        AnimateZoom (1);
        _isZooming = true;
    }

    private void OnZoomComplete(){
        Debug.Log ("OnZoomComplete");
        _isZooming = false;
    }

    private void Update() {
        if (_isZooming) {

        }
    }

    void OnDrawGizmos(){
        // Draws a sphere of radius 1 at _midPoint in the editor while a zoom is running.
        if(_isZooming){
            Gizmos.DrawSphere (_midPoint, 1f);
        }
    }
}
