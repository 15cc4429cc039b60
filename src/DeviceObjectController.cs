/*
 * Places a given object within its parent. The target and its local position, Euler rotation in
 * degrees and scale are stored in fields, then applied to its transform in that order.
 */
using UnityEngine;

public class DeviceObjectController : MonoBehaviour {
	private GameObject targetObject;
	private Vector3 objectPosition;
	private Vector3 objectRotation;
	private Vector3 objectScale;

	public void ObjectPositionSetting(GameObject tmpObject, Vector3 tmpPosition, Vector3 tmpRotation, Vector3 tmpScale) {
		targetObject = tmpObject;
		objectPosition = tmpPosition;
		objectRotation = tmpRotation;
		objectScale = tmpScale;
		targetObject.transform.localPosition = objectPosition;
		targetObject.transform.localRotation = Quaternion.Euler(objectRotation);
		targetObject.transform.localScale = objectScale;
	}
}
