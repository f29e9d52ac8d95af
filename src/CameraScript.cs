/*
 * Moves the camera between three tagged anchor transforms (start, player and finish), easing
 * toward whichever one the current mode selects. Start seeds the distance and rotation fields,
 * lifts the MainCamera-tagged object by height and snaps this object onto the start node. Each
 * FixedUpdate reads mode flags from StartScript, or from GUI_Menu when isMenuCamera is set, then
 * lerps position and slerps rotation toward the chosen node. Both references are assigned only in
 * Main, so Main has to run before FixedUpdate reads them.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera/CameraLockPOS")]
public class CameraScript : MonoBehaviour
{
	private Transform target;
	private float distance = 5f;
	public float height = 5f;
	public float heightDamping = 2f;
	public float rotationDamping = 3f;

	public int zoomRate = 40;
	public float xSpeed = 200f;
    public float ySpeed = 200f;

    private float xDeg = 0.0f;
    private float yDeg = 0.0f;
	public int yMinLimit = -80;
    public int yMaxLimit = 80;
    public float zoomDampening = 5.0f;
    public float maxDistance = 20;
	public float minDistance = 0.6f;
	public Vector3 targetOffset;

    private float currentDistance;
    private float correctedDistance;
    private float halfDistance;

    private float desiredDistance;
    private Quaternion currentRotation;
    private Quaternion desiredRotation;

    [HideInInspector]
    public Vector3 position;
    [HideInInspector]
    public Quaternion rotation;


	// Custom camera ...
	public Transform PlayerNode;
	public Transform StartNode;
	public Transform FinishNode;
	public bool isMenuCamera = false;

    [HideInInspector]
   	public Vector3 wantedPosition;
    [HideInInspector]
    public Quaternion wantedRotation;

	private StartScript startScript;
	private GUI_Menu guiMenu;


	public void Start()
	{
        currentDistance = distance;
        halfDistance = distance * 0.50f;
        desiredDistance = distance;
        position = transform.position;
        rotation = transform.rotation;
        currentRotation = transform.rotation;
        desiredRotation = transform.rotation;
        // Vector3.Angle returns an unsigned angle from 0 to 180 degrees, so these starting values
        // carry no sign.
        xDeg = Vector3.Angle(Vector3.right, transform.right );
        yDeg = Vector3.Angle(Vector3.up, transform.up );

		// The MainCamera-tagged object found here is raised by height once on its y axis; later
		// frames do not repeat the lift.
		target = GameObject.FindWithTag("MainCamera").transform;

		// Set the height of the camera
		Vector3 targetPosition = target.position;
		targetPosition.y = target.position.y + height;
		target.position = targetPosition;

		StartNode = GameObject.FindGameObjectWithTag("StartNode").transform;
		FinishNode = GameObject.FindGameObjectWithTag("FinishNode").transform;
		transform.position = StartNode.position;

	}
	public void FixedUpdate()
	{

		// Within each branch the flags are tested in order, so if several are true only the first
		// match drives the camera.
		if(isMenuCamera == false){

				if(startScript.startMode)
				{
					wantedPosition = StartNode.position;
					wantedRotation = StartNode.rotation;
					// The step factor is Time.deltaTime times half of zoomDampening; with the
					// default 5 and a 0.02 s step it is 0.05, covering 5 percent of the remaining
					// gap each step, so the camera keeps nearing the node without a fixed arrival
					// time.
					transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
					transform.localRotation = Quaternion.Slerp(transform.localRotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));

				}else if(startScript.playerMode)
				{
					wantedPosition = PlayerNode.position;
					wantedRotation = PlayerNode.rotation;
					// Player mode blends world position and rotation while every other branch
					// blends local values; the two agree only when the parent transform is
					// identity or absent.
					transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
					transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));

				}else if(startScript.FinishMode)
				{
					wantedPosition = FinishNode.position;
					wantedRotation = FinishNode.rotation;
					transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
					transform.localRotation = Quaternion.Slerp(transform.localRotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));
				}
		}else{
			if(guiMenu.startingLocation)
			{
				wantedPosition = StartNode.position;
				wantedRotation = StartNode.rotation;
				transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
				transform.localRotation = Quaternion.Slerp(transform.localRotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));

			}else if(guiMenu.customizeLocation)
			{
				wantedPosition = PlayerNode.position;
				wantedRotation = PlayerNode.rotation;
				transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
				transform.localRotation = Quaternion.Slerp(transform.localRotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));

			}else if(guiMenu.riverLocation)
			{
				wantedPosition = FinishNode.position;
				wantedRotation = FinishNode.rotation;
				transform.localPosition = Vector3.Lerp(transform.localPosition, wantedPosition, Time.deltaTime * (zoomDampening * 0.5f));
				transform.localRotation = Quaternion.Slerp(transform.localRotation, wantedRotation, Time.deltaTime * (zoomDampening * 0.5f));

			}
		}
	}
	public float ClampAngle (float angle, float min, float max) {
	
	// Wraps by at most one turn before clamping: 370 becomes 10 and stays 10 within -80..80, while
	// 800 becomes 440 and clamps to 80.
	if (angle < -360)
			angle += 360;
	if (angle > 360)
			angle -= 360;
	return Mathf.Clamp (angle, min, max);
	}
	
	public void Main (){
	startScript = (StartScript)FindObjectOfType(typeof(StartScript));
	guiMenu = (GUI_Menu)FindObjectOfType(typeof(GUI_Menu));
	}
}
