/*
 * Moves the main camera after Character with lerps scaled by frame time, and eases its
 * orthographic size toward CameraZoom. For the first second it tracks the character's x plus 3 and
 * its y directly. After that it tracks x plus PositionOffset.x and eases y toward the fixed
 * PositionOffset.y at a third of the speed. Jump and slide calls widen or narrow the zoom target
 * by 0.2 for half a second.
 */
using UnityEngine;

public class Manager_Camera : MonoBehaviour
{
    public static Manager_Camera Instance;
    public Transform Character;
    public Vector3 PositionOffset;

    public float Smooth = 4f;
    public float CameraZoom = 10.5f;
    private float _cameraDefaultZoom = 10.5f;
    private bool _cameraAnimationPlaying;

    private bool _cameraFallow;
    private Transform _camera;
    private Vector3 _cameraPosition;
  
    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        CameraZoom = _cameraDefaultZoom;
        _camera = Camera.main.transform;
        _cameraPosition = _camera.position;

        Invoke("StartCameraFallow",1);
    }

    public void CameraJumpZoom()
    {
        CameraZoom = _cameraDefaultZoom + 0.2f;
        // Each call schedules its own reset, so with overlapping calls the earliest reset restores
        // the default.
        Invoke("CameraResetZoom", 0.5f);
    }

    public void CameraSlideZoom()
    {
        CameraZoom = _cameraDefaultZoom - 0.2f;
        Invoke("CameraResetZoom", 0.5f);
    }

    private void CameraResetZoom()
    {
        CameraZoom = _cameraDefaultZoom;
    }
    public void StartCameraFallow()
    {
        _cameraFallow = true;
    }

    public void EndCameraFallow()
    {
        _cameraFallow = false;
    }

    void Update()
    {
        if (_cameraFallow)
        {
            // With a lerp factor of deltaTime, the size closes about 1/60 of the remaining gap per
            // frame at 60 fps.
            Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, CameraZoom, 1f * Time.deltaTime);
            // _cameraPosition keeps the last eased result so each lerp continues from it, and z
            // stays at -10.
            _cameraPosition = new Vector3(Mathf.Lerp(_cameraPosition.x, Character.position.x + PositionOffset.x, Smooth * Time.deltaTime),
                    Mathf.Lerp(_cameraPosition.y, PositionOffset.y, Smooth / 3 * Time.deltaTime), -10);
      
            _camera.position = _cameraPosition; 
        }
        else
        {
            // Before follow mode starts, the camera also follows the character's height.
            _cameraPosition = new Vector3(Mathf.Lerp(_cameraPosition.x, Character.position.x + 3, Smooth * Time.deltaTime),
                    Mathf.Lerp(_cameraPosition.y, Character.position.y, Smooth * Time.deltaTime), -10);
      
            _camera.position = _cameraPosition;           
        }

        
    }

    
    
}
