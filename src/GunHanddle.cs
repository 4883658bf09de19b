using UnityEngine;

/// <summary>
/// The player's gun: Shoot destroys the first object in line within Range, and Zoom switches the
/// camera between its normal view and ZoomView.
/// </summary>
public class GunHanddle : MonoBehaviour {

	public Camera NormalCamera;
	public float Range = 200;
	public float ZoomView = 20;

	float normalView;
	bool zoomed;

	void Start () {
		normalView = NormalCamera.fieldOfView;
	}

	public void Shoot () {
		RaycastHit hit;
		if (Physics.Raycast(NormalCamera.transform.position, NormalCamera.transform.forward, out hit, Range))
			Destroy(hit.collider.gameObject);
	}

	public void Zoom () {
		zoomed = !zoomed;
		NormalCamera.fieldOfView = zoomed ? ZoomView : normalView;
	}
}
