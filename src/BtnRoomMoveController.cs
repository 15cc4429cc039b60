using UnityEngine;

/// <summary>
/// An open room's button on the room select screen; RoomSelectSceneController sets its stage.
/// </summary>
public class BtnRoomMoveController : MonoBehaviour {
	public int stageNum;

	void OnClick() {
		BtnActController btnAct = transform.root.GetComponent<BtnActController>();
		btnAct.StartCoroutine(btnAct.gameSceneMove(stageNum));
	}
}
