using UnityEngine;

/// <summary>
/// Follows the target on x and y while keeping the view inside a fixed box from -100 to 100.
/// </summary>
public class CameraAdjustments : MonoBehaviour
{
    public Transform followTransform;
    private float xMin, xMax, yMin, yMax, camY, camX, camOrthsize, cameraRatio;
    private Camera mainCam;

    private void Start() {
        xMin = -100;
        xMax = 100;
        yMin = -100;
        yMax = 100;
        mainCam = GetComponent<Camera>();
        camOrthsize = mainCam.orthographicSize;
        // cameraRatio is computed here but nothing below reads it.
        cameraRatio = (xMax + camOrthsize) / 2.0f;
    }

    /// <summary>
    /// Half-height is kept from the box on y and half-width on x. Example: with size 5 and a 16:9
    /// view, the camera x stays between -91.1 and 91.1.
    /// </summary>
    private void Update() {
        camY = Mathf.Clamp(followTransform.position.y, yMin + camOrthsize, yMax - camOrthsize);
        camX = Mathf.Clamp(followTransform.position.x, xMin + camOrthsize * mainCam.aspect, xMax - camOrthsize * mainCam.aspect);
        transform.position = new Vector3(camX, camY, transform.position.z);
    }
}
